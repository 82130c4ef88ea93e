using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Xml;
using Mono.Data.Sqlite;

namespace FT.TradingBL
{
    /// <summary>Exchange segments; the numbers are the SegmentId of the database.</summary>
    public enum ExchangeSegment
    {
        NseCm = 1,
        NseFo = 2,
        BseCm = 3,
        BseFo = 4,
        McxFo = 5,
        Ncdex = 6,
        NseSl = 7,
        McxSxCurFo = 8,
        McxSxCm = 9,
        McxSxFo2 = 10,
        MstarCm = 11,
        McxSxFo3 = 12,
        NseCd = 13,
        McxSxFo1 = 14,
        McxSxFo = 15,
        McxSxIdxFo = 16,
        NseOtseq = 17
    }

    public class UserInfo
    {
        public string OCProfileDBConString { get; set; }
    }

    /// <summary>The signed-in trader, kept in the session.</summary>
    public class User
    {
        public string UserId { get; set; }

        /// <summary>Comma-separated exchange codes, such as NSE,FNO.</summary>
        public string ExchangesAllowed { get; set; }

        public UserInfo UserInfo { get; set; }
    }

    public static class CommonMethods
    {
        /// <summary>Rows of Exchange (code) and SegmentId for each allowed exchange code.</summary>
        public static DataTable GetExchangeswithMappedSegmentId(string exchangesAllowed)
        {
            string[] codes = exchangesAllowed.Split(',');
            SqliteParameter[] parameters = new SqliteParameter[codes.Length];
            string[] names = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                names[i] = "@Exchange" + i;
                parameters[i] = new SqliteParameter(names[i], codes[i].Trim());
            }
            return DataExecution.Fill(ConfigurationManager.ConnectionStrings["FTConnection"].ConnectionString,
                "SELECT Exchange, SegmentId FROM ExchangeSegment WHERE Exchange IN (" + string.Join(",", names) + ") ORDER BY SegmentId",
                parameters).Tables[0];
        }
    }

    public static class Reports
    {
        /// <summary>
        /// The segment's messages of the last hours, newest first, as MessageTime and Message.
        /// The last argument is unused: every caller passes 0.
        /// </summary>
        public static DataTable GetExchangeMessages(string connectionString, int segmentId, int hours, int unused)
        {
            return DataExecution.Fill(connectionString,
                "SELECT MessageTime, Message FROM ExchangeMessage WHERE SegmentId = @SegmentId AND MessageTime >= @Since ORDER BY MessageTime DESC",
                new SqliteParameter("@SegmentId", segmentId),
                new SqliteParameter("@Since", DateTime.Now.AddHours(-hours).ToString("yyyy-MM-dd HH:mm:ss"))).Tables[0];
        }
    }

    /// <summary>
    /// Requests to the trading server: XML loaded from the TradingServerURL setting followed by the
    /// request. A URL without a host is taken on the host that serves the current request.
    /// </summary>
    public static class TradingBLMethods
    {
        public static XmlDocument GetExchanges(string request, string context)
        {
            return Load(request, "ctx=" + HttpUtility.UrlEncode(context));
        }

        public static XmlDocument GetIncident(string request, string all, string context)
        {
            return Load(request, "all=" + all + "&ctx=" + HttpUtility.UrlEncode(context));
        }

        static XmlDocument Load(string request, string query)
        {
            Uri url = new Uri(HttpContext.Current.Request.Url, ConfigurationManager.AppSettings["TradingServerURL"] + request);
            XmlDocument doc = new XmlDocument();
            doc.Load(url.AbsoluteUri + (url.Query.Length > 0 ? "&" : "?") + query);
            return doc;
        }
    }
}
