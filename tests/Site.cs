/*
 * Starts the site once for the test classes in the "Site" collection, waits until its login page
 * answers, and stops it when they finish. Static helpers give each test an HTTP client with its
 * own cookies, a form login, and direct SQL on the site's SQLite file. Test parallelization is off
 * for the whole assembly, so the site tests and the tests that replace process-wide services run
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIDEREX.Tests
{
    /// <summary>
    /// Starts the site with the README's command (host/start.sh) and stops it after the tests.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);
        private readonly Process site;

        public SiteFixture()
        {
            // exec makes the launched bash become the start script, so site.Id is the script's
            // process, and its output goes to host/site.log.
            site = Process.Start(new ProcessStartInfo("bash", "-c \"exec bash host/start.sh > host/site.log 2>&1\"") { WorkingDirectory = Root, UseShellExecute = false });
            // Up to 300 tries, one second apart; a refused connection surfaces from Result as an
            // AggregateException and is retried, just like a non-OK status.
            for (int i = 0; i < 300; i++)
            {
                try
                {
                    if (Client().GetAsync("/SysLogin/LogOn").Result.StatusCode == HttpStatusCode.OK) return;
                }
                catch (AggregateException)
                {
                }
                Thread.Sleep(1000);
            }
            throw new TimeoutException("The site did not start: see host/site.log");
        }

        public void Dispose()
        {
            Process.Start("kill", site.Id.ToString()).WaitForExit();
        }

        private static string FindRoot(string dir)
        {
            // Trimming the slash makes GetDirectoryName return the parent: "/a/b/" becomes "/a/b",
            // then "/a".
            return File.Exists(Path.Combine(dir, "host", "start.sh")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        public static HttpClient Client(CookieContainer cookies = null)
        {
            // Redirects are not followed, so tests can read the Location header themselves.
            HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookies ?? new CookieContainer() });
            client.BaseAddress = new Uri("http://127.0.0.1:8080");
            client.DefaultRequestHeaders.Add("User-Agent", "BRIDEREX.Tests");
            return client;
        }

        public static async Task<string> LogIn(HttpClient client, string id, string pwd)
        {
            HttpResponseMessage response = await client.PostAsync("/SysLogin/LogOn", new FormUrlEncodedContent(new Dictionary<string, string> { { "strUserId", id }, { "strPwd", pwd } }));
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// Runs one SQL statement on the site's database with sqlite3 and gives its output.
        /// </summary>
        public static string Sql(string sql)
        {
            // The statement sits inside double quotes on the command line, so it may use
            // single-quoted literals but no double quote; the output comes back trimmed.
            ProcessStartInfo info = new ProcessStartInfo("sqlite3", "src/App_Data/BRIDEREX.db \"" + sql + "\"") { WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }
    }

    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
