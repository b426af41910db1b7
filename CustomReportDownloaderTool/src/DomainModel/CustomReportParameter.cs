/*
 * Mutable set of inputs for a custom report request: user and user group id lists, a company auth
 * code, a UTC start and end date, a definition id and an idle threshold in seconds.
 */
using System;
using System.Collections.Generic;

namespace CustomReportDownloaderTool.DomainModel
{
    public class CustomReportParameter
    {
        public List<int> UserIds { get; set; }
        public List<int> UserGroupIds { get; set; }
        public Guid CompanyAuthCode { get; set; }
        public DateTime UtcStartDate { get; set; }
        public DateTime UtcEndDate { get; set; }
        public int DefinitionId { get; set; }
        public int MinimalTimeForIdleStatusInSec { get; set; }

        /// <summary>
        /// Nullable, so an unset value (null) stays distinct from an explicit false.
        /// </summary>
        public bool? IsCompressionRequired { get; set; }
    }
}
