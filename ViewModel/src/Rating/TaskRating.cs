/*
 * One rating given to a task: the rater's id and name, the integer score and a text description.
 */
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class TaskRating
    {
        [DataMember]
        public int RatedByUserId { get; set; }

        [DataMember]
        public string RatedByName { get; set; }
        
        [DataMember]
        public int Rating { get; set; }
        	
        [DataMember]
        public string Description { get; set; }
    }
}
