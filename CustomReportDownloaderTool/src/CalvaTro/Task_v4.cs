namespace CustomReportDownloaderTool.CalvaTro {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskHistory))]
    public class Task_v4 {
        
        private int idField;
        
        private TaskType typeField;
        
        private string nameField;
        
        private System.Nullable<int> parentIdField;
        
        private string extIdField;
        
        private Task_v4[] childrenField;
        
        private TaskAssignment_v4[] assignedToField;
        
        private System.Nullable<int> meetingDurationInMinsField;
        
        private System.Nullable<bool> isTasksAutoAssignedField;
        
        private System.Nullable<int> categoryIdField;
        
        private System.Nullable<int> extCategoryIdField;
        
        private System.Nullable<int> templateTaskIdField;
        
        private System.Nullable<bool> isForMobileField;
        
        private TaskStatus statusField;
        
        private System.Nullable<System.DateTime> closedAtField;
        
        private long versionField;
        
        private string descriptionField;
        
        private System.Nullable<decimal> targetCostField;
        
        private System.Nullable<int> targetPlannedWorkTimeInMinutesField;

        private System.Nullable<System.DateTime> targetStartDateField;

        private System.Nullable<System.DateTime> targetEndDateField;
        
        private System.Nullable<int> taskPriorityField;
        
        private string taxIdField;
        
        private System.Nullable<int> closeAfterInactiveHoursField;
        
        private TaskPlannedPeriod_v2[] plannedPeriodsField;
        
        private bool isDynamicField;
        
        private RequiredCloseReasons_v4 requiredCloseReasonsField;
        
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public TaskType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ParentId {
            get {
                return this.parentIdField;
            }
            set {
                this.parentIdField = value;
            }
        }
        
        public string ExtId {
            get {
                return this.extIdField;
            }
            set {
                this.extIdField = value;
            }
        }
        
        public Task_v4[] Children {
            get {
                return this.childrenField;
            }
            set {
                this.childrenField = value;
            }
        }
        
        public TaskAssignment_v4[] AssignedTo {
            get {
                return this.assignedToField;
            }
            set {
                this.assignedToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> MeetingDurationInMins {
            get {
                return this.meetingDurationInMinsField;
            }
            set {
                this.meetingDurationInMinsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsTasksAutoAssigned {
            get {
                return this.isTasksAutoAssignedField;
            }
            set {
                this.isTasksAutoAssignedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CategoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ExtCategoryId {
            get {
                return this.extCategoryIdField;
            }
            set {
                this.extCategoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TemplateTaskId {
            get {
                return this.templateTaskIdField;
            }
            set {
                this.templateTaskIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> IsForMobile {
            get {
                return this.isForMobileField;
            }
            set {
                this.isForMobileField = value;
            }
        }
        
        public TaskStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ClosedAt {
            get {
                return this.closedAtField;
            }
            set {
                this.closedAtField = value;
            }
        }
        
        public long Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> TargetCost {
            get {
                return this.targetCostField;
            }
            set {
                this.targetCostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TargetPlannedWorkTimeInMinutes {
            get {
                return this.targetPlannedWorkTimeInMinutesField;
            }
            set {
                this.targetPlannedWorkTimeInMinutesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> TargetStartDate {
            get {
                return this.targetStartDateField;
            }
            set {
                this.targetStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> TargetEndDate {
            get {
                return this.targetEndDateField;
            }
            set {
                this.targetEndDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TaskPriority {
            get {
                return this.taskPriorityField;
            }
            set {
                this.taskPriorityField = value;
            }
        }
        
        public string TaxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> CloseAfterInactiveHours {
            get {
                return this.closeAfterInactiveHoursField;
            }
            set {
                this.closeAfterInactiveHoursField = value;
            }
        }
        
        public TaskPlannedPeriod_v2[] PlannedPeriods {
            get {
                return this.plannedPeriodsField;
            }
            set {
                this.plannedPeriodsField = value;
            }
        }
        
        public bool IsDynamic {
            get {
                return this.isDynamicField;
            }
            set {
                this.isDynamicField = value;
            }
        }
        
        public RequiredCloseReasons_v4 RequiredCloseReasons {
            get {
                return this.requiredCloseReasonsField;
            }
            set {
                this.requiredCloseReasonsField = value;
            }
        }
    }
}
