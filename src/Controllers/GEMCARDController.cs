/*
 * Serves the card-use screen and defines the per-user record kept for the rest of the application.
 * Index redirects to GEM_CardUse. That action builds a DTO with the user's button rights for its
 * menu id plus two dropdown lists, wraps it in a model and renders the view. UserInfo holds the
 * user attributes loaded at login and the user's menu list. UserInfoManager fills it from the user
 * service, and a model binder hands it to actions from session state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

using BRIDEREX.Models.Model.GEMCARD;
using BRIDEREX.Models.Dto.GEMCARD;
using BRIDEREX.Models.Repository.GEMCARD;

namespace BRIDEREX.Controllers 
{
    [HandleError]
    public class GEMCARDController : BaseController
    {
        #region Members

        GEMCARDRepository_I repository;

        #endregion

        #region Constructors

        public GEMCARDController(GEMCARDRepository_I repository)
        {
            this.repository = repository;
        }

        #endregion

        #region Index Action

        public ActionResult Index()
        {
            // Redirects to the card use screen of this same controller.
            return RedirectToAction("GEM_CardUse");
        }

        #endregion

        #region Action Main Code

        public ActionResult GEM_CardUse()
        {
            GEMCARDDto gemCardDto = new GEMCARDDto();
            // Button rights are looked up under this screen's own menu id.
            gemCardDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "GEM_CardUse");
            // A SelectList over plain strings uses each string as both value and text. "15" is
            // preselected, so a form posted without a change sends 15.
            gemCardDto.CorpCardList = new SelectList(new[] { "10", "15", "25", "50", "100", "1000" }, "15");
            // Built the same way, with "No" preselected.
            gemCardDto.YesNoList = new SelectList(new[] { "No", "Yes" }, "No");
            return View(PrepareModel(new GEMCARDModel(gemCardDto)));
        }

        #endregion
    }
}

namespace BRIDEREX
{
    /// <summary>
    /// Every field starts null, and which ones get set depends on the constructor used.
    /// UserInfoManager fills the eight-argument form from the user record. The no-argument form is
    /// what the session binder hands out before anything replaces it.
    /// </summary>
    public class UserInfo
    {
        private string _UserId;
        private string _UserName;
        private string _DefDeptCode;
        private string _DefPostCode;
        private string _DefCulture;

        private string _AuthCode;
        private string _DefUpDeptCode;
        private string _DefTime;

        /// <summary>
        /// Left-menu entries for the user, with names already translated into the user's culture by
        /// UserInfoManager.GetMenuList; null until set.
        /// </summary>
        private IList<BRIDEREX.Models.Dto.Home.LeftMenuDto> _UserMenuList;

        public UserInfo()
        {
        }

        public UserInfo(string strUserId)
        {
            this.UserId = strUserId;
        }

        public UserInfo(string strUserId, string strUserName)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
        }

        public UserInfo(string strUserId, string strUserName, string strDefDeptCode)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
        }

        public UserInfo(string strUserId, string strUserName, string strDefDeptCode, string strDefPostCode)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
            this.DefPostCode = strDefPostCode;
        }

        public UserInfo(string strUserId, string strUserName, string strDefDeptCode, string strDefPostCode, string strAuthCode)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
            this.DefPostCode = strDefPostCode;
            this.AuthCode = strAuthCode;
        }

        /// <summary>
        /// The parameter order puts the auth code fifth and the culture sixth, so callers must keep
        /// that order even though the assignments below differ.
        /// </summary>
        public UserInfo(string strUserId, string strUserName, string strDefDeptCode, string strDefPostCode, string strAuthCode, string strDefCulture)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
            this.DefPostCode = strDefPostCode;
            this.DefCulture = strDefCulture;
            this.AuthCode = strAuthCode;
        }

        public UserInfo(string strUserId, string strUserName, string strDefDeptCode, string strDefPostCode, string strAuthCode, string strDefCulture,
            string strDefUpDeptCode)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
            this.DefPostCode = strDefPostCode;
            this.DefCulture = strDefCulture;
            this.AuthCode = strAuthCode;
            this.DefUpDeptCode = strDefUpDeptCode;
        }

        public UserInfo(string strUserId, string strUserName, string strDefDeptCode, string strDefPostCode, string strAuthCode, string strDefCulture,
            string strDefUpDeptCode, string strDefTime)
        {
            this.UserId = strUserId;
            this.UserName = strUserName;
            this.DefDeptCode = strDefDeptCode;
            this.DefPostCode = strDefPostCode;
            this.DefCulture = strDefCulture;
            this.AuthCode = strAuthCode;
            this.DefUpDeptCode = strDefUpDeptCode;
            this.DefTime = strDefTime;
        }

        /// <summary>
        /// The key used for button-rights lookups, the login history row and the menu query.
        /// </summary>
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string DefDeptCode
        {
            get { return _DefDeptCode; }
            set { _DefDeptCode = value; }
        }

        public string DefPostCode
        {
            get { return _DefPostCode; }
            set { _DefPostCode = value; }
        }

        /// <summary>
        /// Culture name passed to CultureInfo during login; a null or unknown name makes that login
        /// step throw.
        /// </summary>
        public string DefCulture
        {
            get { return _DefCulture; }
            set { _DefCulture = value; }
        }

        /// <summary>
        /// Sent along with the user id when the menu list is loaded.
        /// </summary>
        public string AuthCode
        {
            get { return _AuthCode; }
            set { _AuthCode = value; }
        }

        public string DefUpDeptCode
        {
            get { return _DefUpDeptCode; }
            set { _DefUpDeptCode = value; }
        }

        public string DefTime
        {
            get { return _DefTime; }
            set { _DefTime = value; }
        }

        public IList<BRIDEREX.Models.Dto.Home.LeftMenuDto> UserMenuList
        {
            get { return _UserMenuList; }
            set { _UserMenuList = value; }
        }
    }
}
