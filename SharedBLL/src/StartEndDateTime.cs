using System;

namespace SharedBLL
{
    /// <summary>
    /// A period from Start to End, as TimeZoneHelper builds it.
    /// </summary>
    public class StartEndDateTime
    {
        public StartEndDateTime(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }
    }
}
