/*
 * Home screen and its frames. The session-expiry filter runs before every action, and Index sends
 * visitors to the SysLogin LogOn action. Each frame action renders its view with a new HomeModel,
 * which carries the current user attached through PrepareModel.
 */
using System;
using System.Web.Mvc;
using System.Web;
using BRIDEREX.Models;
using BRIDEREX.Models.Model.Home;
using BRIDEREX.Filters;

using BRIDEREX.Models.Model.SysLogin;
using BRIDEREX.Controllers;





using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Printing;
using System.Drawing.Imaging;



namespace BRIDEREX.Controllers
{
    [SessionExpireFilter]
    public class HomeController : BaseController
    {

        public ActionResult Index()
        {
            // No route values are passed to LogOn.
            return RedirectToAction("LogOn", "SysLogin", null);
            

        }

        public ActionResult Main()
        {
            return View(PrepareModel(new HomeModel()));
        }
        public ActionResult MainFrame()
        {
            return View(PrepareModel(new HomeModel()));
        }

        public ActionResult TopFrame()
        {
            return View(PrepareModel(new HomeModel()));
        }
        public ActionResult LeftFrame()
        {
            return View(PrepareModel(new HomeModel()));
        }
        public ActionResult WorkFrame()
        {
            return View(PrepareModel(new HomeModel()));
        }
    }
}
