/*
 * Serves three screens of one workflow: entry, approval and review. Each is built the same way. A
 * fresh DTO receives the current user's button rights under that screen's menu id, then is wrapped
 * in the model and rendered with the view named after the action. Index redirects to the entry
 * screen.
 */
using System;
using System.Web;
using System.Web.Mvc;

using BRIDEREX.Models.Model.LSM;
using BRIDEREX.Models.Dto.LSM;
using BRIDEREX.Models.Repository.LSM;

namespace BRIDEREX.Controllers 
{
    [HandleError]
    public class LSMController : BaseController
    {
        #region Members

        LSMRepository_I repository;

        #endregion

        #region Constructors

        public LSMController(LSMRepository_I repository)
        {
            this.repository = repository;
        }

        #endregion

        #region Index Action

        public ActionResult Index()
        {
            return RedirectToAction("LSM_Enter");
        }

        #endregion
        
        #region Action Main Code

        public ActionResult LSM_Enter()
        {
            LSMDto lsmDto = new LSMDto();
            // Each workflow screen looks up rights under its own menu id.
            lsmDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "LSM_Enter");
            return View(PrepareModel(new LSMModel(lsmDto)));
        }

        public ActionResult LSM_Approval()
        {
            LSMDto lsmDto = new LSMDto();
            // This is a separate lookup from the entry screen's, under its own menu id.
            lsmDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "LSM_Approval");
            return View(PrepareModel(new LSMModel(lsmDto)));
        }

        public ActionResult LSM_Review()
        {
            LSMDto lsmDto = new LSMDto();
            lsmDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "LSM_Review");
            return View(PrepareModel(new LSMModel(lsmDto)));
        }

        #endregion
    }
}
