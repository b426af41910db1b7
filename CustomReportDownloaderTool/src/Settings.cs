/*
 * Shared static values that any code can read or replace. Nothing here assigns defaults or guards
 * concurrent access.
 */
using System;

namespace CustomReportDownloaderTool
{
    /// <summary>
    /// Global application settings
    /// </summary>
    public static class Settings
    {
        public static Guid AuthCode { get; set; }
        public static string ApiAddress { get; set; }
        public static string RestApiAddress { get; set; }
        public static string ServiceName { get; set; }
    }
}
