/*
 * Turns a report table into semicolon-separated text lines for a CSV file, one string per row,
 * with an optional first line of column names. TryCreateCsvFromReport resolves each column's type
 * name with Type.GetType and passes the types to AddRows. AddRows formats each cell by its column
 * type and value. AddCsvCell then quotes and flattens each cell and puts a delimiter in front of
 * every cell except the first. Any exception is logged and turned into a false result, and the
 * list keeps whatever lines were added before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.CalvaTro;
using GenericFramework;
using Microsoft.VisualBasic.CompilerServices;
using System.Web;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public static class ExcelHelper
    {
        /// <summary>
        /// Starting capacity of each row builder; longer rows still grow past it.
        /// </summary>
        private const int _rowDefaultLength = 1000;
        private const char _csvDelimiter = ';';
        /// <summary>
        /// Marker text inside a cell value that AddRows replaces with the caller's source file
        /// path.
        /// </summary>
        private const string _sourceFileStringToReplace = "#CustomReportDownloaderToolSourceFilePath#";

        private static void AddHeader(List<string> appendingRows, DataColumn[] columns)
        {
            StringBuilder appendingRow = new StringBuilder(_rowDefaultLength);
            for (int i = 0; i < columns.Length; i++)
            {
                DataColumn column = columns[i];
                AddCsvCell(appendingRow, column.ColumnName, i == 0);
            }
            appendingRows.Add(appendingRow.ToString());
        }

        /// <summary>
        /// Rows are appended to the caller's list in order. columnTypes is indexed by cell
        /// position, so it needs an entry for every cell whose value is not null. A null cell
        /// becomes an empty field. When skipDefaultFirstRow is true, rows[0] is left out.
        /// </summary>
        public static void AddRows(List<string> appendingRows, DataRow[] rows, Type[] columnTypes, bool skipDefaultFirstRow = false, string csvSourceFilePath = null)
        {
            for (int j = 0; j < rows.Length; j++)
            {
                if (skipDefaultFirstRow && j == 0)
                {
                    continue;
                }
                DataRow row = rows[j];
                StringBuilder appendingRow = new StringBuilder(_rowDefaultLength);
                for (int k = 0; k < row.Cells.Length; k++)
                {
                    object cellValue = row.Cells[k];
                    string cellStringValue = string.Empty;
                    if (cellValue != null)
                    {
                        Type columnType = columnTypes[k];
                        // A double in a TimeSpan column is read as milliseconds. For example,
                        // 90061000 becomes 1 day 1 h 1 m 1 s and is written as "25:01:01.0000000",
                        // with days folded into hours. A type name that Type.GetType cannot
                        // resolve gives null, so that column falls through to ToString.
                        if (columnType == typeof(TimeSpan) && cellValue is double)
                        {
                            cellStringValue = Other.ToHourMinuteSecondsString(TimeSpan.FromMilliseconds((double)cellValue), true);
                        }
                        else if (columnType == typeof(DateTime) && cellValue is DateTime)
                        {
                            cellStringValue = ((DateTime)cellValue).ToString("yyyy.MM.dd HH:mm:ss.fffffff");
                        }
                        else
                        {
                            cellStringValue = cellValue.ToString();
                            // The marker is replaced only in this general branch, never in
                            // TimeSpan or DateTime cells. With no path given, the marker is
                            // written as it stands.
                            if (csvSourceFilePath != null && cellStringValue.Contains(_sourceFileStringToReplace))
                            {
                                cellStringValue = cellStringValue.Replace(_sourceFileStringToReplace, csvSourceFilePath);
                            }
                        }
                    }
                    AddCsvCell(appendingRow, cellStringValue, k == 0);
                }
                appendingRows.Add(appendingRow.ToString());
            }
        }

        private static void AddCsvCell(StringBuilder appendingRow, string cellContent, bool isFirstColumn = false)
        {
            if (cellContent == null)
            {
                cellContent = string.Empty;
            }
            string cellContentForExcel = cellContent;
            // A cell that holds a quote or a semicolon is wrapped in quotes, and each inner quote
            // is doubled. For example, a;b"c becomes "a;b""c".
            if (cellContent.IndexOfAny(new[] { '"', _csvDelimiter }) != -1)
            {
                cellContentForExcel = string.Format("\"{0}\"", cellContent.Replace("\"", "\"\""));
            }
            // Line breaks are turned into spaces after quoting, so each row stays on one physical
            // line. A lone \r is not replaced.
            cellContentForExcel = cellContentForExcel.Replace("\r\n", " ");
            cellContentForExcel = cellContentForExcel.Replace("\n", " ");
            if (isFirstColumn)
            {
                appendingRow.Append(cellContentForExcel);
                return;
            }
            appendingRow.Append(_csvDelimiter);
            appendingRow.Append(cellContentForExcel);
        }

        public static bool TryCreateCsvFromReport(DataTable table, out List<string> appendingRows, bool isHeaderAdded)
        {
            // The list is created before the try block, so the caller always gets a list, even on
            // failure.
            appendingRows = new List<string>(1000000);
            try
            {
                LogUtils.Log("", "CreateCsvFromReport started", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                // The header line of column names is written only when isHeaderAdded is false.
                if (!isHeaderAdded)
                {
                    AddHeader(appendingRows, table.Columns);
                }
                Type[] columnTypes = (from t in table.Columns
                                      select Type.GetType(t.DataType)).ToArray();

                AddRows(appendingRows, table.Rows, columnTypes);
                LogUtils.Log("", "CreateCsvFromReport ended", LogUtils.LogLevel.Normal, LogUtils.LogTarget.FileOnly);
                Other.LogMemory();
            }
            catch (Exception exception)
            {
                LogUtils.Log("", "CreateCsvFromReport failed, exception: " + exception, LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                Other.LogMemory();
                return false;
            }
            return true;
        }
    }
}
