/*
 * Exercises the GenericFramework library's logging, persistence, error registry, collection, text,
 * date, data-access, web-control and scheduling helpers through their public entry points, with a
 * few private fields read by reflection. The logging tests share one process-wide log4net memory
 * appender that LogCapture.Listen attaches; each of them calls Listen first, and later calls reuse
 * the same appender. The small types between LogCapture and the test class are fixtures: data
 * contracts for the persistence round trip, a minimal ITaskResult, a tree for Flatten, a row type
 * for ToDataTable, stored-procedure subclasses whose connection string a test supplies, and a
 * worker request that posts a form body. The one test that changes the static logging connection
 * string puts it back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using GenericFramework;
using GenericFramework.DAL;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Xunit;

// Captures what LogUtils writes to log4net (configured once, after LogUtils' own static set-up).
static class LogCapture
{
    /// <summary>
    /// Port 1 on the local host with a one-second connect timeout, so a connection attempt fails
    /// within about a second instead of the default fifteen; tests use it wherever a SqlException
    /// is expected.
    /// </summary>
    public const string Unreachable = "Server=127.0.0.1,1;Database=Log;User Id=u;Password=p;Connect Timeout=1";
    static readonly object Gate = new object();
    /// <summary>
    /// Null until the first Listen call; Find relies on Listen having run before it.
    /// </summary>
    static MemoryAppender _appender;

    public static void Listen()
    {
        lock (Gate)
        {
            // Later calls return here, so the appender is attached only once and events from every
            // test collect in the same appender.
            if (_appender != null) return;
            // The runtime runs a static initializer at most once per type, so this call does no
            // harm if LogUtils was already used.
            RuntimeHelpers.RunClassConstructor(typeof(LogUtils).TypeHandle);
            _appender = new MemoryAppender();
            // BasicConfigurator attaches the appender to the root logger of the repository
            // LogUtils' assembly logs to, so every logger there feeds it.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogUtils).Assembly), _appender);
        }
    }

    public static LoggingEvent Find(string text)
    {
        // Searches from the newest event, so with the unique text each test builds it finds that
        // test's own entry; null when nothing matches, which the callers turn into assertion
        // failures.
        return _appender.GetEvents().LastOrDefault(e => e.RenderedMessage.Contains(text));
    }
}

/// <summary>
/// DataContractSerializer accepts a derived type in a base-typed member only when it is listed as
/// known, so without these two attributes a job whose Schedule is one of them could not be written
/// or read back.
/// </summary>
[DataContract]
[KnownType(typeof(PerMinuteSchedule))]
[KnownType(typeof(WeeklySchedule))]
public class ScheduleBase { }

[DataContract]
public class PerMinuteSchedule : ScheduleBase
{
    [DataMember] public int Minutes { get; set; }
}

[DataContract]
public class WeeklySchedule : ScheduleBase
{
    // Private member, as the tool's weekly schedule stores its days.
    [DataMember] byte[] Days { get; set; }
    /// <summary>
    /// StartDays is not a DataMember, so only the byte copy in Days is written: Monday and Friday
    /// become the bytes 1 and 5 and come back as the same days.
    /// </summary>
    public DayOfWeek[] StartDays
    {
        get { return Days.Select(d => (DayOfWeek)d).ToArray(); }
        set { Days = value.Select(d => (byte)d).ToArray(); }
    }
}

[DataContract]
public class JobStub
{
    [DataMember] public Guid Id { get; set; }
    [DataMember] public string Name { get; set; }
    [DataMember] public ScheduleBase Schedule { get; set; }
}

/// <summary>
/// Keeps errors in a plain list; the helper extensions tested below add, merge and rename through
/// the Errors property.
/// </summary>
class TaskResult : ITaskResult
{
    readonly List<IError> _errors = new List<IError>();
    public IList<IError> Errors { get { return _errors; } }
}

class Node : IFlattenable
{
    public string Name;
    public List<Node> Children;
    /// <summary>
    /// A node without children gets null rather than an empty list, so Flatten is checked with a
    /// child selector that returns null.
    /// </summary>
    public Node(string name, params Node[] children) { Name = name; Children = children.Length > 0 ? children.ToList() : null; }
}

class Row
{
    /// <summary>
    /// A nullable int and a string let ToDataTable be checked for the column type it picks and for
    /// what it stores when a value is missing.
    /// </summary>
    public int? Count { get; set; }
    public string Text { get; set; }
}

class ProbeNonQuery : ExecuteNonQuery
{
    /// <summary>
    /// The connection string is set before Execute is called; the one parameter carries a null
    /// value.
    /// </summary>
    public ProbeNonQuery(string connectionString) { ConnectionString = connectionString; AddParameter("@Value", null); }
    protected override string StoredProcedureName { get { return "dbo.Probe"; } }
}

class ProbeDataset : ExecuteDataset
{
    public ProbeDataset(string connectionString) { ConnectionString = connectionString; }
    protected override string StoredProcedureName { get { return "dbo.ProbeRows"; } }
    /// <summary>
    /// Assigning Tables directly lets the row helpers be tested on a hand-built DataSet without a
    /// server.
    /// </summary>
    public void Use(DataSet set) { Tables = set.Tables; }
}

// A POST request as a browser sends the auto-posting form back.
class PostRequest : SimpleWorkerRequest
{
    readonly byte[] _body;
    /// <summary>
    /// Application "/app" rooted at the temp folder, page.aspx and an empty query string; the form
    /// text becomes the request body as UTF-8.
    /// </summary>
    public PostRequest(string form) : base("/app", Path.GetTempPath(), "page.aspx", "", new StringWriter()) { _body = Encoding.UTF8.GetBytes(form); }
    public override string GetHttpVerbName() { return "POST"; }
    /// <summary>
    /// HttpRequest takes the content type and length from these headers, and the form-urlencoded
    /// type is what makes it parse the body into Request.Form.
    /// </summary>
    public override string GetKnownRequestHeader(int index)
    {
        if (index == HeaderContentType) return "application/x-www-form-urlencoded";
        if (index == HeaderContentLength) return _body.Length.ToString();
        return base.GetKnownRequestHeader(index);
    }
    public override byte[] GetPreloadedEntityBody() { return _body; }
    /// <summary>
    /// With the whole body marked as preloaded, the runtime does not try to read further entity
    /// data.
    /// </summary>
    public override bool IsEntireEntityBodyIsPreloaded() { return true; }
}

public class GenericFrameworkTests
{
    [Fact]
    public void ProgramLevelsAndTargetsReachTheFileLog()
    {
        LogCapture.Listen();
        // A fresh id in every message keeps events from other tests or earlier calls from
        // matching.
        var id = Guid.NewGuid().ToString("N");
        var levels = new[] { LogUtils.LogLevel.ERROR, LogUtils.LogLevel.FATAL, LogUtils.LogLevel.Critical, LogUtils.LogLevel.Internal, LogUtils.LogLevel.Normal };
        var targets = new[] { LogUtils.LogTarget.FileOnly, LogUtils.LogTarget.Logfood, LogUtils.LogTarget.Email };
        // Each of the five levels is logged once to each of the three targets, fifteen messages in
        // all, and every one must reach the memory appender whatever its target.
        foreach (var level in levels)
            foreach (var target in targets)
            {
                var text = id + " " + level + " " + target;
                Assert.Null(LogUtils.Log("LogTest", text, level, target));
                var logged = LogCapture.Find(text);
                Assert.NotNull(logged);
                Assert.Equal(level == LogUtils.LogLevel.Error ? Level.Error : Level.Info, logged.Level);
            }
    }

    [Fact]
    public void DatabaseTargetGoesThroughInsertLog_FailureGivesNullAndFileStillWritten()
    {
        LogCapture.Listen();
        var text = "db " + Guid.NewGuid();
        var insert = new InsertLog("app", "LogTest", text, LogUtils.LogLevel.Critical, LogCapture.Unreachable);
        // InsertLog run on its own surfaces the SqlException, and LogId stays null after the
        // failed insert.
        Assert.Throws<SqlException>(() => insert.Execute());
        Assert.Null(insert.LogId);

        // With this string set Log also tries the database, which fails; the finally block clears
        // it so later tests log without it.
        LogUtils.LoggingConnectionString = LogCapture.Unreachable;
        try
        {
            Assert.Null(LogUtils.Log("LogTest", text, LogUtils.LogLevel.Critical));
        }
        finally
        {
            LogUtils.LoggingConnectionString = null;
        }
        // Although the database write failed, the message still reaches the appender, and at Error
        // rather than the Info the first test expects for Critical.
        Assert.Equal(Level.Error, LogCapture.Find(text).Level);
    }

    [Fact]
    public void DataContractJobsWithKnownTypeSchedules_RoundTripThroughFileAndString()
    {
        var jobs = new List<JobStub>
        {
            new JobStub { Id = Guid.NewGuid(), Name = "minutes", Schedule = new PerMinuteSchedule { Minutes = 15 } },
            new JobStub { Id = Guid.NewGuid(), Name = "weekly", Schedule = new WeeklySchedule { StartDays = new[] { DayOfWeek.Monday, DayOfWeek.Friday } } }
        };
        // A unique name in the temp folder keeps runs apart; the finally block removes the file
        // even when an assertion fails.
        var path = Path.Combine(Path.GetTempPath(), "Jobs-" + Guid.NewGuid() + ".xml");
        try
        {
            XmlPersistenceManager.SaveToFile(path, jobs, SerializerType.XmlDataContract, true);
            var loaded = XmlPersistenceManager.LoadFromFile<List<JobStub>>(path, SerializerType.XmlDataContract);
            Assert.Equal(jobs.Select(j => j.Id), loaded.Select(j => j.Id));
            // Each schedule comes back as its own derived type with its data, so the known types
            // were honoured on both write and read.
            Assert.Equal(15, Assert.IsType<PerMinuteSchedule>(loaded[0].Schedule).Minutes);
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, Assert.IsType<WeeklySchedule>(loaded[1].Schedule).StartDays);

            // Saving a shorter list over the file replaces it entirely, as a deleted job must go.
            XmlPersistenceManager.SaveToFile(path, jobs.Take(1).ToList(), SerializerType.XmlDataContract, true);
            Assert.Equal("minutes", XmlPersistenceManager.LoadFromFile<List<JobStub>>(path, SerializerType.XmlDataContract).Single().Name);
        }
        finally
        {
            File.Delete(path);
        }

        // The string methods must give the same derived types without touching the disk.
        var xml = XmlPersistenceManager.WriteToString(jobs, SerializerType.XmlDataContract);
        var fromString = XmlPersistenceManager.ReadFromString<List<JobStub>>(xml, SerializerType.XmlDataContract);
        Assert.IsType<WeeklySchedule>(fromString[1].Schedule);
        Assert.Equal("weekly", fromString[1].Name);
    }

    [Fact]
    public void ErrorRegistry_KeepsFirstErrorPerId_AndHandsOutClones()
    {
        // Id 81301 is registered first with the key "First"; the DBError with the same id
        // afterwards does not replace it.
        var first = ErrorHelper.CreateError(81301, "First");
        var second = new DBError(81301);
        // Passing an existing error object gives back that very object.
        Assert.Same(second, ErrorHelper.CreateError(second));

        IError found;
        Assert.True(ErrorHelper.TryGetErrorById(81301, out found));
        Assert.Equal("First", found.Key);
        // The registry hands out a copy, so renaming found below leaves the stored key "First".
        Assert.NotSame(first, found);
        found.Key = "Changed";
        ErrorHelper.TryGetErrorById(81301, out found);
        Assert.Equal("First", found.Key);

        // An unknown id gives false and sets the out value to null.
        Assert.False(ErrorHelper.TryGetErrorById(81302, out found));
        Assert.Null(found);
    }

    [Fact]
    public void TaskResultHelper_StoresClonesOncePerId_MergesAndReplacesKey()
    {
        var error = new Error(7, "Seven", "described", 1, "x");
        // The null is skipped and the DBError with id 7 is dropped because 7 is already present,
        // leaving ids 7 and 8; the stored 7 is a copy, not the same object.
        ITaskResult result = new TaskResult().AddErrors(error, null, new DBError(7), new DBError(8));
        Assert.Equal(new[] { 7, 8 }, result.Errors.Select(e => e.Id));
        Assert.NotSame(error, result.Errors[0]);

        // Merging adds only 9; the incoming Error with id 8 is ignored, so the DBError 8 added
        // earlier keeps its place.
        result.Merge(new TaskResult().AddErrors(new List<IError> { new Error(8, "Eight"), new DBError(9) }));
        Assert.Equal(new[] { 7, 8, 9 }, result.Errors.Select(e => e.Id));
        Assert.IsType<DBError>(result.Errors[1]);

        // Matched by id 7, the stored error gets the new key but keeps the params 1 and "x" given
        // to its constructor.
        result.ReplaceErrorKeyIfError(new DBError(7), "Renamed");
        var renamed = result.Errors.Single(e => e.Id == 7);
        Assert.Equal("Renamed", renamed.Key);
        Assert.Equal(new object[] { 1, "x" }, renamed.Params);
    }

    [Fact]
    public void IEnumerableExtension_DistinctFlattenAndDataTable()
    {
        var words = new[] { "a", "B", "A", "b", "c" };
        // Both overloads keep the first item of each case-insensitive group in input order: "A"
        // and "b" drop out as repeats of "a" and "B".
        Assert.Equal(new[] { "a", "B", "c" }, words.Distinct((x, y) => string.Equals(x, y, StringComparison.OrdinalIgnoreCase)));
        Assert.Equal(new[] { "a", "B", "c" }, words.DistinctBy(w => w.ToLowerInvariant()));
        // Each value is followed by a bar, the last one too: "a" and "B" give "a|B|".
        Assert.Equal("a|B|", words.Take(2).GetValuesAsString());

        var root = new Node("root", new Node("a", new Node("a1")), new Node("b"));
        // Depth-first with each node before its children: a's child a1 comes ahead of a's sibling
        // b.
        Assert.Equal(new[] { "root", "a", "a1", "b" }, root.Flatten(n => n.Children).Select(n => n.Name));

        // The table takes the element type's name, the nullable int column becomes plain int, and
        // the second row's null Count and Text are stored as DBNull.
        var table = new[] { new Row { Count = 3, Text = "x" }, new Row() }.ToDataTable();
        Assert.Equal("Row", table.TableName);
        Assert.Equal(typeof(int), table.Columns["Count"].DataType);
        Assert.Equal(3, table.Rows[0]["Count"]);
        Assert.Equal(DBNull.Value, table.Rows[1]["Count"]);
        Assert.Equal(DBNull.Value, table.Rows[1]["Text"]);
    }

    [Fact]
    public void OtherExtension_SearchTextAndDates()
    {
        var builder = new StringBuilder("abcXYZabc");
        // The search starts at index 1, so the "abc" at 0 is skipped and the one at 6 is found.
        Assert.Equal(6, builder.IndexOf("abc", 1));
        // With the case-insensitive flag "xyz" matches "XYZ" at 3; without it the search is
        // case-sensitive and fails.
        Assert.Equal(3, builder.IndexOf("xyz", 0, true));
        Assert.Equal(-1, builder.IndexOf("xyz"));
        // "bc" matches at 1 but the next character is X, so a partial match must not be reported.
        Assert.Equal(-1, builder.IndexOf("bcd"));

        Assert.Equal("Arvizturo tukorfurogep", "Árvíztűrő tükörfúrógép".RemoveDiacritics());
        // U+0001 and the non-character U+FFFF are removed, while the tab is allowed in XML and
        // stays.
        Assert.Equal("ab\tc", "a\u0001b\tc\uFFFF".RemoveInvalidXmlChars());
        // A character outside the basic plane (a surrogate pair) stays; a lone half does not.
        Assert.Equal("a\U0001F600b", "a\U0001F600\u0001b\uD83D".RemoveInvalidXmlChars());
        // 150 seconds are 2.5 minutes, expected here as 2; a null TimeSpan gives null.
        Assert.Equal(2, ((TimeSpan?)TimeSpan.FromSeconds(150)).GetTotalMinutes());
        Assert.Null(((TimeSpan?)null).GetTotalMinutes());

        var js = new JavaScriptSerializer();
        // JavaScript Date months count from 0, so March is written as 2.
        Assert.Equal("new Date(2024,2,15,10,5,7,0)", js.SerializeDate(new DateTime(2024, 3, 15, 10, 5, 7)));
        Assert.Equal("null", js.SerializeDate((DateTime?)null));
    }

    [Fact]
    public void DateTimeExt_WeeksAndSqlMinimum()
    {
        // 10 March 2024 was a Sunday.
        var sunday = new DateTime(2024, 3, 10, 14, 30, 0);
        // de-DE weeks start on Monday, giving 4 March; en-US weeks start on Sunday, giving the
        // same day; both drop the time of day.
        Assert.Equal(new DateTime(2024, 3, 4), sunday.StartOfWeek(new CultureInfo("de-DE")));
        Assert.Equal(new DateTime(2024, 3, 10), sunday.StartOfWeek(new CultureInfo("en-US")));
        // The week rule is fixed (first four-day week from Monday), whatever the culture's own rule.
        Assert.Equal(53, new DateTime(2021, 1, 3).GetWeekNumber(new CultureInfo("en-US")));
        Assert.Equal(1, new DateTime(2021, 1, 4).GetWeekNumber(new CultureInfo("en-US")));

        DateTime parsed;
        Assert.True(DateTimeExt.TryParseMinSql("2024-03-10", out parsed));
        // 1700 lies before 1 January 1753, the lowest value of SQL Server's datetime type, so it
        // is rejected like unparseable text.
        Assert.False(DateTimeExt.TryParseMinSql("1700-01-01", out parsed));
        Assert.False(DateTimeExt.TryParseMinSql("not a date", out parsed));
        // The nullable overload gives an empty string for null instead of formatting.
        Assert.Equal("", ((DateTime?)null).ToString("yyyy"));
        Assert.Equal("2024", ((DateTime?)sunday).ToString("yyyy"));
    }

    [Fact]
    public void DataRowValuesAndPasswordPolicyText()
    {
        var table = new DataTable();
        table.Columns.Add("Name", typeof(string));
        table.Columns.Add("Count", typeof(int));
        table.Rows.Add(DBNull.Value, 42);
        // A DBNull field reads as "", other values by their string form.
        Assert.Equal("", table.Rows[0].ToEmptyStringIfDbNull("Name"));
        Assert.Equal("42", table.Rows[0].ToEmptyStringIfDbNull("Count"));

        // The policy's values come out comma-separated in constructor order, the bool as "True".
        Assert.Equal("8,20,1,1,0,True", new PasswordPolicy(8, 20, 1, 1, 0, true).ToString());
    }

    [Fact]
    public void GridViewExtension_FindsColumnsAndCellsByAccessibleHeader()
    {
        var grid = new GridView();
        grid.Columns.Add(new BoundField { AccessibleHeaderText = "Name" });
        grid.Columns.Add(new BoundField { AccessibleHeaderText = "Hours" });
        // Two columns share the header "Hours", so looking it up must fail just as a missing
        // header does.
        grid.Columns.Add(new BoundField { AccessibleHeaderText = "Hours" });
        Assert.Same(grid.Columns[0], grid.Columns.GetByAccessibleHeader("Name"));
        Assert.Contains("Hours column not found or duplicate", Assert.Throws<InvalidOperationException>(() => grid.Columns.GetByAccessibleHeader("Hours")).Message);
        Assert.Throws<InvalidOperationException>(() => grid.Columns.GetByAccessibleHeader("Missing"));

        var row = new TableRow();
        row.Cells.Add(new TableCell());
        // The plain TableCell has no column behind it and is passed over; the DataControlFieldCell
        // bound to the Name column is the one found.
        row.Cells.Add(new DataControlFieldCell(grid.Columns[0]));
        Assert.Same(row.Cells[1], row.Cells.GetByAccessibleHeader("Name"));
        // Cells give null for a missing header, where columns throw.
        Assert.Null(row.Cells.GetByAccessibleHeader("Missing"));
    }

    [Fact]
    public void ApplicationExtension_UrlsAndPostRedirection()
    {
        var context = new HttpContext(new SimpleWorkerRequest("/app", Path.GetTempPath(), "page.aspx", "x=1", new StringWriter()));
        Assert.Equal("http://127.0.0.1/app/", context.GetApplicationUrl());
        Assert.Equal("http://127.0.0.1/app/", new HttpContextWrapper(context).GetApplicationUrl());
        // A null context gives an empty string rather than an exception.
        Assert.Equal("", ((HttpContext)null).GetApplicationUrl());
        // The site root, and a path whose text also occurs after the scheme's slashes.
        foreach (var path in new[] { "", "1" })
        {
            var root = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), path, "", new StringWriter()));
            Assert.Equal("http://127.0.0.1/", root.GetApplicationUrl());
            Assert.Equal("http://127.0.0.1/", new HttpContextWrapper(root).GetApplicationUrl());
        }

        var page = new StringWriter();
        // The query holds an & and the value an apostrophe and a <, so the checks below show both
        // are HTML-encoded inside single-quoted attributes.
        new HttpResponse(page).RedirectWithPost("https://target/post?a=1&b=2", new Dictionary<string, string> { { "note", "it's <b>" } });
        var html = page.ToString();
        Assert.Contains("action='https://target/post?a=1&amp;b=2'", html);
        Assert.Contains("name='note' value='it&#39;s &lt;b>'", html);

        // The marker field the page posts back makes the redirected request recognised; a GET is not.
        var calls = 0;
        // Takes the name of the hidden field whose value is 1, the marker the page posts back.
        var marker = System.Text.RegularExpressions.Regex.Match(html, "name='([^']+)' value='1'").Groups[1].Value;
        // Only this request, a POST carrying the marker, runs the callback; the POST without it
        // and the GET of context do not, so calls ends at 1.
        new HttpContext(new PostRequest(HttpUtility.UrlEncode(marker) + "=1&note=x")).Request.ResetDataAfterPostRedirection(r => calls++);
        new HttpContext(new PostRequest("note=x")).Request.ResetDataAfterPostRedirection(r => calls++);
        context.Request.ResetDataAfterPostRedirection(r => calls++);
        Assert.Equal(1, calls);
    }

    [Fact]
    public void WebJob_RunsAfterEveryAtOnceAndAtEveryOnSchedule()
    {
        var now = DateTime.Now;
        // Close to midnight the test waits into the next day, so the times two seconds ahead set
        // below fall on the same date as now.
        if (now.TimeOfDay > new TimeSpan(23, 59, 50))
        {
            Thread.Sleep(TimeSpan.FromSeconds(11));
            now = DateTime.Now;
        }
        var first = new ManualResetEventSlim();
        var duplicate = new ManualResetEventSlim();
        var today = new ManualResetEventSlim();
        var daily = new ManualResetEventSlim();
        var monthly = new ManualResetEventSlim();
        // Two seconds from now, so the weekday and daily jobs come due soon after Start.
        var at = now.TimeOfDay + TimeSpan.FromSeconds(2);

        var job = new WebJob();
        // AfterEvery runs its action at once rather than after the hour; the second job named
        // "every" is ignored, which is why duplicate must stay unset.
        job.AfterEvery(TimeSpan.FromHours(1), "every", () => first.Set());
        job.AfterEvery(TimeSpan.FromHours(1), "every", () => duplicate.Set());
        // The weekday member named like today must be today, counted from Sunday.
        job.AtEvery((WebJobRepeatInterval)Enum.Parse(typeof(WebJobRepeatInterval), now.DayOfWeek.ToString()), at, "weekday", () => today.Set());
        job.AtEvery(WebJobRepeatInterval.Day, at, "daily", () => daily.Set());
        // One day counted from 1 stands for the 1st at 00:00; only this job's timer is examined
        // further down.
        job.AtEvery(WebJobRepeatInterval.Month, TimeSpan.FromDays(1), "monthly", () => monthly.Set());
        // A monthly job due today runs once at its date, next to a job that ticks often. Its day
        // part counts from 1, and the last day of a month can't be a monthly date.
        var monthlyTodayRuns = 0;
        var isLastDayOfMonth = now.Day == DateTime.DaysInMonth(now.Year, now.Month);
        if (!isLastDayOfMonth)
        {
            job.AfterEvery(TimeSpan.FromMilliseconds(300), "ticking", () => { });
            // Today's day number plus the time two seconds ahead; Interlocked is used as the count
            // rises on a timer thread and is read on this one.
            job.AtEvery(WebJobRepeatInterval.Month, TimeSpan.FromDays(now.Day) + at, "monthly today", () => Interlocked.Increment(ref monthlyTodayRuns));
        }
        // A time of day must stay below 24 hours, so a full day is rejected.
        Assert.Throws<ArgumentException>(() => job.AtEvery(WebJobRepeatInterval.Day, TimeSpan.FromHours(24), "late", () => { }));
        job.Start();

        // The waits cover the two seconds until at, with slack; once the weekday job has fired,
        // the daily one is due too.
        Assert.True(first.Wait(TimeSpan.FromSeconds(3)));
        Assert.True(today.Wait(TimeSpan.FromSeconds(5)));
        Assert.True(daily.Wait(TimeSpan.FromSeconds(2)));
        Assert.False(duplicate.IsSet);
        Thread.Sleep(TimeSpan.FromSeconds(1.5));
        // After 1.5 s more, the monthly job due today must have run exactly once in spite of the
        // 300 ms ticks beside it.
        Assert.Equal(isLastDayOfMonth ? 0 : 1, monthlyTodayRuns);

        // Months differ in length, so the monthly timer has no fixed period; each tick sets it for
        // the next month's date (the 1st at 00:00 here).
        var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        // Reads WebJob's private timers dictionary, keyed by job name, to reach the monthly job's
        // timer.
        var timer = ((Dictionary<string, Timer>)typeof(WebJob).GetField("timers", flags).GetValue(job))["monthly"];
        // period_ms, due_time_ms and callback are private fields of the runtime's Timer class.
        Func<string, long> timerField = name => (long)typeof(Timer).GetField(name, flags).GetValue(timer);
        // -1 means the timer fires once and does not repeat.
        Assert.Equal(-1, timerField("period_ms"));
        // Stops the timer so only the direct callback call below runs the job.
        timer.Change(Timeout.Infinite, Timeout.Infinite);
        ((TimerCallback)typeof(Timer).GetField("callback", flags).GetValue(timer))(timer);
        Assert.True(monthly.Wait(TimeSpan.FromSeconds(2)));
        // Time left until the 1st of next month at 00:00, taken after the callback re-armed the
        // timer; the range allows 5 s between the two. On 10 March at noon it would be about 20.5
        // days.
        var due = (long)(new DateTime(now.Year, now.Month, 1).AddMonths(1) - DateTime.Now).TotalMilliseconds;
        Assert.InRange(timerField("due_time_ms"), due, due + 5000);
    }

    [Fact]
    public void StoredProceduresWithoutServer_FailFastAndLeaveNoRows()
    {
        var started = DateTime.UtcNow;
        // Both kinds fail with the SqlException of the connect attempt.
        Assert.Throws<SqlException>(() => new ProbeNonQuery(LogCapture.Unreachable).Execute());
        var dataset = new ProbeDataset(LogCapture.Unreachable);
        Assert.Throws<SqlException>(() => dataset.Execute());
        // With the one-second connect timeout both attempts end well inside 10 seconds.
        Assert.True(DateTime.UtcNow - started < TimeSpan.FromSeconds(10));
        // After the failed Execute the dataset reports no rows and an empty sequence rather than
        // throwing.
        Assert.False(dataset.HasRows());
        Assert.Empty(dataset.GetDataRows());

        // This resource lookup is expected to give an empty string here.
        Assert.Equal("", CustomResource.Get("Strings", "Title", CultureInfo.InvariantCulture, "arg"));
    }

    [Fact]
    public void ExecuteDataset_RowsOnlyFromExistingNonEmptyTables()
    {
        var set = new DataSet();
        // Table 0 has two rows, table 1 exists with none, and there is no table 2.
        set.Tables.Add().Columns.Add("Id", typeof(int));
        set.Tables[0].Rows.Add(1);
        set.Tables[0].Rows.Add(2);
        set.Tables.Add();
        var dataset = new ProbeDataset(LogCapture.Unreachable);
        dataset.Use(set);

        Assert.True(dataset.HasRows());
        Assert.Equal(new[] { 1, 2 }, dataset.GetDataRows().Select(r => r.Field<int>("Id")));
        // An empty table and an index past the last table both give false and no rows, without an
        // exception.
        Assert.False(dataset.HasRows(1));
        Assert.Empty(dataset.GetDataRows(1));
        Assert.False(dataset.HasRows(2));
        Assert.Empty(dataset.GetDataRows(2));
    }
}
