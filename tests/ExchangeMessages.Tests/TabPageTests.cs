/*
 * Integration tests drive a Browser against the shared site fixture and assert on the HTML of the
 * tablet exchange-messages page. One test writes an incidents file to the fixture's trading
 * folder, signs in as that trader, then checks the rendered rows and the close postback. Another
 * signs in a trader for whom no file is written and expects the error page plus a logged entry.
 * The last expects an anonymous request to be redirected to sign-in.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace ExchangeMessages.Tests
{
    /// <summary>The page /Tab/ExchangeMessagesTablet.aspx, fed by the trading-server folder.</summary>
    [Collection("site")]
    public class TabPageTests
    {
        const string Page = "/Tab/ExchangeMessagesTablet.aspx";
        readonly SiteFixture site;

        public TabPageTests(SiteFixture site) => this.site = site;

        [Fact]
        public void ShowsTheTradersIncidentsWithTheRecentOnesMarked()
        {
            // The file name matches the trader signed in below, and the times are relative to now,
            // so one incident is five hours old and the other thirty minutes old.
            File.WriteAllText(Path.Combine(site.Trading, "T7.xml"),
                $"<Incidents><Incident exch=\"NSE\" time=\"{DateTime.Now.AddHours(-5):s}\">Old incident</Incident>"
                + $"<Incident exch=\"FNO\" time=\"{DateTime.Now.AddMinutes(-30):s}\">Recent incident</Incident></Incidents>");
            Browser browser = new Browser(site).SignIn("T7", "NSE,FNO");

            browser.Get(Page + "?timer=30");
            Assert.Matches("<title>\\s*Exchange Messages\\s*</title>", browser.Html);
            Assert.Contains("SetNextTimerInterval(30);", browser.Html);
            // The regex skips the first cell and matches the incident text in the second, so only
            // the row class tells the recent incident apart from the old one.
            Assert.Matches("<tr class=\"RowSelected\">\\s*<td[^>]*>[^<]*</td><td[^>]*>Recent incident<", browser.Html);
            Assert.Matches("<tr class=\"tr2\">\\s*<td[^>]*>[^<]*</td><td[^>]*>Old incident<", browser.Html);

            // Posts the ASP.NET event fields as if the popup header's close link were clicked.
            browser.PostBack("__EVENTTARGET", "PopupHeader1$lnkClose", "__EVENTARGUMENT", "");
            Assert.Contains("window.opener.location.reload(); } window.close();", browser.Html);
        }

        [Fact]
        public void ShowsAnErrorPageWhenTheTradingServerFails()
        {
            string html = new Browser(site).SignIn("T9", "NSE").Get(Page);
            Assert.Matches("<title>Error</title>.*404", html);
            Assert.Contains("ErrorPageRedirect: Exception:", site.ErrorLog);
        }

        [Fact]
        public void SendsTheSignedOutToTheSignInPage()
        {
            Browser browser = new Browser(site);
            browser.Get(Page);
            Assert.Equal("/SignIn.aspx", browser.Path);
        }
    }
}
