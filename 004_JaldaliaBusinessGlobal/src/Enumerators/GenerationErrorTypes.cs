/*
 * Names three targets for generation errors: log is 1, note is 2 and admin is 3.
 */
namespace Jaldalia.Business.Global.Enumerators
{
    public enum GenerationErrorTypes
    {
        ToLog = 1,
        ToNote = 2,
        ToAdmin = 3
    }
}
