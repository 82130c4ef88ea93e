/*
 * The constructor walks up from the test binaries to the folder that holds the Makefile, builds
 * the site with make into a temporary folder, and copies the trading-server stub beside it. It
 * then starts the site through site.sh on two ports that the OS hands out and waits until
 * /SignIn.aspx answers OK. Browser keeps cookies, so a sign-in lasts across its requests, and it
 * rebuilds Web Forms posts from the last page's hidden fields. Dispose stops the site and deletes
 * the whole folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace ExchangeMessages.Tests
{
    /// <summary>
    /// Builds the site into a folder of its own with a fresh database, writes a trading-server
    /// folder, and starts the site on free ports for the tests' whole run.
    /// </summary>
    public sealed class SiteFixture : IDisposable
    {
        public readonly string Root, Dir, Site, Trading;
        public readonly int Port = FreePort(), FastCgiPort = FreePort();

        public SiteFixture()
        {
            Root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "Makefile"))) Root = Path.GetDirectoryName(Root);
            Dir = Directory.CreateTempSubdirectory("exchmsg").FullName;
            Run("chmod", "755 " + Dir); // nginx's workers read the trading folder
            Site = Path.Combine(Dir, "site");
            Trading = Path.Combine(Dir, "trading");
            Directory.CreateDirectory(Trading);
            File.Copy(Path.Combine(Root, "stubs/TradingServer/ExchMultiple"), Path.Combine(Trading, "ExchMultiple"));
            Run("make", "site SITE=" + Site);
            Run(Path.Combine(Root, "site.sh"), $"start {Site} {Port} {FastCgiPort} {Trading}");
            using HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
            // Polls once a second. A refused connection surfaces as an AggregateException from
            // .Result and is retried while i is below 60, so the 61st failure ends the fixture.
            for (int i = 0; ; i++)
            {
                try
                {
                    if (client.GetAsync(Url("/SignIn.aspx")).Result.StatusCode == HttpStatusCode.OK) break;
                }
                catch (AggregateException) when (i < 60) { }
                Thread.Sleep(1000);
            }
        }

        public string Url(string path) => $"http://127.0.0.1:{Port}{path}";

        public string ErrorLog => File.ReadAllText(Path.Combine(Site, "App_Data/Error.log"));

        /// <summary>Inserts a message of the segment, the given minutes old.</summary>
        public void Message(int segmentId, int minutesOld, string text) =>
            Run("sqlite3", $"{Path.Combine(Site, "App_Data/ExchangeMessages.db")} \"INSERT INTO ExchangeMessage (SegmentId, MessageTime, Message) VALUES ({segmentId}, '{DateTime.Now.AddMinutes(-minutesOld):yyyy-MM-dd HH:mm:ss}', '{text}')\"");

        public void Run(string file, string arguments)
        {
            using Process process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = Root, RedirectStandardOutput = true });
            // Stdout is read to its end before waiting, so a child that fills the pipe cannot
            // stall; any exit code but 0 fails the run.
            process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        /// <summary>
        /// Port 0 makes the OS pick a free port; the listener is stopped so the site can bind that
        /// number.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Run(Path.Combine(Root, "site.sh"), "stop " + Site);
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Ties the collection name "site" to SiteFixture, so xUnit builds one fixture for all the
    /// collection's test classes and runs them one after another.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }

    /// <summary>A browser session: cookies, GETs and Web Forms postbacks.</summary>
    public sealed class Browser
    {
        readonly SiteFixture site;
        readonly HttpClient client;
        /// <summary>
        /// Html, Path and Response hold the last response; PostBack reads the form from Html and
        /// posts it to Path.
        /// </summary>
        public string Html, Path;
        public HttpResponseMessage Response;

        /// <summary>
        /// The default agent contains none of Mobi, iPad, Tablet or Android, so the site treats it
        /// as a desktop.
        /// </summary>
        public Browser(SiteFixture site, string userAgent = "Mozilla/5.0 (X11; Linux x86_64)")
        {
            this.site = site;
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.DefaultRequestHeaders.UserAgent.ParseAdd(userAgent);
        }

        public Browser SignIn(string userId, string exchanges)
        {
            Get($"/SignIn.aspx?UserId={userId}&Exchanges={exchanges}");
            return this;
        }

        public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, site.Url(path)));

        /// <summary>Posts the form back with its hidden fields and the given fields.</summary>
        public string PostBack(params string[] fields)
        {
            // Values such as __VIEWSTATE's are HTML-decoded from their attribute form.
            Dictionary<string, string> form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\"[^>]*value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Fields come as name, value pairs and override hidden fields of the same name; an odd
            // count throws.
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return Send(new HttpRequestMessage(HttpMethod.Post, site.Url(Path)) { Content = new FormUrlEncodedContent(form) });
        }

        string Send(HttpRequestMessage request)
        {
            Response = client.SendAsync(request).Result;
            // After redirects, RequestMessage holds the final request, so Path is where the
            // browser landed, such as /ExchangeMessagesTablet.aspx after SignIn.
            Path = Response.RequestMessage.RequestUri.PathAndQuery;
            return Html = Response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The texts of the grid's data rows.</summary>
        public string[] GridRows() =>
            Regex.Matches(Html, "<tr class=\"(?:bc6|bc7|tr1|tr2|RowSelected)[^\"]*\"[^>]*>(.*?)</tr>", RegexOptions.Singleline)
                .Select(m => Regex.Replace(m.Groups[1].Value, "<[^>]+>|\\s+", " ").Trim()).ToArray();
    }
}
