/*
 * Writes lines of text to a file and removes an existing file. Both methods report success as a
 * bool and log through LogUtils instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GenericFramework;

namespace CustomReportDownloaderTool.BLL {
    public static class FileHelper {
        /// <summary>
        /// Appends to any existing file unless append is false; callers wanting a fresh file must
        /// delete it first or pass false. Returns false and logs instead of throwing.
        /// </summary>
        public static bool TrySaveFileToDisk(List<string> rows, string filePath, bool append = true) {
            try {
                // Passing false turns off the byte order mark, so the file starts directly with
                // the first row's text.
                var encodingWithNoBom = new System.Text.UTF8Encoding(false);
                LogUtils.Log("", "SaveFileToDisk started at: " + filePath);
                // StreamWriter creates the file if it is missing. The using block flushes and
                // closes it before the end log, so a write or close error is caught inside the try
                // and yields false.
                using (StreamWriter file = new StreamWriter(filePath, append, encodingWithNoBom)) {
                    // Each row becomes one line followed by a newline. An empty list still creates
                    // or opens the file and writes nothing.
                    foreach (var row in rows) {
                        file.WriteLine(row);
                    }
                }

                LogUtils.Log("", "SaveFileToDisk ended");
            } catch (Exception ex) {
                LogUtils.Log("", string.Format("SaveFileToDisk failed, exception: {0}", ex), LogUtils.LogLevel.Error);
                return false;
            }
            return true;
        }

        public static bool TryDeleteAlreadyExistingFile(string filePath) {
            // A missing file counts as success. Only a failing delete returns false, and the
            // exception itself is not logged, only the path.
            if (File.Exists(filePath)) {
                try {
                    File.Delete(filePath);
                } catch {
                    LogUtils.Log("", "Failed to delete report file: " + filePath, LogUtils.LogLevel.Error);
                    return false;
                }
                LogUtils.Log("", "Already existing file has been deleted, path:" + filePath);
            }
            return true;
        }
    }
}
