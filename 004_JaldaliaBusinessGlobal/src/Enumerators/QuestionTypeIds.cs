/*
 * Question types numbered 1 to 5; the default value 0 names none.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum QuestionTypeIds
{
    HighLevelQuestion = 1,
    HighSchoolQuestion = 2,
    CollegeQuestion = 3,
    TechnicalSchoolQuestion = 4,
    WorkExperienceQuestion = 5
}
