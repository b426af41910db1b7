/*
 * Serializable record with a settable id, name and description.
 */
using System;

namespace CustomReportDownloaderTool.DomainModel
{
    [Serializable]
    public class DataCollectorDefinition
    {
        public int Id {get; set;}
        public string Name {get; set;}
        public string Description { get; set; }
    }
}
