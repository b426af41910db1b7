// Stand-in for the worktracker server: the one company it serves, read from its JSON data file
// at start. Not part of the product.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Worktracker
{
    public class Company
    {
        public Guid AuthCode { get; set; }
        public List<Definition> Definitions { get; set; }
        public List<Favorite> FavoriteReports { get; set; }
        public Group Root { get; set; }
        public List<WorkRecord> WorkRecords { get; set; }

        public static Company Load(string path)
        {
            return JsonConvert.DeserializeObject<Company>(File.ReadAllText(path));
        }

        public IEnumerable<Worker> AllWorkers()
        {
            return Root.AllGroups().SelectMany(group => group.Workers);
        }
    }

    /// <summary>
    /// Sheets are table names of the answer: "Records" (one row per work record) or "Totals" (one
    /// row per user). HiddenSheetExtension, when set, adds _HiddenAdditionalResultTable_1.
    /// </summary>
    public class Definition
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> Sheets { get; set; }
        public string HiddenSheetExtension { get; set; }
    }

    /// <summary>
    /// A saved favourite: its definition run over its own period and users (none: all workers).
    /// </summary>
    public class Favorite
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        public bool IsCustom { get; set; }
        public int DefinitionId { get; set; }
        public DateTime UtcStartDate { get; set; }
        public DateTime UtcEndDate { get; set; }
        public List<int> UserIds { get; set; }
    }

    public class Group
    {
        public int Id { get; set; }
        public string ExtId { get; set; }
        public List<Group> Groups { get; set; } = new List<Group>();
        public List<Worker> Workers { get; set; } = new List<Worker>();

        public IEnumerable<Group> AllGroups()
        {
            return new[] { this }.Concat(Groups.SelectMany(group => group.AllGroups()));
        }
    }

    public class Worker
    {
        public int Id { get; set; }
        public string ExtId { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Day is a date (yyyy-MM-dd) or a number of days from today, e.g. "-1" for yesterday; Start
    /// is the time of day. Both are UTC.
    /// </summary>
    public class WorkRecord
    {
        public int UserId { get; set; }
        public string Day { get; set; }
        public TimeSpan Start { get; set; }
        public TimeSpan Worked { get; set; }
        public string Project { get; set; }

        public DateTime UtcStart
        {
            get
            {
                int daysFromToday;
                var day = int.TryParse(Day, out daysFromToday)
                    ? DateTime.UtcNow.Date.AddDays(daysFromToday)
                    : DateTime.ParseExact(Day, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                return DateTime.SpecifyKind(day + Start, DateTimeKind.Utc);
            }
        }
    }
}
