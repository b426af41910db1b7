/*
 * Holds planned and worked start and end days; the planned days arrive as strings and become
 * DateTime values once deserialization completes, while the worked days are used as sent.
 */
using System;
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    [Serializable]
    public class Interval
    {       
        [DataMember]
        public DateTime? PlannedStartDay { get; set; }

        [DataMember]
        public DateTime? PlannedEndDay { get; set; }

        [DataMember]
        public string PlannedStartDayString { get; set; }

        [DataMember]
        public string PlannedEndDayString { get; set; }

        [DataMember]
        public DateTime? WorkedStartDay { get; set; }

        [DataMember]
        public DateTime? WorkedEndDay { get; set; }
        
        [OnDeserialized]
        public void OnDeserialized(StreamingContext context)
        {
            // This runs after all members are read, so the strings are set; a blank or missing
            // string gives null even when the DateTime member was sent, and DateTime.Parse uses
            // the current culture and throws FormatException on unreadable text.
            PlannedEndDay = !String.IsNullOrWhiteSpace(PlannedEndDayString)
                    ? (DateTime?)DateTime.Parse(PlannedEndDayString)
                    : null;

            PlannedStartDay = !String.IsNullOrWhiteSpace(PlannedStartDayString)
                    ? (DateTime?) DateTime.Parse(PlannedStartDayString)
                    : null;
        }
    }
}
