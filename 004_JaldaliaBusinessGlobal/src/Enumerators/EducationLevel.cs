namespace Jaldalia.Business.Global.Enumerators
{
    /// <summary>
    /// Orders education levels upward from NoSelection at 0, which is also the default value.
    /// </summary>
    public enum EducationLevel
    {
        NoSelection = 0,
        SomeHighSchoolCoursework = 1,
        HighSchoolOrEquivalent = 2,
        Certification = 3,
        Vocational = 4,
        SomeCollegeCourseworkCompleted = 5,
        /// <summary>
        /// From here the values are implicit, so AssociateDegree is 6, BachelorsDegree 7,
        /// MastersDegree 8 and Doctorate 9.
        /// </summary>
        AssociateDegree,
        BachelorsDegree,
        MastersDegree,
        Doctorate
    }
}
