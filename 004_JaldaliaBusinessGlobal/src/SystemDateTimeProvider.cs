namespace Jaldalia.Business.Global
{
    using System;

    public class SystemDateTimeProvider : IDateTimeProvider
    {
        private Func<DateTime> _nowFunc;

        /// <summary>
        /// Initializes a new instance of <see cref="SystemDateTimeProvider"/>.
        /// </summary>
        public SystemDateTimeProvider()
        {
            // Defaults to local time, so values shift with the machine's time zone and daylight
            // saving.
            _nowFunc = () => DateTime.Now;
        }

        /// <summary>
        /// Gets a <see cref="DateTime"/> object with today's date and the current time.
        /// </summary>
        public DateTime Now
        {
            get
            {
                return _nowFunc();
            }
        }


        /// <summary>
        /// override default DateTime.Now function with custom function
        /// </summary>
        /// <param name="dateTimeFunc"></param>
        public void SetDateTime(Func<DateTime> dateTimeFunc)
        {
            // Every later read of Now calls this function instead. A null function makes Now
            // throw.
            _nowFunc = dateTimeFunc;
        }
    }
}
