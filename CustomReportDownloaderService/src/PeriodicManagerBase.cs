/*
 * Decides about once a minute whether the Job's download schedule is due and, if it is, runs the
 * subclass's ExecuteOnTimer on the timer thread. The constructor arms a one-shot timer. Each tick,
 * timer_Elapsed checks the schedule type against the current date, the time and the last run. It
 * then either calls StartJobExecution or re-arms the timer for another minute through ResetTimer.
 * A run re-arms only in its finally block, so the next tick is scheduled only after the run ends.
 * Stop cancels the shared token, then takes the same lock before disposing the timer.
 */
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

namespace CustomReportDownloaderService
{
    abstract class PeriodicManagerBase
    {
        internal Job Job;

        /// <summary>
        /// Set during a run and cleared in its finally block; a tick that finds it set only re-arms
        /// the timer.
        /// </summary>
        private bool IsTimerExecutionRunning;
        /// <summary>
        /// Start time of the latest run, recorded before the run begins, so a run that throws still
        /// counts; null until the first run since the process began.
        /// </summary>
        private DateTime? LastTimerExecutionDate;

        /// <summary>
        /// Guards the timer and is held for each whole ExecuteOnTimer call, which is what makes
        /// Stop wait for a running download.
        /// </summary>
        private readonly object locker = new object();
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        private Timer timer;

        protected abstract void ExecuteOnTimer(CancellationToken token);

        public PeriodicManagerBase(Job job)
        {
            Job = job;

            // AutoReset is off, so each Start gives one tick; the 1 ms first interval makes the
            // first check happen right after construction, and ResetTimer sets every later
            // interval.
            timer = new Timer
            {
                AutoReset = false,
                Interval = 1
            };
            timer.Elapsed += timer_Elapsed;
            timer.Start();
        }

