/*
 * Serializable record of a saved report entry: its id, the owning user id, the report name and
 * whether it is custom.
 */
using System;

namespace CustomReportDownloaderTool.DomainModel {
    [Serializable]
    public class FavoriteReport {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string ReportName { get; set; }
        public bool IsCustom { get; set; }

        public FavoriteReport(int id, int userId, string reportName, bool isCustom) {
            Id = id;
            UserId = userId;
            ReportName = reportName;
            IsCustom = isCustom;
        }
        /// <summary>
        /// Leaves every property at its default: 0, 0, null and false.
        /// </summary>
        public FavoriteReport() { }
    }
}
