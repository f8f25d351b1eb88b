/*
 * Integration tests that start the site's two server processes, poll until the page responds, then
 * check it over HTTP. The Site fixture is created once for the test class, owns the processes and
 * the shared HttpClient, and kills them on dispose. SiteTests reuses that client for a page check
 * and a SOAP call.
 */
namespace SilverlightApplication6.Web.Tests {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using Xunit;

    /// <summary>
    /// Starts the site as the README does and waits until the page answers.
    /// </summary>
    public class Site : IDisposable {
        public readonly HttpClient Client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        private readonly Process[] servers;

        public Site() {
            // The folder four levels above the test binaries becomes both processes' working
            // directory, so the relative "src" and "nginx.conf" arguments resolve there.
            string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            servers = new[] {
                Start(root, "fastcgi-mono-server4", "--applications=/:src --socket=tcp:127.0.0.1:9000"),
                Start(root, "nginx", "-p . -c nginx.conf")
            };
            // Polls up to 120 times, 500 ms apart, so about a minute; on timeout the constructor
            // returns anyway and the tests fail on their own requests.
            for (int i = 0; i < 120; i++) {
                try {
                    // A refused connection surfaces from .Result as an AggregateException, which
                    // is swallowed so polling continues.
                    if (Client.GetAsync("Default.aspx").Result.IsSuccessStatusCode) return;
                } catch (AggregateException) {
                }
                Thread.Sleep(500);
            }
        }

        private static Process Start(string root, string file, string arguments) {
            return Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = root });
        }

        public void Dispose() {
            // Kill(true) ends each whole process tree, so no child workers outlive the run.
            foreach (Process server in servers) server.Kill(true);
        }
    }

    public class SiteTests : IClassFixture<Site> {
        private readonly HttpClient client;

        public SiteTests(Site site) {
            client = site.Client;
        }

        [Fact]
        public async Task PageHostsTheSilverlightClient() {
            string page = await client.GetStringAsync("Default.aspx");
            Assert.Contains("id=\"form1\"", page);
            Assert.Contains("\"ClientBin/SilverlightApplication6.xap\"", page);
        }

        [Fact]
        public async Task GetLocationsAnswersTheFourPlaces() {
            var request = new StringContent("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><GetLocations/></s:Body></s:Envelope>", Encoding.UTF8, "text/xml");
            request.Headers.Add("SOAPAction", "\"urn:LocationService/GetLocations\"");
            string body = await (await client.PostAsync("LocationService.svc", request)).Content.ReadAsStringAsync();
            // Each LocationData becomes its child values joined by "|"; Assert.Equal compares
            // sequences, so the service's order matters.
            var places = XDocument.Parse(body).Descendants().Where(e => e.Name.LocalName == "LocationData")
                .Select(e => string.Join("|", e.Elements().Select(c => c.Value)));
            Assert.Equal(new[] {
                "Sofia, Bulgaria|42.697872|23.321583",
                "Munich, Germany|48.139126|11.580186",
                "Boston, Massachusetts|42.358431|-71.059773",
                "Houston, Texas|29.763284|-95.363272"
            }, places);
        }
    }
}
