/*
 * Describes a user group by organisation id and parent organisation id, the same pair User uses,
 * with a name, supervisor organisation ids, and two flags for activating or disabling
 * participants.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ViewModel.User
{
    [DataContract]
    public class UserGroup
    {
        [DataMember]
        public string OrganisationId { get; set; }

        [DataMember]
        public string ParentOrganisationId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public List<string> AssignedSupervisorOrganisationIds { get; set; }

        [DataMember]
        public bool ActivateParticipants { get; set; }

        [DataMember]
        public bool DisableParticipants { get; set; }
    }
}
