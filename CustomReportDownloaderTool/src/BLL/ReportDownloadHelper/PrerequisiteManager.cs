/*
 * Finds the name of the configured report, which callers use as the start of the output file name.
 * GetReportFileNameStart chooses the favorite report lookup or the report definition lookup based
 * on IsFavouriteReport. Each lookup fetches the full list through TabDataProvider and searches it
 * by id. A failed fetch or a missing id is logged and mapped to a distinct enum value, with
 * fileNameStart left as an empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenericFramework;
using CustomReportDownloaderTool.DomainModel;

namespace CustomReportDownloaderTool.BLL.ReportDownloadHelper
{
    public class PrerequisiteManager
    {
        /// <summary>
        /// OK is returned only when a name was found. Each other value names the lookup that
        /// failed.
        /// </summary>
        public enum GetReportFileNameStartRet
        {
            OK,
            GetFavoriteReportNameFailed,
            GetDefinitionNameFailed
        }

        public static GetReportFileNameStartRet GetReportFileNameStart(Guid authCode,
            string apiUrl, Job config, out string fileNameStart)
        {
            if (config.IsFavouriteReport)
            {
                if (!TryGetFavoriteReportName(authCode, apiUrl, config.FavoriteReportId, out fileNameStart))
                {
                    return GetReportFileNameStartRet.GetFavoriteReportNameFailed;
                }
            }
            else
            {
                if (!TryGetDefinitionName(authCode, apiUrl, config.ReportDefinitionId, out fileNameStart))
                {
                    return GetReportFileNameStartRet.GetDefinitionNameFailed;
                }
            }
            return GetReportFileNameStartRet.OK;
        }

        private static bool TryGetDefinitionName(Guid authCode, string apiUrl, int definitionId, out string definitionName)
        {
            definitionName = "";
            List<DataCollectorDefinition> dataCollectorDefinitions;
            var result = TabDataProvider.GetCompanyDataCollectorReportDefinitions(authCode, apiUrl, out dataCollectorDefinitions);
            if (result != TabDataProvider.GetCompanyDataCollectorReportDefinitionRet.OK)
            {
                LogUtils.Log("", $"TryGetDefinitionName failed, result: {result}, id: {definitionId} ", LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
            // When ids repeat, the first matching definition wins.
            var definition = dataCollectorDefinitions.FirstOrDefault(item => item.Id == definitionId);
            if (definition == null)
            {
                LogUtils.Log("", "TryGetDefinitionName result OK but could not get definition with id: " + definitionId, LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
            definitionName = definition.Name;
            return true;
        }

        private static bool TryGetFavoriteReportName(Guid authCode, string apiUrl, int favoriteReportId, out string favoriteReportName)
        {
            favoriteReportName = "";
            List<FavoriteReport> favoriteReports;
            var result = TabDataProvider.GetSavedFavoriteReportsForRegistratorUser(authCode, apiUrl, out favoriteReports);
            if (result != TabDataProvider.GetSavedFavoriteReportsForRegistratorUserRet.OK)
            {
                LogUtils.Log("", $"TryGetFavoriteReportName failed, result: {result}, id: {favoriteReportId}", LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
            // A favorite report matches only if its id matches and it is marked IsCustom. An entry
            // with the right id but IsCustom false counts as not found.
            var favoriteReport = favoriteReports.FirstOrDefault(item => item.Id == favoriteReportId && item.IsCustom);
            if (favoriteReport == null)
            {
                LogUtils.Log("", "TryGetFavoriteReportName result OK but failed to get favorite report with id: " + favoriteReportId, LogUtils.LogLevel.Error, LogUtils.LogTarget.FileOnly);
                return false;
            }
            favoriteReportName = favoriteReport.ReportName;
            return true;
        }
    }
}
