/*
 * Exercises the shared helpers without a running site: the Excel export, AES text encryption, the
 * JSON-text parser, the culture and local-time helpers reached through HomeController, the
 * day-file log writer, the binary and image results, the session model binders and the service
 * managers. xUnit creates a new instance for each test, so each test gets its own FakeContext
 * wired into a fresh controller and starts with an empty session. CompanyCodeTests instead joins
 * the "Site" collection, so the started site's database exists before it looks up a department.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Mvc;
using System.Web.Routing;
using BRIDEREX.Controllers;
using BRIDEREX.Models.Dto.BASEINIT;
using BRIDEREX.Models.Dto.Home;
using BRIDEREX.Models.Dto.SysLogin;
using BRIDEREX.Service;
using Garvelin;
using Xunit;

namespace BRIDEREX.Tests
{
    /// <summary>
    /// The shared helpers and library parts, called through the project's own classes.
    /// </summary>
    public class HelperTests
    {
        private readonly FakeContext context = new FakeContext();
        private readonly HomeController home = new HomeController();

        public HelperTests()
        {
            // Without this, the controller's HttpContext is null and the helpers would have no
            // session or response.
            home.ControllerContext = new ControllerContext(context, new RouteData(), home);
        }

        /// <summary>
        /// Wraps a model in a binding context: null stands for no existing model, which the binders
        /// fill; any other object is an existing model, which they refuse.
        /// </summary>
        private static ModelBindingContext Binding(object model)
        {
            return new ModelBindingContext { ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(() => model, typeof(object)) };
        }

        /// <summary>
        /// Rows for the export; the names Code and Amount are passed as the columns below.
        /// </summary>
        private class Row
        {
            public string Code { get; set; }
            public int Amount { get; set; }
        }

        /// <summary>
        /// Gives fixed data: one menu name that has a translation entry, one that has none, and no
        /// company code.
        /// </summary>
        private class FakeUserService : IUserService
        {
            public SysDto GetUser(string strUserId)
            {
                return new SysDto { UserId = strUserId, UserName = "Fake " + strUserId, AuthCode = "A", DefCulture = "en-US" };
            }

            public IList<LeftMenuDto> GetMenuList(string strUserId, string strAuthCode)
            {
                return new List<LeftMenuDto> { new LeftMenuDto { MenuName = "SYS_User" }, new LeftMenuDto { MenuName = "Unlisted" } };
            }

            public string GetCompanyCode(string strDeptCode)
            {
                return null;
            }
        }

        /// <summary>
        /// Echoes its arguments, so the test can see that they reach the service unchanged.
        /// </summary>
        private class FakeCommonService : ICommonService
        {
            public string GetButtonAuth(string strUserId, string strMenuId)
            {
                return strUserId + "/" + strMenuId;
            }
        }

        [Fact]
        public void ExcelExportRendersTheTableAsAnAttachment()
        {
            // The code A<1 checks that cell text is HTML-encoded.
            string table = home.ConvertExcel(new[] { new Row { Code = "A<1", Amount = 5 } }, new[] { "Code", "Amount" }, new[] { "Code", "Amount" });
            ContentResult result = home.PrepareExcelResult("합계 표.xls", table);

            // Whitespace before each tag is dropped, so the match does not depend on the table's
            // layout.
            Assert.Matches("<th[^>]*>Code</th><th[^>]*>Amount</th>", Regex.Replace(table, "\\s+<", "<"));
            Assert.Matches("<td[^>]*>A&lt;1</td><td[^>]*>5</td>", Regex.Replace(table, "\\s+<", "<"));
            Assert.Equal("application/ms-excel", result.ContentType);
            Assert.Equal(table, result.Content);
            // The file name is percent-encoded as UTF-8 in lower-case hex: 합 is the bytes ED 95
            // A9, giving %ed%95%a9, and the space gives %20, not +.
            Assert.Equal("attachment; filename=%ed%95%a9%ea%b3%84%20%ed%91%9c.xls", ((FakeResponse)context.Response).AddedHeaders["content-disposition"]);
        }

        [Fact]
        public void AesRoundTripGivesTheTextBack()
        {
            // Mixed Korean and ASCII text checks that the round trip keeps non-ASCII characters.
            string cipher = home.AESEncrypt128("비밀 text", "key-1");

            Assert.NotEqual("비밀 text", cipher);
            Assert.Equal("비밀 text", home.AESDecrypt128(cipher, "key-1"));
        }

        [Fact]
        public void AesAnswersNullAndEmptyInputsAndThrowsOnFailure()
        {
            // Null and empty text give null in both directions, while a null key throws.
            Assert.Null(home.AESEncrypt128(null, "key"));
            Assert.Null(home.AESEncrypt128("", "key"));
            Assert.Null(home.AESDecrypt128(null, "key"));
            Assert.Null(home.AESDecrypt128("", "key"));
            Assert.ThrowsAny<Exception>(() => home.AESEncrypt128("secret", null));
        }

        [Fact]
        public void JsonTextBecomesOneHashtablePerObject()
        {
            // Unquoted pairs: each {...} becomes one Hashtable, and values come back as strings,
            // so 1 is "1".
            ArrayList list = home.ConverterJsonText("{a:1,b:2},{a:3,b:4}");

            Assert.Equal(2, list.Count);
            Assert.Equal("1", ((Hashtable)list[0])["a"]);
            Assert.Equal("4", ((Hashtable)list[1])["b"]);

            // Quoted JSON keeps its quotes in both keys and values; neither the colon in 12:30 nor
            // the comma inside a quoted value splits anything, and {} gives an empty table.
            list = home.ConverterJsonText("[{\"at\":\"12:30\",\"to\":\"kim@a.com,b\"},{}]");
            Assert.Equal(2, list.Count);
            Assert.Equal("\"12:30\"", ((Hashtable)list[0])["\"at\""]);
            Assert.Equal("\"kim@a.com,b\"", ((Hashtable)list[0])["\"to\""]);
            Assert.Empty((Hashtable)list[1]);
        }

        [Fact]
        public void LanguageSetsTheCultureAndTranslatesKeys()
        {
            // No culture falls back to ko-KR, so keys translate to Korean.
            home.setLanguage(null);
            Assert.Equal("ko-KR", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("사용자 관리", home.getLanguageItem("SYS_User"));

            home.setLanguage("en-US");
            Assert.Equal("en-US", Thread.CurrentThread.CurrentCulture.Name);
            Assert.Equal("User Management", home.getLanguageItem("SYS_User"));
            // A key with no entry comes back unchanged.
            Assert.Equal("Unlisted", home.getLanguageItem("Unlisted"));
        }

        [Fact]
        public void LanguageItemsUseTheUsersCultureAndKeepUnknownNames()
        {
            // The session user here carries en-US while the thread is set to ko-KR; the English
            // results show that the session user's culture wins.
            context.Session["_user_info_"] = new UserInfo("jsmith", "John Smith", "D2000", "P20", "USER", "en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("ko-KR");

            IList<BASEINITDto> items = home.getLanguageItems(new List<BASEINITDto> { new BASEINITDto { CodeName = "BSI_Code" }, new BASEINITDto { CodeName = "Unlisted" } });

            Assert.Equal("Basic Codes", items[0].CodeName);
            Assert.Equal("Unlisted", items[1].CodeName);
        }

        [Fact]
        public void LocalTimeShiftsByTheUsersOffset()
        {
            // The expected UTC is the local clock less nine hours, so "+0900" should give the
            // current time, and "-0330" should give that UTC less 3×60+30 = 210 minutes, each
            // within five seconds.
            DateTime utc = DateTime.Now.AddHours(-9);

            Assert.InRange(home.getLocalTime("+0900"), utc.AddHours(9).AddSeconds(-5), utc.AddHours(9).AddSeconds(5));
            Assert.InRange(home.getLocalTime("-0330"), utc.AddMinutes(-210).AddSeconds(-5), utc.AddMinutes(-210).AddSeconds(5));
            // With a format, the text is compared to the minute; without one, it carries
            // milliseconds.
            Assert.Equal(utc.AddMinutes(-210).ToString("yyyy-MM-dd HH:mm"), home.getLocalTimeString("-0330", "yyyy-MM-dd HH:mm"));
            Assert.Matches("^\\d{4}-\\d\\d-\\d\\d \\d\\d:\\d\\d:\\d\\d\\.\\d{3}$", home.getLocalTimeString("+0000"));
        }

        [Fact]
        public void DirectWriteLogAppendsToTheFileOfTheDay()
        {
            // The directory does not exist yet, so the test also needs the writer to create it;
            // the trailing slash matters because the file path is the directory followed by the
            // file name.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";

            Log.DirectWriteLog(dir, "first");
            Log.DirectWriteLog(dir, "second");

            // One file per day, named yyyy-MM-dd_WriteLog.log, with one line per call: [yyyy-MM-dd
            // HH:mm:ss] followed by the message.
            string[] lines = File.ReadAllLines(dir + DateTime.Now.ToString("yyyy-MM-dd") + "_WriteLog.log");
            Assert.Equal(2, lines.Length);
            Assert.Matches("^\\[\\d{4}-\\d\\d-\\d\\d \\d\\d:\\d\\d:\\d\\d\\]first$", lines[0]);
            Assert.EndsWith("]second", lines[1]);
        }

        [Fact]
        public void DirectWriteLogKeepsTheLinesOfWritersAtTheSameTime()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + "/";

            // Two hundred writers run at once; a count of 200 lines shows that none was lost or
            // merged into another.
            System.Threading.Tasks.Parallel.For(0, 200, i => Log.DirectWriteLog(dir, "line " + i));

            Assert.Equal(200, File.ReadAllLines(dir + DateTime.Now.ToString("yyyy-MM-dd") + "_WriteLog.log").Length);
        }

        [Fact]
        public void BinaryContentIsWrittenAsAnAttachment()
        {
            // The space in "a b.pdf" is encoded as %20 in the header.
            new BinaryContentResult { Content = new byte[] { 1, 2, 3 }, ContentType = "application/pdf", FileName = "a b.pdf" }.ExecuteResult(home.ControllerContext);

            FakeResponse response = (FakeResponse)context.Response;
            Assert.Equal("application/pdf", response.ContentType);
            Assert.Equal("attachment; filename=a%20b.pdf", response.AddedHeaders["content-disposition"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, response.Written.ToArray());
        }

        [Fact]
        public void ImageIsWrittenFromBytesOrElseFromTheFile()
        {
            FakeResponse response = (FakeResponse)context.Response;

            new ImageResult(new byte[] { 9, 8 }, "image/png").ExecuteResult(home.ControllerContext);
            Assert.Equal("image/png", response.ContentType);
            Assert.Equal(new byte[] { 9, 8 }, response.Written.ToArray());
            Assert.Null(response.TransmittedFile);

            // Only the file name and content type are checked here, since Written may still hold
            // the bytes of the first result.
            new ImageResult("/srv/logo.gif", "image/gif").ExecuteResult(home.ControllerContext);
            Assert.Equal("image/gif", response.ContentType);
            Assert.Equal("/srv/logo.gif", response.TransmittedFile);
        }

        [Fact]
        public void ModelBindersAreRegisteredAndBindTheSessionCopy()
        {
            // Application_Start is a non-public instance method, so it is invoked by reflection;
            // the binders it registers stay in the static ModelBinders.Binders for the rest of the
            // process.
            typeof(MvcApplication).GetMethod("Application_Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new MvcApplication(), null);
            UserInfo signedIn = new UserInfo("admin");
            context.Session["_user_info_"] = signedIn;

            // With a user already in the session, the binder hands back that same object.
            Assert.Same(signedIn, ModelBinders.Binders.GetBinder(typeof(UserInfo)).BindModel(home.ControllerContext, Binding(null)));
            Assert.IsType<ComnInfoModelBinder>(ModelBinders.Binders.GetBinder(typeof(ComnInfo)));
        }

        [Fact]
        public void ModelBindersCreateAndStoreACopyInANewSession()
        {
            // In an empty session each binder creates its object and stores it, under _user_info_
            // and _comn_info, so a second bind returns the stored one.
            object user = new UserInfoModelBinder().BindModel(home.ControllerContext, Binding(null));
            object comn = new ComnInfoModelBinder().BindModel(home.ControllerContext, Binding(null));

            Assert.Same(user, context.Session["_user_info_"]);
            Assert.Same(comn, context.Session["_comn_info"]);
            Assert.Same(comn, new ComnInfoModelBinder().BindModel(home.ControllerContext, Binding(null)));
        }

        [Fact]
        public void ModelBindersRefuseToUpdateAnExistingModel()
        {
            // Binding onto a model that already exists throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new UserInfoModelBinder().BindModel(home.ControllerContext, Binding(new UserInfo())));
            Assert.Throws<InvalidOperationException>(() => new ComnInfoModelBinder().BindModel(home.ControllerContext, Binding(new ComnInfo())));
        }

        [Fact]
        public void ManagersUseTheServiceGivenToInit()
        {
            // Init replaces a process-wide service, so the finally block puts the real
            // CommonService and UserService back for later tests.
            try
            {
                ComnInfoManager.Init(new FakeCommonService());
                UserInfoManager.Init(new FakeUserService());

                Assert.Equal("u1/SYS_User", ComnInfoManager.Instance().GetButtonAuth("u1", "SYS_User"));
                UserInfo user = UserInfoManager.Instance().GetUserInfo("u1");
                Assert.Equal("Fake u1", user.UserName);
                // Menu names are translated into the user's culture; a name with no entry stays.
                Assert.Equal("User Management", user.UserMenuList[0].MenuName);
                Assert.Equal("Unlisted", user.UserMenuList[1].MenuName);
            }
            finally
            {
                ComnInfoManager.Init(new CommonService());
                UserInfoManager.Init(new UserService());
            }
        }

        [Fact]
        public void ManagersRefuseANullService()
        {
            // Assert.Throws needs exactly System.Exception; a subclass such as
            // ArgumentNullException would fail the test.
            Assert.Throws<Exception>(() => ComnInfoManager.Init(null));
            Assert.Throws<Exception>(() => UserInfoManager.Init(null));
        }
    }

    /// <summary>
    /// The company code comes from the site's database (created by the site start).
    /// </summary>
    [Collection("Site")]
    public class CompanyCodeTests
    {
        [Fact]
        public void CompanyCodeComesFromTheDepartment()
        {
            // Points the AppDomain's DataDirectory at src/App_Data, where the started site keeps
            // its database.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(SiteFixture.Root, "src/App_Data"));

            // The site's data maps department D2000 to company C200.
            Assert.Equal("C200", new HomeController().GetCompanyCode("D2000"));
        }
    }
}
