/*
 * Runs named actions on a schedule, with one System.Threading.Timer per action. WebJob collects
 * WebJobItems by id, through AtEvery for a time within a weekday, day or month, or AfterEvery for
 * a fixed interval, and Start creates their timers. Each item's first delay comes from Delay and
 * its repeat from Period. A tick queues Run on WebTask.Instance, and Run allows one run of an item
 * at a time, logging start, end and exceptions through LogUtils.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using GenericFramework;


namespace GenericFramework
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    class WebJobItem
    {
        private TimeSpan _at;

        /// <summary>
        /// Per-item lock taken by Run, so an item never overlaps with itself while different items
        /// may run at once.
        /// </summary>
        private object _lockObject = new object();

        internal WebJobItem()
        {
            At = TimeSpan.Zero;
            Every = TimeSpan.Zero;
        }

        public TimeSpan At
        {
            get { return _at; }
            set
            {
                // This reads RepeatInterval, so RepeatInterval must be assigned first for the
                // month rule to apply; AtEvery's initializer does so. The limit is the current
                // month's length minus one day, so up to exactly 29 days in a 30-day month.
                if (RepeatInterval != null && RepeatInterval == WebJobRepeatInterval.Month)
                {
                    var today = DateTime.Today;
                    DateTime firstDayOfMonth = new DateTime(today.Year, today.Month, 1);
                    if ((new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month)) - firstDayOfMonth) < value)
                    {
                        throw new ArgumentOutOfRangeException("At", "Value must represent less than number of days in month");
                    }
                }
                else if (value >= TimeSpan.FromHours(24))
                {
                    throw new ArgumentOutOfRangeException("At", "Value must represent less than 24 hours");
                }
                _at = value;
            }
        }

        /// <summary>
        /// A nonzero Every makes the item fixed-interval: Delay is zero and Period is Every,
        /// whatever At and RepeatInterval hold.
        /// </summary>
        public TimeSpan Every { get; set; }

        public Action Method { get; set; }

        public string Id { get; set; }

        public bool IsRunning { get; set; }

        public WebJobRepeatInterval? RepeatInterval { get; set; }

        /// <summary>
        /// This is the timer's repeat period, and a nonzero Every takes precedence. Months differ in
        /// length, so Month has no fixed period: the timer fires once and each tick sets it again
        /// for the next month's date (see CreateTimer).
        /// </summary>
        public TimeSpan Period
        {
            get
            {
                if (Every != TimeSpan.Zero)
                {
                    return Every;
                }

                if (RepeatInterval == null)
                {
                    // Reached by an AfterEvery item with a zero timeSpan, which then throws from
                    // CreateTimer at Start.
                    throw new Exception("Repeatinterval must be set if Every is not set");
                }
                if (RepeatInterval != null)
                {
                    switch (RepeatInterval.Value)
                    {
                        case WebJobRepeatInterval.Sunday:
                        case WebJobRepeatInterval.Monday:
                        case WebJobRepeatInterval.Tuesday:
                        case WebJobRepeatInterval.Wednesday:
                        case WebJobRepeatInterval.Thursday:
                        case WebJobRepeatInterval.Friday:
                        case WebJobRepeatInterval.Saturday:
                            return TimeSpan.FromDays(7d);
                        case WebJobRepeatInterval.Day:
                            return TimeSpan.FromDays(1d);
                        case WebJobRepeatInterval.Month:
                            return Timeout.InfiniteTimeSpan;
                    }
                }
                throw new NotImplementedException();
            }
        }

        public TimeSpan Delay
        {
            get
            {
                if (Every != TimeSpan.Zero)
                {
                    return TimeSpan.Zero;
                }
                return GetNextSendDate(At);
            }
        }

        /// <summary>
        /// The time from now plus after until the next send date following that moment.
        /// </summary>
        protected TimeSpan GetNextSendDate(TimeSpan offset, TimeSpan after = default(TimeSpan))
        {
            var now = DateTime.Now + after;

            DateTime nextSendTime;

            if (RepeatInterval != null)
            {
                switch (RepeatInterval.Value)
                {
                    case WebJobRepeatInterval.Sunday:
                    case WebJobRepeatInterval.Monday:
                    case WebJobRepeatInterval.Tuesday:
                    case WebJobRepeatInterval.Wednesday:
                    case WebJobRepeatInterval.Thursday:
                    case WebJobRepeatInterval.Friday:
                    case WebJobRepeatInterval.Saturday:
                        DateTime today = now.Date;
                        // Steps back to midnight of the Sunday that starts now's week, then adds
                        // the interval's integer value in days plus the offset, and a week more if
                        // that moment has passed. Example: value 3, offset 10:00, now Thursday
                        // 09:00: Wednesday 10:00 has passed, so the wait is 6 days 1 hour.
                        today = today.AddDays(-(int)now.DayOfWeek);
                        nextSendTime = today.AddDays((int)RepeatInterval.Value) + offset;
                        if (now > nextSendTime)
                        {
                            nextSendTime = nextSendTime.AddDays(7);
                        }
                        return nextSendTime - now;
                    case WebJobRepeatInterval.Day:
                        // Example with offset 08:00: at 07:30 the wait is 30 minutes; at 09:00 it
                        // is 08:00 plus a day minus 09:00, or 23 hours.
                        if (now.TimeOfDay < offset)
                        {
                            return offset - now.TimeOfDay;
                        }
                        return offset.Add(new TimeSpan(1, 0, 0, 0)) - now.TimeOfDay;
                    case WebJobRepeatInterval.Month:

                        // The target is offset after the start of the month, moved one day back,
                        // so an offset of 3 days 06:00 means the 3rd at 06:00. On the 2nd the wait
                        // runs to that moment; on the 5th it runs to the 3rd of next month at
                        // 06:00.
                        DateTime firstOfMonth = new DateTime(now.Year, now.Month, 1);
                        nextSendTime = firstOfMonth.Add(offset);
                        DateTime lastDay = nextSendTime.AddDays(-1);
                        return now < lastDay ? lastDay - now : lastDay.AddMonths(1) - now;

                }

            }
            throw new NotImplementedException();
        }

        public System.Threading.Timer CreateTimer()
        {

            // The timer callback only queues Run on WebTask. The job itself runs there, not on the
            // timer thread. The timer is its own state; a timer without a period (Month) is set
            // again for its next date at each tick.
            var timer = new System.Threading.Timer(state =>
            {
                if (Period == Timeout.InfiniteTimeSpan)
                {
                    // A tick may come a little before its date. The next date is looked for from a
                    // second on, so that this date is not found again, and the second is added back.
                    var margin = TimeSpan.FromSeconds(1);
                    ((System.Threading.Timer)state).Change(margin + GetNextSendDate(At, margin), Period);
                }
                WebTask.Instance.Add(Run);
            });
            // The one-argument Timer constructor leaves the timer stopped with itself as state, so
            // nothing fires before this Change. Delay and Period are taken once, here.
            timer.Change(Delay, Period);
            return timer;
        }

        public void Run()
        {
            bool lockTaken = false;
            try
            {
                // A zero timeout makes this non-blocking: if the previous run of this item still
                // holds the lock, this tick is dropped, not delayed. lockTaken tells finally
                // whether to release.
                Monitor.TryEnter(_lockObject, 0, ref lockTaken);
                if (!lockTaken)
                {
                    return;
                }
                // This uses Debug level with the default targets, so each run writes start and
                // finish entries to the database as well as the file.
                LogUtils.Log("Job", Id + " started", LogUtils.LogLevel.Debug);

                Method();

                LogUtils.Log("Job", Id + " finished", LogUtils.LogLevel.Debug);
            }
            catch (Exception exception)
            {
                // Exceptions from Method are logged at Error and not rethrown, so they never leave
                // Run.
                LogUtils.Log("Job", "Job " + Id + " threw error: " + exception.Message + " | " + exception.StackTrace, LogUtils.LogLevel.Error);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_lockObject);
                }
            }
        }
    }

    public class WebJob
    {
        Dictionary<string, WebJobItem> Items = new Dictionary<string, WebJobItem>();
        /// <summary>
        /// Holds a reference to every started timer; a System.Threading.Timer with no live
        /// reference can be garbage-collected and stop firing.
        /// </summary>
        Dictionary<string, System.Threading.Timer> timers = new Dictionary<string, System.Threading.Timer>();

        public void AtEvery(WebJobRepeatInterval repeatInterval, TimeSpan offset, string identifier, Action action)
        {

            switch (repeatInterval)
            {
                case WebJobRepeatInterval.Sunday:
                case WebJobRepeatInterval.Monday:
                case WebJobRepeatInterval.Tuesday:
                case WebJobRepeatInterval.Wednesday:
                case WebJobRepeatInterval.Thursday:
                case WebJobRepeatInterval.Friday:
                case WebJobRepeatInterval.Saturday:
                    if (offset >= TimeSpan.FromDays(7))
                    {
                        throw new ArgumentException("Offset cannot be longer or equal than 7 days if repeatInterval is set to " + repeatInterval, "offset");
                    }
                    break;
                case WebJobRepeatInterval.Day:
                    if (offset >= TimeSpan.FromDays(1))
                    {
                        throw new ArgumentException("Offset cannot be longer or equal than 1 day if repeatInterval is set to " + repeatInterval, "offset");
                    }
                    break;
                case WebJobRepeatInterval.Month:
                    var today = DateTime.Today;
                    // Checked against the current month's length when AtEvery is called, not
                    // against the month in which the job later runs.
                    if (offset.TotalDays > DateTime.DaysInMonth(today.Year, today.Month))
                    {
                        throw new ArgumentException("Offset cannot be longer than number of days in month");
                    }
                    break;
                default:
                    throw new NotImplementedException();
            }
            AddItem(new WebJobItem { Id = identifier, Method = action, RepeatInterval = repeatInterval, At = offset });
        }
        public void AfterEvery(TimeSpan timeSpan, string identifier, Action action)
        {
            AddItem(new WebJobItem { Every = timeSpan, Id = identifier, Method = action });
        }

        internal void AddItem(WebJobItem item)
        {
            // A second item with an existing id is dropped silently; the first registration stays.
            if (Items.ContainsKey(item.Id))
            {
                return;
            }
            Items.Add(item.Id, item);
        }

        public void Start()
        {
            foreach (var pair in Items)
            {
                // Start runs once: a second call throws from timers.Add on the first id already
                // present.
                timers.Add(pair.Key, pair.Value.CreateTimer());
            }
        }
    }
}
