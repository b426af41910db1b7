namespace GenericFramework
{
    using System;
    using System.Data.SqlTypes;
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Extended Date Time Class
    /// </summary>
    public static class DateTimeExt
    {
        #region Public Methods

        /// <summary>
        /// Tries to parse Min SQL value.
        /// </summary>
        /// <param name="text">The text value.</param>
        /// <param name="result">The result in DateTime.</param>
        /// <returns>True if succesful else false.</returns>
        public static bool TryParseMinSql(string text, out DateTime result)
        {
            // Parsing uses the current culture's date format.
            if (DateTime.TryParse(text, out result))
            {
                // Dates that parse but fall before SqlDateTime.MinValue are rejected, because SQL
                // datetime cannot store them; result still holds the parsed value.
                return result >= SqlDateTime.MinValue.Value;
            }

            return false;
        }

        /// <summary>
        /// Converts the value of the current System.DateTime? object to its equivalent string representation using the specified format.
        /// </summary>
        /// <param name="dateTime">The System.DateTime? object.</param>
        /// <param name="formatString">A standard or custom date and time format string.</param>
        /// <returns>A string representation of value of the current System.DateTime? object as specified by formatString.</returns>
        public static string ToString(this DateTime? dateTime, string formatString)
        {
            // A null date gives an empty string instead of an exception.
            if (!dateTime.HasValue)
            {
                return string.Empty;
            }

            return dateTime.Value.ToString(formatString);
        }

        /// <summary>
        /// Gets the week number.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>Culture Based Week Number</returns>
        public static int GetWeekNumber(this DateTime date, CultureInfo cultureInfo)
        {
            // Only the Calendar comes from the culture; the rule is fixed at first four-day week
            // starting Monday, so numbering follows ISO-style weeks in every culture.
            return cultureInfo.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        /// <summary>
        /// Starts the of week with given culture.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns>Date start of week</returns>
        public static DateTime StartOfWeek(this DateTime dt)
        {
            // Uses the UI culture, not CurrentCulture, to pick the first day of the week.
            return dt.StartOfWeek(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>
        /// Starts the of week.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>Date start of week with culture</returns>
        public static DateTime StartOfWeek(this DateTime dt, CultureInfo cultureInfo)
        {
            var firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;

            // Adding 7 before the modulo keeps the count non-negative. With a Monday start, a
            // Sunday gives (7 + (0 - 1)) % 7 = 6 days back.
            var daysSinceWeekStart = (7 + (dt.DayOfWeek - firstDayOfWeek)) % 7;
            // Date drops the time of day, so the result is midnight on the first day of the week.
            return dt.AddDays(daysSinceWeekStart * -1).Date;
        }

        #endregion Public Methods
    }
}
