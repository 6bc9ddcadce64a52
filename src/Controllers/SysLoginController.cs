/*
 * Handles sign-in and sign-out. The posted LogOn checks the id and password with the repository.
 * On success it sets the forms-auth cookie, loads the user's record as the current UserInfo,
 * switches the thread culture to the user's, writes a login history row and keeps the id in a
 * cookie for a week. It answers with a script that opens the main frame in a new window and closes
 * the login window. LogOff clears the auth cookie, abandons the session and shows the form again.
 */
using System.Web.Mvc;
using System.Web;
using BRIDEREX.Models.Repository.SysLogin;
using System.Web.Security;
using BRIDEREX.Models.Model.SysLogin;
using BRIDEREX.Models.Dto.SysLogin;
using System.Threading;
using System;
using System.Globalization;

namespace BRIDEREX.Controllers
{
    [HandleError]
    public class SysLoginController : BaseController
    {
        #region Members

        SysLoginRepository_I repository;
        IFormsAuthentication _FormsAuth;
        public IFormsAuthentication FormsAuth
        {
            get { return _FormsAuth; }
            private set { _FormsAuth = value; }
        }

        #endregion

        #region Constructors

        public SysLoginController(SysLoginRepository_I repository)
        {
            FormsAuth = new FormsAuthenticationService();

            this.repository = repository;
        }

        #endregion
        
        #region Login Function

        public ActionResult LogOn()
        {
            return View(PrepareModel(new SysLoginModel()));
        }

        /// <summary>
        /// This takes precedence over any base overload for SysLoginModel and returns the model as
        /// given.
        /// </summary>
        protected virtual SysLoginModel PrepareModel(SysLoginModel model)
        {
            return model;
        }

        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult LogOn(string strUserId, string strPwd)
        {
            string strRedirectUrl = "";
            SysDto sysDto = new SysDto();

            if (!ValidateLogOn(strUserId, strPwd))
            {
                return View(PrepareModel(new SysLoginModel(sysDto)));
            }

            FormsAuth.SignIn(strUserId, false);

            //세션 사용자 정보를 갱신한다.
            this.UserInfo = UserInfoManager.Instance().GetUserInfo(strUserId);

            //세션 글로벌라이제이션 셋팅 위해 추가...
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(UserInfo.DefCulture);
            // Both thread cultures apply to this request only. A null or unknown DefCulture
            // already throws on the line above, after the auth cookie has been set.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserInfo.DefCulture);

            // Loads the resource set for the user's culture, creating it if needed, without
            // falling back to parent cultures.
            Resources.Resource.ResourceManager.GetResourceSet(new CultureInfo(UserInfo.DefCulture), true, false);

            repository.SetHisLogin(strUserId, Request.UserHostAddress, Request.UserAgent, UserInfo.DefCulture);

            //ID 저장기능 구현
            Response.Cookies["BRIDEREXUserId"].Expires = DateTime.Now.AddDays(7);
            Response.Cookies["BRIDEREXUserId"].Value = strUserId;
        
            strRedirectUrl = "";
            // The script opens /Home/MainFrame in a window named BRIDEREX at 1366 by 760. It then
            // rewrites window.opener and reopens the current window as _parent so that
            // window.close() can close the login page.
            strRedirectUrl += "<script language=javascript>"; 
            strRedirectUrl += "    function open_win() { ";
            strRedirectUrl += "        window.open('/Home/MainFrame','BRIDEREX','toolbar=no,width=1366px,height=760px,left=1,top=1,menubar=no,status=yes,resizable=yes,scrollbars=no'); ";
            strRedirectUrl += "        self.opener = self;";
            strRedirectUrl += "    };";
            strRedirectUrl += "    open_win(); ";
            strRedirectUrl += "    window.opener = window.location.href; ";
            strRedirectUrl += "    window.opener = 'nothing'; ";
            strRedirectUrl += "    window.open('', '_parent', ''); ";
            strRedirectUrl += "    window.close(); ";
            strRedirectUrl += "</script>"; 
            
            return Content(strRedirectUrl);
        }

        private bool ValidateLogOn(string strUserId, string strPwd)
        {
            // The checks stop at the first problem: an empty id, then an empty password, then the
            // repository's result code.
            if (string.IsNullOrEmpty(strUserId))
            {
                ModelState.AddModelError("_FORM", "아이디를 정확하게 입력하세요.");
            }
            else if (string.IsNullOrEmpty(strPwd))
            {
                ModelState.AddModelError("_FORM", "비밀번호를 정확하게 입력하세요.");
            }
            else
            {
                string strReturnCd;

                strReturnCd = repository.ValidateUser(strUserId, strPwd);

                // Only "S" passes. "Non" and "X" add their own messages, and any other code, null
                // included, adds the generic message, which leaves ModelState.IsValid false.
                switch (strReturnCd)
                {
                    case "S":
                        break;
                    case "Non":
                        ModelState.AddModelError("_FORM", "아이디가 존재하지 않습니다.");
                        break;
                    case "X":
                        ModelState.AddModelError("_FORM", "비밀번호가 틀립니다. 관리자에게 문의하세요.");
                        break;
                    default:
                        ModelState.AddModelError("_FORM", "아이디 또는 비밀번호가 정확하지 않거나 로그인 권한이 없습니다.");
                        break;
                }
            }

            return ModelState.IsValid;
        }

        public ActionResult LogOff()
        {
            FormsAuth.SignOut();
            Session.Abandon();

            return RedirectToAction("LogOn");
        }

        public class FormsAuthenticationService : IFormsAuthentication
        {
            public void SignIn(string userId, bool createPersistentCookie)
            {
                FormsAuthentication.SetAuthCookie(userId, createPersistentCookie);
            }
            public void SignOut()
            {
                FormsAuthentication.SignOut();
            }
        }
        public interface IFormsAuthentication
        {
            void SignIn(string userId, bool createPersistentCookie);
            void SignOut();
        }

        #endregion
    }
}
