namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Stored education type codes 1 to 4. The value 0 matches none of them.
    /// </summary>
    public enum EducationTypeIds
    {
        HighSchool = 1,
        College = 2,
        GradSchool = 3,
        VoTech = 4
    }
}
