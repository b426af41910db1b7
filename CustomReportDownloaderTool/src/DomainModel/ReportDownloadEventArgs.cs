/*
 * Event payload for download progress, carrying a status, a decimal progress value and optional
 * total and current iteration counts in public fields.
 */
using System;

namespace CustomReportDownloaderTool.DomainModel {
    public class ReportDownloadEventArgs : EventArgs {
        
        public ReportDownloadStatus Status;
        public decimal Progress;
        public int? MaxIteration;
        public int? CurrentIteration;
        
        /// <summary>
        /// When the iteration arguments are omitted, both counts stay null.
        /// </summary>
        public ReportDownloadEventArgs(decimal progress, ReportDownloadStatus status, int? maxIteration = null, int? currentIteration = null) {
            this.Progress = progress;
            this.Status = status;
            this.MaxIteration = maxIteration;
            this.CurrentIteration = currentIteration;
        }
    }
}
