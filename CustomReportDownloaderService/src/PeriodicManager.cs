using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using System.Threading;

namespace CustomReportDownloaderService
{
    class PeriodicManager : PeriodicManagerBase
    {
        public PeriodicManager(Job job) : base(job)
        {
        }

        protected override void ExecuteOnTimer(CancellationToken token)
        {
            // The download runs on the timer's thread, so the execution lock and running flag hold
            // until it ends; the manager's stop reaches it through the token.
            ReportDownloader reportDownloader = new ReportDownloader(Settings.AuthCode,
                Settings.ApiAddress,
                Settings.RestApiAddress,
                Job, new CancellationTokenSource(), null);

            using (token.Register(reportDownloader.Stop))
            {
                reportDownloader.Start();
            }
        }
    }
}
