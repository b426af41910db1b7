using System;
using System.Collections.Generic;
using System.Linq;
using CustomReportDownloaderTool.DomainModel;
using CustomReportDownloaderTool.CalvaTro;
using GenericFramework;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    /// <summary>
    /// Writes extra sheets whose table names contain the hidden prefix as separate files next to
    /// the main CSV.
    /// </summary>
    public static class AdditionalSheetContentHelper
    {
        /// <summary>
        /// default length of a csv created from the report content
        /// </summary>
        private const int _rowDefaultAmount = 10;
        /// <summary>
        /// prefixo f table names of JC report to save excel file contents alongside csv file
        /// </summary>
        private const string _hiddenResultTablePrefix = "_HiddenAdditionalResultTable_";


        /// <summary>
        /// this method finds additional sheets included in the JC report and saves to disk, unlike the main sheet, which is saved as a csv. 
        /// Additional sheets are excel files and their names start with _HiddenAdditionalResultTable_
        /// </summary>
        /// <param name="report"></param>
        /// <param name="csvFileFullPath"></param>
        public static void SaveAdditionalSheetContentToDisk(DataCollectorReport report, string csvFileFullPath)
        {
            //find the hidden sheets
            var hiddenAdditionalSheetsContent = GetHiddenAdditionalSheetContentDataToStoreOnDisk(report, csvFileFullPath);

            // A null list means one hidden table was malformed; then no extra file is written at
            // all for this report.
            if (hiddenAdditionalSheetsContent != null && hiddenAdditionalSheetsContent.Any())
            {
                for (int i = 0; i < hiddenAdditionalSheetsContent.Count; i++)
                {
                    // Files are numbered by list order, e.g. three sheets for report.csv give
                    // report_1, report_2 and report_3 with their own extensions.
                    var sheet = hiddenAdditionalSheetsContent[i];
                    //if there is only one such file, do not append number suffixes to the file names, if there are more than one hidden additional sheet, 
                    //these files are appended number suffixes
                    var filePath = (hiddenAdditionalSheetsContent.Count == 1 ? sheet.FilePathWithoutExtension : $"{sheet.FilePathWithoutExtension}_{(i + 1)}") + sheet.Extension;
                    // Save failures here are ignored and do not stop the main download. Each batch
                    // and run writes the file afresh, so it holds one copy of the sheet.
                    FileHelper.TrySaveFileToDisk(sheet.Rows, filePath, false);
                }
            }
        }

        /// <summary>
        /// this method should get additional content of a json bson response which may have additional sheets besides the 
        /// main one, namely hidden sheets which were meant to be stored alongside the csv file.
        /// 
        /// table names that starts with _HiddenAdditionalResultTable_ represent such hidden sheets
        /// 
        /// </summary>
        /// <param name="report"></param>
        /// <param name="csvFilePath"></param>
        /// <returns></returns>
        private static List<AdditionalSheetContentData> GetHiddenAdditionalSheetContentDataToStoreOnDisk(DataCollectorReport report, string csvFilePath)
        {
            LogUtils.Log("", "GetHiddenAdditionalSheetContentToStoreOnDisk, csvFilePath:" + csvFilePath);

            var additionalSheetContentListToStoreInDisk = new List<AdditionalSheetContentData>();

            // One bad hidden table aborts collection of all hidden tables in the report, valid
            // ones included.
            foreach (DataTable table in report.ResultSet.Tables)
            {
                try
                {
                    var tableName = table.TableName;
                    if (!tableName.Contains(_hiddenResultTablePrefix))
                    {
                        continue;
                    }

                    var startIndex = tableName.IndexOf(_hiddenResultTablePrefix);
                    // The text after the prefix must be an integer, e.g.
                    // "_HiddenAdditionalResultTable_2" gives 2; the number only validates the name
                    // and does not order the output files.
                    string tableNumberString = tableName.Substring(startIndex + _hiddenResultTablePrefix.Length).Trim();

                    int tableNumber;
                    if (!int.TryParse(tableNumberString, out tableNumber))
                    {
                        LogUtils.Log("", $"GetHiddenAdditionalSheetContentDataToStoreOnDisk error, non-int tablenumber: {tableNumberString}", LogUtils.LogLevel.ERROR);
                        return null;
                    }

                    var columnTypes = table.Columns.Select(t => Type.GetType(t.DataType)).ToArray();
                    // The first cell of the first row holds the target file extension; an empty
                    // table throws here and is caught below.
                    var extension = table.Rows[0].Cells[0].ToString();
 
                    if(!extension.StartsWith("."))//people do not normally include the . in the extension
		        { 
			        extension = "." + extension; 
		        }

                    // Guards against extensions that would form an invalid name or reach into
                    // another directory.
                    if (extension.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                    {
                        LogUtils.Log("", $"GetHiddenAdditionalSheetContentDataToStoreOnDisk error, invalid extension: {extension}", LogUtils.LogLevel.ERROR);
                        return null;
                    }

                    // DirectoryInfo is used on a file path only to get its parent directory and
                    // extension.
                    var csvPathInfo = new System.IO.DirectoryInfo(csvFilePath);
                    var mainDirectory = csvPathInfo.Parent.FullName;
                    var fileName = System.IO.Path.GetFileNameWithoutExtension(csvFilePath);
                    var csvExtension = csvPathInfo.Extension;
                    var csvFileName = fileName + csvExtension;
                    var filePathWithoutExtension = System.IO.Path.Combine(mainDirectory, fileName);
                    var rows = new List<string>(_rowDefaultAmount);
                    ExcelHelper.AddRows(rows, table.Rows, columnTypes, skipDefaultFirstRow: true, csvSourceFilePath: csvFileName);

                    additionalSheetContentListToStoreInDisk.Add(new AdditionalSheetContentData(rows, filePathWithoutExtension, extension));
                    LogUtils.Log("", $"GetHiddenAdditionalSheetContentToStoreOnDisk new item added to the list, filePathWithoutExtension: {filePathWithoutExtension}, extension: {extension}");
                }
                catch (Exception e)
                {
                    LogUtils.Log("", "GetHiddenAdditionalSheetContentToStoreOnDisk failed, exception: " + e, LogUtils.LogLevel.ERROR);
                    return null;
                }
            }

            LogUtils.Log("", "GetHiddenAdditionalSheetContentToStoreOnDisk success");

            return additionalSheetContentListToStoreInDisk;
        }
    }
}
