using System;
using System.Web;
using System.Web.UI;

namespace FT.UI
{
    public static class LoadCSS
    {
        public static string GetCSS()
        {
            return FT.Utility.IncludeCSS("Grid");
        }
    }

    public static class PageExtensions
    {
        /// <summary>
        /// Logs the error, then shows its message on a plain error page in place of the page.
        /// A redirect already under way stays.
        /// </summary>
        public static void ErrorPageRedirect(this Page page, string url, string message)
        {
            if (page.Response.IsRequestBeingRedirected)
            {
                return;
            }
            FT.GenericBL.ErrorLog.WriteLog(url, "ErrorPageRedirect", false, new Exception(message));
            page.Response.Clear();
            page.Response.Write("<html><head><title>Error</title></head><body><p class=\"clsErrorMsg\">"
                + HttpUtility.HtmlEncode(message) + "</p></body></html>");
            page.Response.Flush();
            page.Response.SuppressContent = true;
            HttpContext.Current.ApplicationInstance.CompleteRequest();
        }
    }
}
