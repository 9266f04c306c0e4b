/*
 * Education level ids: 1 to 11 run in member order, then one outlier at 99.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum OnetMasterEducationLevelIds
{
    HighSchoolDiploma_GED_HighSchoolEquivalenceCertificate = 1,
    PostSecondaryCertificate = 2,
    SomeCollegeCourses = 3,
    AssociatesDegree_other2yeardegree = 4,
    BachelorsDegree = 5,
    PostBaccalaureateCertificate = 6,
    MastersDegree = 7,
    PostMastersCertificate = 8,
    FirstProfessionalDegree = 9,
    DoctoralDegree = 10,
    PostDoctoralTraining = 11,
    /// <summary>
    /// At 99 this sorts after PostDoctoralTraining, so comparing or ordering levels by number
    /// places it above every other level.
    /// </summary>
    LessthanaHighSchoolDiploma = 99
}