        public void Stop()
        {
            // Cancelling before taking the lock lets a running ExecuteOnTimer react to the token
            // and return, so the lock below can be acquired.
            cts.Cancel();
            lock (locker)
            {
                // With the timer nulled under the lock, any later ResetTimer does nothing,
                // including the one in a finishing run's finally.
                timer.Dispose();
                timer = null;
            }
        }

        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogUtils.Log("", "Timer evaluation", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
            if (IsTimerExecutionRunning)
            {
                LogUtils.Log("", "Skipping timer: already running", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                ResetTimer();
                return;
            }

            // A schedule of any other type, or null, matches none of these branches and runs on
            // every tick.
            if (Job.ReportDownloadSchedule is ReportDownloadScheduleMonthly)
            {
                ReportDownloadScheduleMonthly schedule = Job.ReportDownloadSchedule as ReportDownloadScheduleMonthly;
                DateTime dayTime = DateTime.Today.Add(schedule.StartTime);
                // Example: DayOfMonth 15 runs only on the 15th; a day a month lacks, such as 31 in
                // April, never matches in that month.
                if (schedule.DayOfMonth != DateTime.Now.Day)
                {
                    LogUtils.Log("", $"Skipping timer: DailyReportDownloadTime - Target day is different from current day - TargetDay {schedule.DayOfMonth}, Today: {DateTime.Now.Day}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                    ResetTimer();
                    return;
                }
                // IsJobRunningRequired re-arms the timer itself when it returns false, so these
                // returns need no ResetTimer.
                if (!IsJobRunningRequired(dayTime))
                {
                    return;
                }
            }
            else if (Job.ReportDownloadSchedule is ReportDownloadScheduleWeekly)
            {
                ReportDownloadScheduleWeekly schedule = Job.ReportDownloadSchedule as ReportDownloadScheduleWeekly;
                DateTime dayTime = DateTime.Today.Add(schedule.StartTime);
                if (!schedule.StartDays.Contains(DateTime.Now.DayOfWeek))
                {
                    LogUtils.Log("", $"Skipping timer: DailyReportDownloadTime - Target day is different from current day - TargetDays {JsonConvert.SerializeObject(schedule.StartDays)}, Today: {DateTime.Now.DayOfWeek}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                    ResetTimer();
                    return;
                }
                if (!IsJobRunningRequired(dayTime))
                {
                    return;
                }
            }
            else if (Job.ReportDownloadSchedule is ReportDownloadScheduleDaily)
            {
                ReportDownloadScheduleDaily schedule = Job.ReportDownloadSchedule as ReportDownloadScheduleDaily;
                DateTime dayTime = DateTime.Today.Add(schedule.StartTime);

                if (!IsJobRunningRequired(dayTime))
                {
                    return;
                }
            }
            else if (Job.ReportDownloadSchedule is ReportDownloadSchedulePerMinute)
            {
                ReportDownloadSchedulePerMinute schedule = Job.ReportDownloadSchedule as ReportDownloadSchedulePerMinute;
                // With no earlier run, the first tick runs at once. Example: interval 5, last run
                // started 10:00, now 10:03 gives 3 minutes, so it skips and runs on a tick at or
                // after 10:05.
                if (LastTimerExecutionDate.HasValue)
                {
                    if ((DateTime.Now - LastTimerExecutionDate.Value).TotalMinutes < schedule.StartIntervalInMinutes)
                    {
                        LogUtils.Log("", $"Skipping timer: ReportDownloadIntervalInMinutes - Not enough time elapsed since last running - LastRunTime: {LastTimerExecutionDate.Value}, Now: {DateTime.Now}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                        ResetTimer();
                        return;
                    }
                }
            }

            StartJobExecution();
        }

        private void StartJobExecution()
        {
            try
            {
                LogUtils.Log("", "Timer execution starts", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                // The lock spans the whole run, so Stop blocks until ExecuteOnTimer returns.
                lock (locker)
                {
                    IsTimerExecutionRunning = true;
                    LastTimerExecutionDate = DateTime.Now;
                    ExecuteOnTimer(cts.Token);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failed run does not stop later
                // ticks.
                LogUtils.Log("", $"Timer execution failed, Message: {ex.Message}, StackTrace: {ex.StackTrace}", LogUtils.LogLevel.Critical, LogUtils.LogTarget.Logfood);
            }
            finally
            {
                LogUtils.Log("", "Timer execution ended", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                // Runs whether the job succeeded or threw, clearing the flag and scheduling the
                // next check.
                IsTimerExecutionRunning = false;
                ResetTimer();
            }
        }

        private void ResetTimer()
        {
            lock (locker)
            {
                if (timer != null)
                {
                    // Every tick after the first comes one minute after the previous check or run
                    // ended, so scheduled times are met to within about a minute.
                    timer.Interval = 60 * 1000; // next execution in 1 minute
                    timer.Start();
                }
            }
        }

        private bool IsJobRunningRequired(DateTime targetTime)
        {
            if (DateTime.Now < targetTime)
            {
                LogUtils.Log("", $"Skipping timer: DailyReportDownloadTime - Target time is in the future - TargetTime: {targetTime}, Now: {DateTime.Now}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                ResetTimer();
                return false;
            }

            // Skips a slot that had already passed when the service started, rather than catching
            // up. Example: StartTime 08:00, service started 09:30, no run yet, so today is
            // skipped; tomorrow's 08:00 is later than the start date, so that slot runs.
            if (!LastTimerExecutionDate.HasValue
                    && DateTime.Now > targetTime
                    && Settings.ApplicationStartDate > targetTime)
            {
                LogUtils.Log("", $"Skipping timer: DailyReportDownloadTime - Report is not downloaded this day and Target time is in the past - TargetTime: {targetTime}, Now: {DateTime.Now}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                ResetTimer();
                return false;
            }
            if (LastTimerExecutionDate.HasValue)
            {
                // This limits daily, weekly and monthly schedules to one run per calendar day.
                if (LastTimerExecutionDate.Value.Date == DateTime.Now.Date)
                {
                    LogUtils.Log("", $"Skipping timer: DailyReportDownloadTime - Report is already downloaded today - TargetTime: {targetTime}, Now: {DateTime.Now}, ReportDownloadedAt: {LastTimerExecutionDate.Value}", LogUtils.LogLevel.Debug, LogUtils.LogTarget.Logfood);
                    ResetTimer();
                    return false;
                }
            }

            return true;
        }
    }
}
