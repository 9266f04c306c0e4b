namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Separates file deliveries (1) from report deliveries (2).
    /// </summary>
    public enum DeliveryItemTypeIds
    {
        Files = 1,
        Report = 2,
    }
}
