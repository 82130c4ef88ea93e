/*
 * Each test drives /ExchangeMessagesTablet.aspx through a Browser that signs in with a user id and
 * a list of exchange codes, then sends GETs or postbacks and checks the returned HTML with regular
 * expressions. Every class in the "site" collection shares one running site and one database, so
 * inserted messages stay for later tests. The tests here each insert into different segments, so
 * their grids do not mix.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ExchangeMessages.Tests
{
    /// <summary>The root page /ExchangeMessagesTablet.aspx.</summary>
    [Collection("site")]
    public class RootPageTests
    {
        const string Page = "/ExchangeMessagesTablet.aspx";
        readonly SiteFixture site;

        public RootPageTests(SiteFixture site) => this.site = site;

        /// <summary>
        /// Reads the drop-down as name=SegmentId pairs: for example, &lt;option
        /// value="3"&gt;BSE&lt;/option&gt; gives BSE=3.
        /// </summary>
        static string[] Options(string html) =>
            Regex.Matches(html, "<option[^>]*value=\"(\\d+)\">(\\w+)</option>").Select(m => m.Groups[2].Value + "=" + m.Groups[1].Value).ToArray();

        static string[] Links(string html) => Regex.Matches(html, "<a id=\"(lnk\\w+)\"").Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void OpensWithTheAllowedExchangesOnly()
        {
            Browser browser = new Browser(site).SignIn("T1", "NSE,BSE");
            Assert.Equal(Page, browser.Path);
            // Only the allowed codes appear, ordered by SegmentId, with the numbers of the
            // ExchangeSegment enum: NseCm is 1 and BseCm is 3.
            Assert.Equal(new[] { "NSE=1", "BSE=3" }, Options(browser.Html));
            Assert.Contains("Choose an exchange and the number of hours", browser.Html);
            Assert.Contains("FTReportGridUC1_imgCSV", browser.Html);
            Assert.Contains("FTReportGridUC1_lnkPrint", browser.Html);

            // iFlag=0 swaps the drop-down for one link per allowed exchange.
            Assert.Equal(new[] { "lnkNseCash", "lnkBseCash" }, Links(browser.Get(Page + "?iFlag=0")));
            Assert.Empty(Options(browser.Html));

            // A browser that has not signed in gets no options.
            Assert.Empty(Options(new Browser(site).Get(Page)));
        }

        [Fact]
        public void TabletGetsNoCsvOrPrintControl()
        {
            // The iPad agent also holds "Mobile", so IsMobileDevice is false while IsTabletDevice
            // is true.
            string html = new Browser(site, "Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X) Mobile/15E148").SignIn("T1", "NSE").Html;
            Assert.Contains("<option", html);
            Assert.DoesNotContain("FTReportGridUC1_imgCSV", html);
            Assert.DoesNotContain("FTReportGridUC1_lnkPrint", html);
        }

        [Fact]
        public void SubmitShowsTheSegmentsMessagesOfTheHoursGiven()
        {
            site.Message(3, 90, "BSE ninety minutes");
            site.Message(3, 30, "BSE half an hour");
            site.Message(3, 180, "BSE three hours");
            site.Message(4, 20, "BFO twenty minutes");
            Browser browser = new Browser(site).SignIn("T1", "BSE,BFO");

            // Two hours is a 120-minute window: segment 3's 30- and 90-minute messages fall inside
            // it, while its 180-minute message and segment 4's message are left out, and the rows
            // come newest first.
            browser.PostBack("cmbExchange", "3", "txtHrs", "2", "btnSubmit", "Submit");
            string[] rows = browser.GridRows();
            Assert.Equal(2, rows.Length);
            Assert.EndsWith("BSE half an hour", rows[0]);
            Assert.EndsWith("BSE ninety minutes", rows[1]);
            Assert.Matches("<th[^>]*>Time</th>", browser.Html);

            // An empty box keeps the 30-minute message and drops the 90-minute one, as a one-hour
            // window would.
            browser.PostBack("cmbExchange", "3", "txtHrs", "", "btnSubmit", "Submit");
            Assert.EndsWith("BSE half an hour", Assert.Single(browser.GridRows()));
        }

        [Fact]
        public void NonNumericHoursShowTheValidationMessageAndNoRows()
        {
            site.Message(1, 5, "NSE five minutes");
            Browser browser = new Browser(site).SignIn("T1", "NSE");
            browser.PostBack("cmbExchange", "1", "txtHrs", "abc", "btnSubmit", "Submit");
            Assert.Contains("No. Of Hours should be numeric", browser.Html);
            Assert.Empty(browser.GridRows());
            Assert.Contains("BindExchangeMessages: FormatException", site.ErrorLog);
        }

        [Fact]
        public void LinkShowsItsSegmentAndPagingStaysOnIt()
        {
            for (int i = 1; i <= 12; i++) site.Message(2, i, "FNO message " + i);
            site.Message(2, 100, "FNO too old");
            site.Message(6, 3, "NCDEX beside FNO");
            Browser browser = new Browser(site).SignIn("T1", "NSE,FNO");
            browser.Get(Page + "?iFlag=0");

            // Posting the link's id as __EVENTTARGET is how Web Forms reports a LinkButton click.
            browser.PostBack("__EVENTTARGET", "lnkNseDer", "__EVENTARGUMENT", "");
            Assert.Contains(">NSE DERIVATIVES</span>", browser.Html);
            string[] rows = browser.GridRows();
            // Twelve matching messages fill a page of ten, newest first, and the 100-minute
            // message is not among them.
            Assert.Equal(10, rows.Length);
            Assert.All(rows, row => Assert.Contains("FNO message", row));
            Assert.EndsWith("FNO message 1", rows[0]);

            // Page$2 is the pager argument for the second page, so rows 11 and 12 follow;
            // Substring drops the time cell.
            browser.PostBack("__EVENTTARGET", "FTReportGridUC1$gvReport", "__EVENTARGUMENT", "Page$2");
            Assert.Equal(new[] { "FNO message 11", "FNO message 12" }, browser.GridRows().Select(row => row.Substring(row.IndexOf("FNO"))));
        }

        [Fact]
        public void CsvExportHoldsEveryRow()
        {
            for (int i = 1; i <= 12; i++) site.Message(5, i, "MCX, " + i);
            Browser browser = new Browser(site).SignIn("T1", "MCXFUT");
            browser.PostBack("cmbExchange", "5", "txtHrs", "1", "btnSubmit", "Submit");
            Assert.Equal(10, browser.GridRows().Length);

            // An image button's click arrives as its .x and .y coordinates.
            browser.PostBack("cmbExchange", "5", "txtHrs", "1", "FTReportGridUC1$imgCSV.x", "3", "FTReportGridUC1$imgCSV.y", "3");
            Assert.Equal("text/csv", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("filename=ExchangeMessages.csv", browser.Response.Content.Headers.ContentDisposition.ToString());
            string[] lines = browser.Html.TrimEnd().Split("\r\n");
            Assert.Equal("\"MessageTime\",\"Message\"", lines[0]);
            // The file holds a header plus all 12 rows, not just the ten on the grid's page, and
            // the oldest message comes last.
            Assert.Equal(13, lines.Length);
            Assert.EndsWith(",\"MCX, 12\"", lines[12]);
        }
    }
}
