using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Xml.XPath;
using System.Xml.Xsl;
using Mono.Data.Sqlite;

namespace FT
{
    /// <summary>
    /// Base class of the site's pages, with the paths and helpers that the pages share.
    /// </summary>
    public class BasePage : Page
    {
        /// <summary>Session key of the trading context string.</summary>
        public const string CONTEXT_VALUE = "SessionContext";

        /// <summary>URL of the folder that holds the site's scripts.</summary>
        public static string JSFolder
        {
            get { return VirtualPathUtility.ToAbsolute("~/JS/"); }
        }

        public static HttpSessionState CurrentSession
        {
            get { return HttpContext.Current.Session; }
        }

        /// <summary>True when the FlagFlash setting is 1: the exchange links are then hidden.</summary>
        public static bool blnFlagFlash
        {
            get { return ConfigurationManager.AppSettings["FlagFlash"] == "1"; }
        }

        /// <summary>Transforms the XML with the style sheet and reads the result into a table.</summary>
        public static DataTable GetTable(string xml, XslTransform xslt)
        {
            StringWriter output = new StringWriter();
            xslt.Transform(new XPathDocument(new StringReader(xml)), null, output, null);
            DataSet ds = new DataSet();
            ds.ReadXml(new StringReader(output.ToString()));
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }

    public static class SessionManager
    {
        /// <summary>The signed-in user, or null when nobody is signed in.</summary>
        public static FT.TradingBL.User GetLoggedinUser
        {
            get { return HttpContext.Current.Session["SessionUser"] as FT.TradingBL.User; }
        }
    }

    public static class Utility
    {
        static string UserAgent
        {
            get { return HttpContext.Current.Request.UserAgent ?? string.Empty; }
        }

        /// <summary>A phone: the user agent says "Mobi" and is no iPad.</summary>
        public static bool IsMobileDevice()
        {
            return UserAgent.Contains("Mobi") && !UserAgent.Contains("iPad");
        }

        /// <summary>A tablet: an iPad, a user agent that says "Tablet", or Android without "Mobi".</summary>
        public static bool IsTabletDevice()
        {
            return UserAgent.Contains("iPad") || UserAgent.Contains("Tablet")
                || (UserAgent.Contains("Android") && !UserAgent.Contains("Mobi"));
        }

        /// <summary>The link tag of the named style sheet in the CSS folder.</summary>
        public static string IncludeCSS(string name)
        {
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + name + ".css") + "\" />";
        }
    }

    /// <summary>
    /// Runs SQL against the site's SQLite database (connection string FTConnection).
    /// </summary>
    public class DataExecution
    {
        public DataSet ExecuteDataSet(string sql)
        {
            return Fill(ConfigurationManager.ConnectionStrings["FTConnection"].ConnectionString, sql);
        }

        internal static DataSet Fill(string connectionString, string sql, params SqliteParameter[] parameters)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                DataSet ds = new DataSet();
                new SqliteDataAdapter(command).Fill(ds);
                return ds;
            }
        }
    }
}
