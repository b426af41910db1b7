/*
 * Carries one comment for display: its id, the author's name and id, the text, an edit permission
 * flag, and its dates already formatted as strings.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class Comment
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Date { get; set; }

        [DataMember]
        public bool CanBeEdited { get; set; }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public string LastEditedAt { get; set; }
    }
}
