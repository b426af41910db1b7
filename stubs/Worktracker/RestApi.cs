// Stand-in for the worktracker server: its REST report endpoints GetBSONReport and
// GetBSONFavoriteReport, answering a DataCollectorReport in BSON (gzip when asked). Not part of
// the product.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;

namespace Worktracker
{
    public static class RestApi
    {
        private const string HiddenSheetName = "_HiddenAdditionalResultTable_1";

        /// <summary>
        /// The body is the JSON of the tool's CustomReportParameter or FavoriteReportParameter
        /// (JavaScriptSerializer: dates as "\/Date(ms)\/", read here as UTC).
        /// </summary>
        public static HttpStatusCode Answer(Company company, string endpoint, string json, out byte[] body)
        {
            var parameter = JObject.Parse(json);
            if ((Guid)parameter["CompanyAuthCode"] != company.AuthCode)
            {
                body = Encoding.UTF8.GetBytes("AuthCodeNotValid");
                return HttpStatusCode.Forbidden;
            }

            int definitionId;
            DateTime utcStartDate;
            DateTime utcEndDate;
            List<int> userIds;
            if (endpoint == "GetBSONFavoriteReport")
            {
                var favorite = company.FavoriteReports.FirstOrDefault(item => item.Id == (int)parameter["FavoriteReportId"] && item.IsCustom);
                if (favorite == null)
                {
                    body = Encoding.UTF8.GetBytes("No custom favorite report with id " + parameter["FavoriteReportId"]);
                    return HttpStatusCode.NotFound;
                }
                definitionId = favorite.DefinitionId;
                utcStartDate = favorite.UtcStartDate;
                utcEndDate = favorite.UtcEndDate;
                userIds = favorite.UserIds;
            }
            else
            {
                definitionId = (int)parameter["DefinitionId"];
                utcStartDate = (DateTime)parameter["UtcStartDate"];
                utcEndDate = (DateTime)parameter["UtcEndDate"];
                userIds = parameter["UserIds"].ToObject<List<int>>();
            }

            var definition = company.Definitions.FirstOrDefault(item => item.Id == definitionId);
            if (definition == null)
            {
                body = Encoding.UTF8.GetBytes("No report definition with id " + definitionId);
                return HttpStatusCode.NotFound;
            }
            if (userIds == null || !userIds.Any())
            {
                userIds = company.AllWorkers().Select(worker => worker.UserId).ToList();
            }

            var records = company.WorkRecords
                .Where(record => userIds.Contains(record.UserId) && record.UtcStart >= utcStartDate && record.UtcStart <= utcEndDate)
                .OrderBy(record => record.UserId).ThenBy(record => record.UtcStart)
                .ToList();
            var names = company.AllWorkers().ToDictionary(worker => worker.UserId, worker => worker.Name);

            var tables = definition.Sheets
                .Select(sheet => sheet == "Totals" ? TotalsTable(records, names) : RecordsTable(records, names))
                .ToList();
            if (!string.IsNullOrEmpty(definition.HiddenSheetExtension))
            {
                tables.Add(Table(HiddenSheetName, new[] { "Line", "System.String" },
                    new object[] { definition.HiddenSheetExtension },
                    new object[] { "Report data: #CustomReportDownloaderToolSourceFilePath#" },
                    new object[] { $"Period (UTC): {utcStartDate:yyyy-MM-dd HH:mm:ss} - {utcEndDate:yyyy-MM-dd HH:mm:ss}" },
                    new object[] { "Users: " + string.Join(",", userIds) },
                    new object[] { "Records: " + records.Count }));
            }

            body = ToBson(new { ResultSet = new { Tables = tables } });
            if (parameter.Value<bool?>("IsCompressionRequired") == true)
            {
                body = Gzip(body);
            }
            return HttpStatusCode.OK;
        }

        /// <summary>
        /// Worked goes as milliseconds in a double, as the server sends durations.
        /// </summary>
        private static object RecordsTable(List<WorkRecord> records, Dictionary<int, string> names)
        {
            return Table(sheet: "Records",
                columns: new[] { "UserId", "System.Int32", "Name", "System.String", "Start", "System.DateTime", "Worked", "System.TimeSpan", "Project", "System.String" },
                rows: records.Select(record => new object[] { record.UserId, names[record.UserId], record.UtcStart, record.Worked.TotalMilliseconds, record.Project }).ToArray());
        }

        private static object TotalsTable(List<WorkRecord> records, Dictionary<int, string> names)
        {
            return Table(sheet: "Totals",
                columns: new[] { "UserId", "System.Int32", "Name", "System.String", "FirstStart", "System.DateTime", "Worked", "System.TimeSpan", "Records", "System.Int32" },
                rows: records.GroupBy(record => record.UserId).Select(user => new object[]
                {
                    user.Key, names[user.Key], user.Min(record => record.UtcStart), user.Sum(record => record.Worked.TotalMilliseconds), user.Count()
                }).ToArray());
        }

        /// <summary>
        /// columns holds name and .NET type name pairs.
        /// </summary>
        private static object Table(string sheet, string[] columns, params object[][] rows)
        {
            return new
            {
                TableName = sheet,
                Columns = Enumerable.Range(0, columns.Length / 2).Select(i => new { ColumnName = columns[2 * i], DataType = columns[2 * i + 1] }).ToArray(),
                Rows = rows.Select(cells => new { Cells = cells }).ToArray()
            };
        }

        private static byte[] ToBson(object value)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new BsonDataWriter(stream))
                {
                    new JsonSerializer().Serialize(writer, value);
                }
                return stream.ToArray();
            }
        }

        private static byte[] Gzip(byte[] bytes)
        {
            using (var stream = new MemoryStream())
            {
                using (var gzip = new GZipStream(stream, CompressionMode.Compress))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return stream.ToArray();
            }
        }
    }
}
