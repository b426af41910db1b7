/*
 * Data-less XML-serializable classes and single-value enums in the worktracker namespace, which
 * other task types refer to. TaskHistory extends Task_v4, and TaskAssignment_v4 lists
 * AssignedTaskHistory as a derived type for XmlSerializer.
 */
namespace CustomReportDownloaderTool.CalvaTro {

    /// <remarks>The types that Task_v4 and AssignedTaskHistory name.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AssignedTaskHistory))]
    public class TaskAssignment_v4 {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class TaskHistory : Task_v4 {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class TaskPlannedPeriod_v2 {
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public class RequiredCloseReasons_v4 {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public enum TaskType {
        /// <summary>
        /// The only value, so any other task type in the XML makes XmlSerializer throw while
        /// reading.
        /// </summary>
        Task,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://worktracker.example/")]
    public enum TaskStatus {
        /// <summary>
        /// As with TaskType, Active is the single member, so any other status in a response fails
        /// deserialization.
        /// </summary>
        Active,
    }
}
