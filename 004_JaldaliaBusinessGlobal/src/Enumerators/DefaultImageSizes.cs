namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Holds three preset image sizes as the integers 50, 82 and 150.
    /// </summary>
    public enum DefaultImageSizes
    {
        Small = 50,
        Medium = 82,
        Large = 150
    }
}
