using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using GenericFramework;
using CustomReportDownloaderTool.DomainModel;
using Newtonsoft.Json;


namespace CustomReportDownloaderTool.CalvaTro
{
    /// <remarks/>
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [XmlTypeAttribute(Namespace = "http://worktracker.example/")]
    [XmlIncludeAttribute(typeof(WorkerGroup_v2))]
    [XmlIncludeAttribute(typeof(RootWorkerGroup_v2))]
    [XmlIncludeAttribute(typeof(Worker_v2))]
    [Serializable]
    public class OrganizationHierarchyItem_v2: IFlattenable
    {
        private int idField;

        private Nullable<int> parentIdField;

        private string extIdField;

        private OrganizationHierarchyItem_v2[] childrenField;

        private OrganizationHierarchyItemStatus statusField;

        private Nullable<System.DateTime> deletedAtField;


        /// <remarks/>
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }


        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public Nullable<int> ParentId
        {
            get
            {
                return this.parentIdField;
            }
            set
            {
                this.parentIdField = value;
            }
        }


        /// <remarks/>
        public string ExtId
        {
            get
            {
                return this.extIdField;
            }
            set
            {
                this.extIdField = value;
            }
        }


        /// <remarks/>
        public OrganizationHierarchyItem_v2[] Children
        {
            get
            {
                return this.childrenField;
            }
            set
            {
                this.childrenField = value;
            }
        }


        /// <remarks/>
        public OrganizationHierarchyItemStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public Nullable<System.DateTime> DeletedAt
        {
            get
            {
                return this.deletedAtField;
            }
            set
            {
                this.deletedAtField = value;
            }
        }
    }
}
