/*
 * Serves the SYS_User screen behind the session-expiry filter. Index redirects to SYS_User, which
 * loads the current user's button rights under that menu id into a DTO and renders it inside the
 * model wrapper.
 */
using System;
using System.Web;
using System.Web.Mvc;

using BRIDEREX.Models.Repository.SYSTEM;
using BRIDEREX.Models.Model.SYSTEM;
using BRIDEREX.Models.Dto.SYSTEM;
using BRIDEREX.Filters;

namespace BRIDEREX.Controllers 
{
    [SessionExpireFilter]
    public class SYSTEMController : BaseController
    {
        #region Members

        SYSTEMRepository_I repository;

        #endregion

        #region Constructors

        public SYSTEMController(SYSTEMRepository_I repository)
        {
            this.repository = repository;
        }

        #endregion

        #region Index Action

        public ActionResult Index()
        {
            return RedirectToAction("SYS_User");
        }

        #endregion

        public ActionResult SYS_User()
        {
            SYSTEMDto systemDto = new SYSTEMDto();
            systemDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "SYS_User");
            return View(PrepareModel(new SYSTEMModel(systemDto)));
        }
    }
}
