/*
 * Declares a clock: Now reads the time, and SetDateTime takes a delegate that returns a DateTime.
 */
namespace Jaldalia.Business.Global
{
    public interface IDateTimeProvider
    {
        DateTime Now { get; }
        void SetDateTime(Func<DateTime> dateTime);
    }
}
