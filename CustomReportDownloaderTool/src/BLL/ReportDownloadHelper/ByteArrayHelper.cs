/*
 * Turns the raw bytes of a downloaded report into a DataCollectorReport: GetDecompressedArray
 * expands a gzip payload and DeserializeReportArray reads BSON into the report model. The two are
 * independent, so a caller holding compressed bytes runs decompression first and passes its output
 * to deserialization. Both log progress and memory use around the work.
 */
using System;
using System.IO;
using System.IO.Compression;
using CustomReportDownloaderTool.CalvaTro;
using GenericFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public static class ByteArrayHelper
    {
        #region report bytearray helpers
        /// <summary>
        /// Reports failure through the return value instead of throwing: any exception from the
        /// BSON reader or serializer is logged and gives false, with the out value left null. The
        /// memory log in the finally block runs on both paths.
        /// </summary>
        public static bool DeserializeReportArray(byte[] reportArray, out DataCollectorReport dataCollectorReport)
        {
            LogUtils.Log("", "Starting to deserialize report bytearray");
            dataCollectorReport = null;
            try
            {
                DataCollectorReport report;
                using (var ms = new MemoryStream(reportArray))
                using (var reader = new BsonReader(ms))
                {
                    var serializer = new JsonSerializer();
                    report = serializer.Deserialize<DataCollectorReport>(reader);
                }
                LogUtils.Log("", "Report bytearray deserialization succeeded");
                dataCollectorReport = report;
            }
            catch (Exception e)
            {
                LogUtils.Log("", "Failed to deserialize report, exception: " + e);
                return false;
            }
            finally
            {
                Other.LogMemory();
            }

            return true;
        }
        #endregion
        #region gzip helpers

        public static byte[] GetDecompressedArray(byte[] gzip)
        {
            LogUtils.Log("", "Starting to decompress report");

            byte[] decompressedReport = null;

            // Unlike deserialization, this method catches nothing, so a payload that is not valid
            // gzip makes the stream throw to the caller.
            using (var stream = new GZipStream(new MemoryStream(gzip), CompressionMode.Decompress))
            {
                const int size = 4096;
                var buffer = new byte[size];
                using (var memory = new MemoryStream())
                {
                    int count = 0;
                    do
                    {
                        // Read may return fewer bytes than the buffer holds, and only a return of
                        // 0 marks the end, so each pass copies exactly count bytes.
                        count = stream.Read(buffer, 0, size);
                        if (count > 0)
                        {
                            memory.Write(buffer, 0, count);
                        }
                    }
                    while (count > 0);
                    decompressedReport = memory.ToArray();
                }
            }

            LogUtils.Log("", "Decompression succeeded, size: " + decompressedReport.Length);
            Other.LogMemory();

            return decompressedReport;
        }
        #endregion

    }
}
