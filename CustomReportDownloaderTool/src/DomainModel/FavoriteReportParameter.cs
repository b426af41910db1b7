/*
 * Mutable input selecting a favourite report by id, with an auth code.
 */
using System;

namespace CustomReportDownloaderTool.DomainModel {
    public class FavoriteReportParameter {
        public Guid CompanyAuthCode { get; set; }
        public int FavoriteReportId { get; set; }
        /// <summary>
        /// Not nullable, unlike the custom report parameter, so unset means false.
        /// </summary>
        public bool IsCompressionRequired { get; set; }
    }
}
