/*
 * Section types run 1 to 6, with General at 6 after the specific sections.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum SectionTypeIds
{
    EducationHighSchool = 1,
    EducationCollege = 2,
    EducationGraduateSchool = 3,
    EducationVocationalTechnical = 4,
    WorkExperience = 5,
    General = 6
}
