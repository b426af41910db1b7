/*
 * Returns the string stored under key in the Resources.{resxName} resources of the
 * App_GlobalResources assembly for the given culture. When args are given, their values fill its
 * placeholders. A missing or blank string is logged to file and database, and it and any exception
 * both yield an empty string.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;


namespace GenericFramework
{
    public static class CustomResource
    {
        public static string Get(string resxName, string key, CultureInfo cultureInfo, params object[] args)
        {
            try
            {
                ResourceManager resourceManager = new ResourceManager("Resources." + resxName, Assembly.Load("App_GlobalResources"));
                string result = resourceManager.GetString(key, cultureInfo);
                if (System.String.IsNullOrWhiteSpace(result))
                {
                    LogUtils.Log("Missing resource node", String.Format("Resx:{0} | NodeId:{1} | StackTrace:{2}", resxName, key, System.Environment.StackTrace), LogUtils.LogLevel.Error,
                        LogUtils.LogTarget.File | LogUtils.LogTarget.Database);
                    return "";
                }
                if (args != null && args.Length>0)
                {
                    result = String.Format(result, args);
                }
                return result;
            }
            catch
            {
                // This includes a format string that uses more placeholders than args; nothing is
                // logged here.
                return "";
            }
        }
    }
}
