/*
 * Four state changes for a dynamic form element, numbered 1 to 4.
 */
namespace Jaldalia.Business.Models.BusinessModels.Dynamic.Form;

public enum StateModification
{
    Hidden = 1,
    Visible = 2,
    NotRequired = 3,
    Required = 4
}
