/*
 * Records who made a named change, by user id, and when; it is used as Closed in AssignmentDetail
 * and in ChangeOf chains.
 */
using System;
using System.Runtime.Serialization;

namespace ViewModel.Rating
{
    [DataContract]
    public class Change
    {
        [DataMember]
        public int UserId { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
