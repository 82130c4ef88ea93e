using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        /// <summary>True when the ExceptionStackTraceStatus setting is 1: the error log then holds stack traces.</summary>
        public static readonly bool EXCEPTION_STACKTRACE_STATUS = ConfigurationManager.AppSettings["ExceptionStackTraceStatus"] == "1";
    }

    public static class ErrorLog
    {
        static readonly object sync = new object();

        /// <summary>Appends the error to the log file that the ErrorLogPath setting names.</summary>
        public static void WriteLog(string page, string method, bool stackTrace, Exception ex)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + page + " " + method + ": "
                + ex.GetType().Name + ": " + ex.Message + Environment.NewLine;
            if (stackTrace)
            {
                text += ex.StackTrace + Environment.NewLine;
            }
            lock (sync)
            {
                File.AppendAllText(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ErrorLogPath"]), text);
            }
        }
    }

    public static class ResourceManager
    {
        static Dictionary<string, string> names;

        /// <summary>
        /// The text for a key from the resource file that the ResourceFile setting names
        /// (lines of key=text), else the key itself.
        /// </summary>
        public static string GetCultureSpecificNames(string key)
        {
            if (names == null)
            {
                Dictionary<string, string> read = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(HostingEnvironment.MapPath(ConfigurationManager.AppSettings["ResourceFile"])))
                {
                    int split = line.IndexOf('=');
                    if (split > 0 && !line.StartsWith("#"))
                    {
                        read[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                    }
                }
                names = read;
            }
            string text;
            return key != null && names.TryGetValue(key, out text) ? text : key;
        }
    }

    public static class GeneralMethods
    {
        /// <summary>Sends a tablet to the TabletSiteURL setting; no redirect when that is empty.</summary>
        public static void RedirectToTabletSite()
        {
            string url = ConfigurationManager.AppSettings["TabletSiteURL"];
            if (!string.IsNullOrEmpty(url) && FT.Utility.IsTabletDevice())
            {
                HttpContext.Current.Response.Redirect(url);
            }
        }

        public static bool IsNull(object value)
        {
            return value == null || value.ToString().Length == 0;
        }
    }

    public static class Constants
    {
        /// <summary>The server's time now, as en-GB text.</summary>
        public static string getServerTime()
        {
            return DateTime.Now.ToString(CultureInfo.CreateSpecificCulture("en-GB"));
        }
    }

    /// <summary>Paths and request parts from the settings of the same names.</summary>
    public static class ApplicationPaths
    {
        public static string ReLoginPath
        {
            get { return ConfigurationManager.AppSettings["ReLoginPath"]; }
        }

        public static string XSLPath
        {
            get { return ConfigurationManager.AppSettings["XSLPath"]; }
        }

        public static string IncidentLog
        {
            get { return ConfigurationManager.AppSettings["IncidentLog"]; }
        }
    }

    public static class QueryExtender
    {
        /// <summary>Replaces each key of the table in the query with its value.</summary>
        public static string ReplaceHiddenValue(string query, Hashtable values)
        {
            foreach (DictionaryEntry entry in values)
            {
                query = query.Replace(entry.Key.ToString(), entry.Value.ToString());
            }
            return query;
        }
    }

    public static class FTSessionMap
    {
        public static string GetSessionValue(HttpSessionState session, string key)
        {
            return session[key] as string;
        }
    }
}
