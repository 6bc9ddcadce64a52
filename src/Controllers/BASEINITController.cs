/*
 * Serves the BSI_Code screen behind the session-expiry filter. Index and TestIndex both redirect
 * to BSI_Code, which fills a DTO with the current user's button rights for that screen and renders
 * it inside the model wrapper.
 */
using System;
using System.Web;
using System.Web.Mvc;

using BRIDEREX.Models.Model.BASEINIT;
using BRIDEREX.Models.Dto.BASEINIT;
using BRIDEREX.Models.Repository.BASEINIT;
using BRIDEREX.Filters;

namespace BRIDEREX.Controllers 
{
    [SessionExpireFilter]
    public class BASEINITController : BaseController
    {
        #region Members

        BASEINITRepository_I repository;

        #endregion

        #region Constructors

        public BASEINITController(BASEINITRepository_I repository)
        {
            this.repository = repository;
        }

        #endregion

        #region Index Action

        public ActionResult Index()
        {
            return RedirectToAction("BSI_Code");
        }

        #endregion

        #region Test Action

        public ActionResult TestIndex()
        {
            return RedirectToAction("BSI_Code");
        }

        public ActionResult BSI_Code()
        {
            BASEINITDto baseInitDto = new BASEINITDto();
            // Button rights are read under this screen's own menu id.
            baseInitDto.ButtonAuth = ComnInfoManager.Instance().GetButtonAuth(this.UserInfo.UserId, "BSI_Code");
            // PrepareModel comes from BaseController, and the view reaches the DTO through the
            // model's BASEINITD property.
            return View(PrepareModel(new BASEINITModel(baseInitDto)));
        }

        #endregion
    }
}
