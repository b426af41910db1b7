/*
 * User account view model: organisation ids for the user and its parent, names, a password with
 * its confirmation, email, culture, access level, group and role lists, status flags, external
 * ids, and first and last work times as text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ViewModel.User
{
    [DataContract]
    public class User
    {
        [DataMember]
        public string OrganisationId { get; set; }

        [DataMember]
        public string ParentOrganisationId { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string PasswordConfirmation { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string Culture { get; set; }

        [DataMember]
        public AccessLevel AccessLevel { get; set; }

        /// <summary>
        /// Groups and roles are listed by string, and either list is null when it is absent from
        /// the payload.
        /// </summary>
        [DataMember]
        public List<string> AssignedUserGroups { get; set; }
        
        [DataMember]
        public List<string> AssignedRoles { get; set; }
        
        /// <summary>
        /// Plain bools, so an absent value deserializes as false.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsRegistrator { get; set; }

        [DataMember]
        public bool SendActivationEmail { get; set; }

        [DataMember]
        public string ExtId { get; set; }

        [DataMember]
        public string ActiveDirectoryUserPrincipalName { get; set; }

        /// <summary>
        /// FirstWorkTime and LastWorkTime, and their HourMin variants, are plain strings; nothing
        /// here parses or checks their format.
        /// </summary>
        [DataMember]
        public string FirstWorkTime { get; set; }

        [DataMember]
        public string LastWorkTime { get; set; }

        [DataMember]
        public string FirstWorkTimeHourMin { get; set; }

        [DataMember]
        public string LastWorkTimeHourMin { get; set; }
    }
}
