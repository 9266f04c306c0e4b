/*
 * Three language types at 1 to 3; the default value 0 names none.
 */
namespace Jaldalia.Business.Global.Enumerators;

public enum StateProductLanguageTypeIds
{
    NoticeOfPrejudice = 1,
    Fraud = 2,
    DepartmentOfInsurance = 3
}
