/*
 * Gathers what the task editor loads: the task, user assignments, and organisation and role ids,
 * each wrapped in Accessibility, plus organisation id lists to exclude or to make selectable, the
 * planned periods and a flag for creating assignments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using ViewModel.Assignment;
using ViewModel.Common;

namespace ViewModel.Task
{
    [DataContract]
    public class TaskEditorDetails
    {
        [DataMember]
        public Accessibility<Task> Task { get; set; }

        [DataMember]
        public List<Accessibility<TaskUser>> UserAssignments { get; set; }

        [DataMember]
        public List<Accessibility<string>> OrganisationIds { get; set; }

        [DataMember]
        public List<Accessibility<int>> RoleIds { get; set; }

        /// <summary>
        /// Plain string lists, unlike the Accessibility-wrapped ids above.
        /// </summary>
        [DataMember]
        public List<string> OrganisationIdsToExclude { get; set; }

        [DataMember]
        public List<string> GroupOrganisationIdsToExclude { get; set; }

        [DataMember]
        public List<PlannedPeriod> PlannedPeriods { get; set; }

        [DataMember]
        public bool CanCreateNewAssignment { get; set; }

        [DataMember]
        public List<string> GroupOrganisationIdsToBeSelectable { get; set; }
    }
}
