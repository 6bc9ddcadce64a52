/*
 * Drives the running site over HTTP as a browser would, with each test on its own client and
 * cookie container so that sessions never mix. It covers the entry redirects, the login form and
 * its refusals, the login cookie and history row, log off and expired sessions, the user kept in
 * the session, the error log, the frames and menus, each screen's button rights, and each area's
 * index redirect. The accounts admin, jsmith and locked are expected in the site's database.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace BRIDEREX.Tests
{
    /// <summary>
    /// The jobs of the site, over HTTP, as a browser does them.
    /// </summary>
    [Collection("Site")]
    public class SiteTests
    {
        /// <summary>
        /// The login reply is dropped; the client keeps the session and login cookies in its own
        /// container for the calls that follow.
        /// </summary>
        private static async Task<HttpClient> SignedIn(string id, string pwd)
        {
            HttpClient client = SiteFixture.Client();
            await SiteFixture.LogIn(client, id, pwd);
            return client;
        }

        [Theory]
        [InlineData("/")]
        [InlineData("/Home/Index")]
        public async Task EntrySendsTheBrowserToTheLoginForm(string url)
        {
            HttpResponseMessage response = await SiteFixture.Client().GetAsync(url);

            // Without a session, the entry URLs answer 302 with a relative Location pointing to
            // the login form.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/SysLogin/LogOn", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task LoginFormPrefillsTheIdOfTheLastLogin()
        {
            CookieContainer cookies = new CookieContainer();
            // A BRIDEREXUserId cookie left by an earlier login should fill in the form's id field.
            cookies.Add(new Uri("http://127.0.0.1:8080"), new Cookie("BRIDEREXUserId", "jsmith"));

            string body = await SiteFixture.Client(cookies).GetStringAsync("/SysLogin/LogOn");

            Assert.Contains("name=\"strUserId\" type=\"text\" value=\"jsmith\"", body);
            Assert.Contains("name=\"strPwd\"", body);
        }

        [Fact]
        public async Task SignInOpensTheMainFrameAndRecordsTheLogin()
        {
            CookieContainer cookies = new CookieContainer();
            HttpClient client = SiteFixture.Client(cookies);
            // A unique User-Agent lets the SQL below find the history row of this login alone.
            string agent = "BRIDEREX.Tests " + Guid.NewGuid();
            client.DefaultRequestHeaders.Remove("User-Agent");
            client.DefaultRequestHeaders.Add("User-Agent", agent);

            string body = await SiteFixture.LogIn(client, "admin", "admin123");

            Assert.Contains("window.open('/Home/MainFrame'", body);
            Assert.Equal("admin", cookies.GetCookies(new Uri("http://127.0.0.1:8080"))["BRIDEREXUserId"].Value);
            Assert.Contains("홍길동", await client.GetStringAsync("/Home/TopFrame"));
            // The history row records the id and the culture, which is ko-KR for admin.
            Assert.Equal("admin|ko-KR", SiteFixture.Sql("SELECT USER_ID || '|' || USER_CULTURE FROM SYS_LOGIN_HIS WHERE USER_AGENT = '" + agent + "'"));
        }

        /// <summary>
        /// The cases are an empty id, an empty password, an unknown id, a wrong password, and an
        /// account that is refused even with its own password.
        /// </summary>
        [Theory]
        [InlineData("", "x", "아이디를 정확하게 입력하세요.")]
        [InlineData("admin", "", "비밀번호를 정확하게 입력하세요.")]
        [InlineData("nobody", "x", "아이디가 존재하지 않습니다.")]
        [InlineData("admin", "wrong", "비밀번호가 틀립니다. 관리자에게 문의하세요.")]
        [InlineData("locked", "locked123", "아이디 또는 비밀번호가 정확하지 않거나 로그인 권한이 없습니다.")]
        public async Task SignInRefusalShowsTheFormWithItsMessage(string id, string pwd, string message)
        {
            string body = await SiteFixture.LogIn(SiteFixture.Client(), id, pwd);

            // A refusal shows the form again, with the message inside the validation span.
            Assert.Contains("<span class=\"field-validation-error\">" + message + "</span>", body);
            Assert.Contains("name=\"strPwd\"", body);
        }

        [Fact]
        public async Task LogOffSignsOutAndReturnsToTheLoginForm()
        {
            HttpClient client = await SignedIn("admin", "admin123");

            HttpResponseMessage response = await client.GetAsync("/SysLogin/LogOff");

            Assert.Equal("/SysLogin/LogOn", response.Headers.Location.OriginalString);
            // After log off, the top frame no longer shows the user's name.
            Assert.DoesNotContain("홍길동", await (await client.GetAsync("/Home/TopFrame")).Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task ExpiredSessionIsSentToLogOff()
        {
            CookieContainer cookies = new CookieContainer();
            // A session id the server never issued stands for an expired session.
            cookies.Add(new Uri("http://127.0.0.1:8080"), new Cookie("ASP.NET_SessionId", "EXPIRED"));

            HttpResponseMessage response = await SiteFixture.Client(cookies).GetAsync("/Home/MainFrame");

            Assert.Equal("/SysLogin/LogOff", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task UserLoadedForANewSessionIsKeptInTheSession()
        {
            CookieContainer login = new CookieContainer();
            await SiteFixture.LogIn(SiteFixture.Client(login), "jsmith", "smith123");
            // A new session with only the forms cookie: the user is loaded from the database.
            CookieContainer cookies = new CookieContainer();
            Uri site = new Uri("http://127.0.0.1:8080");
            foreach (Cookie cookie in login.GetCookies(site))
            {
                // Every cookie except the session one is copied, so the next request starts a new
                // session while the user is still signed in.
                if (cookie.Name != "ASP.NET_SessionId") cookies.Add(site, cookie);
            }
            HttpClient client = SiteFixture.Client(cookies);
            // Any page will do; it is this first request that fills the new session.
            await client.GetStringAsync("/LSM/LSM_Enter");
            try
            {
                SiteFixture.Sql("UPDATE SYS_USER SET USER_NAME = 'Renamed' WHERE USER_ID = 'jsmith'");

                // The name changed in the database after that request does not appear, which shows
                // that TopFrame reads the copy kept in the session.
                Assert.Contains("John Smith", await client.GetStringAsync("/Home/TopFrame"));
            }
            finally
            {
                // Restores the name, so other tests that expect John Smith still pass.
                SiteFixture.Sql("UPDATE SYS_USER SET USER_NAME = 'John Smith' WHERE USER_ID = 'jsmith'");
            }
        }

        [Fact]
        public async Task UnhandledErrorIsWrittenToTheErrorLog()
        {
            // A random name makes the text found in the log belong to this run.
            string controller = "Nope" + Guid.NewGuid().ToString("N");

            HttpResponseMessage response = await SiteFixture.Client().GetAsync("/" + controller + "/Index");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            // The logged error names the missing controller in single quotes.
            Assert.Contains("'" + controller + "'", File.ReadAllText(Path.Combine(SiteFixture.Root, "src/App_Data/BRIDEREX_Exception.log")));
        }

        [Fact]
        public async Task MainFrameHoldsTheFramesAndTheTopShowsTheUser()
        {
            HttpClient client = await SignedIn("admin", "admin123");

            string frames = await client.GetStringAsync("/Home/MainFrame");
            string top = await client.GetStringAsync("/Home/TopFrame");

            Assert.Contains("src=\"/Home/TopFrame\"", frames);
            Assert.Contains("src=\"/Home/LeftFrame\"", frames);
            Assert.Contains("name=\"WorkFrame\" src=\"/Home/WorkFrame\"", frames);
            // The top frame shows the user's name with D1100 in brackets.
            Assert.Contains("홍길동 (D1100)", top);
            Assert.Contains("href=\"/SysLogin/LogOff\"", top);
            Assert.Contains("홍길동", await client.GetStringAsync("/Home/WorkFrame"));
        }

        /// <summary>
        /// admin's entry is expected in Korean and jsmith's in English, each following that user's
        /// culture.
        /// </summary>
        [Theory]
        [InlineData("admin", "admin123", "<a href=\"/SYSTEM/SYS_User\" target=\"WorkFrame\">사용자 관리</a>")]
        [InlineData("jsmith", "smith123", "<a href=\"/GEMCARD/GEM_CardUse\" target=\"WorkFrame\">Corporate Card Use</a>")]
        public async Task LeftFrameListsTheMenuInTheUsersCulture(string id, string pwd, string entry)
        {
            HttpClient client = await SignedIn(id, pwd);

            Assert.Contains(entry, await client.GetStringAsync("/Home/LeftFrame"));
        }

        /// <summary>
        /// Each screen's rights for admin appear as a six-letter Y/N string inside the ButtonAuth
        /// span.
        /// </summary>
        [Theory]
        [InlineData("/SYSTEM/SYS_User", "YYYYYY")]
        [InlineData("/BASEINIT/BSI_Code", "YYYYNN")]
        [InlineData("/GEMCARD/GEM_CardUse", "YYYNYY")]
        [InlineData("/LSM/LSM_Enter", "YYYNNN")]
        [InlineData("/LSM/LSM_Approval", "NYYNNN")]
        [InlineData("/LSM/LSM_Review", "NYNNNN")]
        public async Task ScreenShowsItsOwnButtonRights(string url, string rights)
        {
            HttpClient client = await SignedIn("admin", "admin123");

            Assert.Contains("<span id=\"ButtonAuth\">" + rights + "</span>", await client.GetStringAsync(url));
        }

        [Fact]
        public async Task CardUseScreenPreselectsItsDropDowns()
        {
            HttpClient client = await SignedIn("jsmith", "smith123");

            string body = await client.GetStringAsync("/GEMCARD/GEM_CardUse");

            // The options 15 and No are expected to be selected already when jsmith opens the
            // screen.
            Assert.Contains("<option selected=\"selected\">15</option>", body);
            Assert.Contains("<option selected=\"selected\">No</option>", body);
        }

        /// <summary>
        /// Both an area's index and BASEINIT's TestIndex are expected to redirect to the area's
        /// screen, which must then answer 200.
        /// </summary>
        [Theory]
        [InlineData("/SYSTEM", "/SYSTEM/SYS_User")]
        [InlineData("/BASEINIT", "/BASEINIT/BSI_Code")]
        [InlineData("/BASEINIT/TestIndex", "/BASEINIT/BSI_Code")]
        [InlineData("/GEMCARD", "/GEMCARD/GEM_CardUse")]
        [InlineData("/LSM", "/LSM/LSM_Enter")]
        public async Task IndexLandsOnTheControllersScreen(string url, string screen)
        {
            HttpClient client = await SignedIn("admin", "admin123");

            HttpResponseMessage response = await client.GetAsync(url);

            // The redirect target is a relative path.
            Assert.Equal(screen, response.Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.OK, (await client.GetAsync(screen)).StatusCode);
        }
    }
}
