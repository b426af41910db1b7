/*
 * Data contract pairing a user with a task, holding the average rating, the logged-in user's
 * rating and description, and a WorkTime record.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    /// <summary>
    /// Used in:
    ///   <see cref="Valranex.TG.DataService.Services.MVVM.TaskAssignmentsViewModel"/>
    /// </summary>
    [DataContract]
    public class UserAndWorkAssignment
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public int TaskId { get; set; }

        [DataMember]
        public byte AvgRating { get; set; }

        [DataMember]
        public byte LoggedInUserRating { get; set; }

        [DataMember]
        public string LoggedInUserDescription { get; set; }

        /// <summary>
        /// No constructor sets this, so unlike TaskUser it stays null until assigned.
        /// </summary>
        [DataMember]
        public WorkTime WorkTime { get; set; }
    }
}
