/*
 * XML-serializable types for the worktracker organization tree. A hierarchy holds a single Root
 * item. Items are worker groups, which have a root-group subtype, or workers, which carry a user
 * id.
 */
namespace CustomReportDownloaderTool.CalvaTro {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class OrganizationHierarchy_v2 {
        /// <summary>
        /// Typed as the base item. The XmlInclude of RootWorkerGroup_v2 on WorkerGroup_v2 lets
        /// XmlSerializer read a root group as its derived type.
        /// </summary>
        public OrganizationHierarchyItem_v2 Root { get; set; }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RootWorkerGroup_v2))]
    public class WorkerGroup_v2 : OrganizationHierarchyItem_v2 {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class RootWorkerGroup_v2 : WorkerGroup_v2 {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class Worker_v2 : OrganizationHierarchyItem_v2 {
        public int UserId { get; set; }
    }
}
