using CustomReportDownloaderTool.BLL;
using CustomReportDownloaderTool.DomainModel;
using System.Threading;
using System.Threading.Tasks;

namespace CustomReportDownloaderService
{
    class PeriodicManager : PeriodicManagerBase
    {
        public PeriodicManager(Job job) : base(job)
        {
        }

        protected override void ExecuteOnTimer(CancellationToken token)
        {
            // The download runs on a pool thread, so the execution lock and running flag are
            // released as soon as the task is queued, not when the download finishes.
            Task.Run(() =>
            {
                // The two trailing arguments are passed as null.
                ReportDownloader reportDownloader = new ReportDownloader(Settings.AuthCode,
                    Settings.ApiAddress,
                    Settings.RestApiAddress,
                    Job, null, null);

                reportDownloader.Start();
            });
        }
    }
}
