namespace CustomReportDownloaderTool.CalvaTro {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class AssignedTaskHistory : TaskAssignment_v4 {
        
        private System.Nullable<System.DateTime> changedAtField;
        
        private System.Nullable<int> changedByField;
        
        private bool startDateChangedField;
        
        private bool endDateChangedField;
        
        private bool plannedWorkTimeInMinutesChangedField;
        
        private bool statusChangedField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ChangedAt {
            get {
                return this.changedAtField;
            }
            set {
                this.changedAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ChangedBy {
            get {
                return this.changedByField;
            }
            set {
                this.changedByField = value;
            }
        }
        
        public bool StartDateChanged {
            get {
                return this.startDateChangedField;
            }
            set {
                this.startDateChangedField = value;
            }
        }
        
        public bool EndDateChanged {
            get {
                return this.endDateChangedField;
            }
            set {
                this.endDateChangedField = value;
            }
        }
        
        public bool PlannedWorkTimeInMinutesChanged {
            get {
                return this.plannedWorkTimeInMinutesChangedField;
            }
            set {
                this.plannedWorkTimeInMinutesChangedField = value;
            }
        }
        
        public bool StatusChanged {
            get {
                return this.statusChangedField;
            }
            set {
                this.statusChangedField = value;
            }
        }
    }
}
