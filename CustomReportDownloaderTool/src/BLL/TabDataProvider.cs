/*
 * Calls the remote CalvaTro.API service to fetch a company's data collector report definitions and
 * its saved favorite reports, copying the service types into DomainModel objects. Each method
 * creates the proxy, points it at the given URL, makes one call and disposes the proxy. A non-OK
 * service result is logged and returned as the local enum value with the same number, and any
 * exception becomes UnknownError. The out list is filled only when the result is OK and stays null
 * otherwise. Wherever an auth code is logged, it goes through MaskAuthCode.
 */
using CustomReportDownloaderTool.DomainModel;
using GenericFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CustomReportDownloaderTool.BLL {
    public class TabDataProvider {
        /// <summary>
        /// Results are produced by casting the service's result enum by numeric value, so the order
        /// of these members has to stay aligned with the service's values.
        /// </summary>
        public enum GetCompanyDataCollectorReportDefinitionRet {
            OK,
            AuthCodeNotValid,
            UnknownError
        }

        /// <summary>
        /// Same numeric-cast rule as the enum above, against the service's favorite-report result
        /// enum.
        /// </summary>
        public enum GetSavedFavoriteReportsForRegistratorUserRet {
            OK,
            AuthCodeNotValid,
            UnknownError
        }

        /// <summary>
        /// Keeps only the last four characters of the GUID's default 36-character text; for
        /// example, a code ending in 1a2b is logged as ****1a2b.
        /// </summary>
        private static string MaskAuthCode(Guid authCode) {
            var text = authCode.ToString();
            return "****" + text.Substring(text.Length - 4);
        }

        public static GetCompanyDataCollectorReportDefinitionRet GetCompanyDataCollectorReportDefinitions(Guid authCode, string apiUrl, out List<DataCollectorDefinition> definitions) {
            definitions = null;
            try {
                LogUtils.Log("", "GetCompanyDataCollectorReportDefinitions started for CompanyAuthCode: " + MaskAuthCode(authCode));
                using (var api = new CalvaTro.API()) {
                    api.Url = apiUrl;
                    CalvaTro.DataCollectorDefinition[] outputDefinitions;
                    var apiRet = api.GetCompanyDataCollectorReportDefinitions(authCode, out outputDefinitions);
                    if (apiRet != CalvaTro.GetCompanyDataCollectorReportDefinitionsRet.OK) {
                        LogUtils.Log("", string.Format("GetCompanyDataCollectorReportDefinitions failed : Ret: {0}, AuthCode: {1}", apiRet, MaskAuthCode(authCode)), LogUtils.LogLevel.Error);
                        // The cast keeps the service's numeric value, relying on the order noted
                        // on the enum.
                        return (GetCompanyDataCollectorReportDefinitionRet)apiRet;
                    }
                    // Only Id, Name and Description are copied from each service definition. The
                    // list is assigned only after mapping finishes, so a mapping error leaves
                    // definitions null.
                    definitions = outputDefinitions
                        .Select(apiDefinition => {
                            return new DataCollectorDefinition() {
                                Id = apiDefinition.Id,
                                Name = apiDefinition.Name,
                                Description = apiDefinition.Description
                            };
                        }).ToList();
                }
                LogUtils.Log("", "GetCompanyDataCollectorReportDefinitions ended");
            } catch (Exception ex) {
                LogUtils.Log("", string.Format("GetCompanyDataCollectorReportDefinitions crashed,  exception:  {0}, StackTrace: {1}", ex, ex.StackTrace), LogUtils.LogLevel.Error);
                return GetCompanyDataCollectorReportDefinitionRet.UnknownError;
            }

            return GetCompanyDataCollectorReportDefinitionRet.OK;
        }

        public static GetSavedFavoriteReportsForRegistratorUserRet GetSavedFavoriteReportsForRegistratorUser(Guid authCode, string apiUrl, out List<FavoriteReport> favoriteReports) {
            favoriteReports = null;
            try {
                LogUtils.Log("", "GetSavedFavoriteReportsForRegistratorUser started for CompanyAuthCode: " + MaskAuthCode(authCode));
                using (var api = new CalvaTro.API()) {
                    api.Url = apiUrl;
                    CalvaTro.FavoriteReport[] outputFavoriteReports;
                    var apiRet = api.GetSavedFavoriteReportsForRegistratorUser(authCode, true, out outputFavoriteReports);
                    if (apiRet != CalvaTro.GetSavedFavoriteReportsForRegistratorUserRet.OK) {
                        LogUtils.Log("", string.Format("GetSavedFavoriteReportsForRegistratorUserRet failed : Ret: {0}, AuthCode: {1}", apiRet, MaskAuthCode(authCode)), LogUtils.LogLevel.Error);
                        // Same numeric-cast rule as for the definitions call.
                        return (GetSavedFavoriteReportsForRegistratorUserRet)apiRet;
                    }
                    favoriteReports = outputFavoriteReports
                        .Select(apiFavoriteReport => {
                            // The constructor arguments are Id, UserId, Name and IsCustom, in that
                            // order.
                            return new FavoriteReport(
                                apiFavoriteReport.Id,
                                apiFavoriteReport.UserId,
                                apiFavoriteReport.Name,
                                apiFavoriteReport.IsCustom);
                        }).ToList();
                }
                LogUtils.Log("", "GetSavedFavoriteReportsForRegistratorUserRet ended");
            } catch (Exception ex) {
                LogUtils.Log("", string.Format("GetSavedFavoriteReportsForRegistratorUserRet crashed,  exception:  {0}, StackTrace: {1}", ex, ex.StackTrace), LogUtils.LogLevel.Error);
                return GetSavedFavoriteReportsForRegistratorUserRet.UnknownError;
            }

            return GetSavedFavoriteReportsForRegistratorUserRet.OK;
        }
    }
}
