/*
 * Sets up the web application at start. It loads logging from configuration, registers routes,
 * adds session-backed binders for UserInfo and ComnInfo action arguments and installs the
 * Spring-based controller factory. Every unhandled request error is logged with its exception.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using log4net;

namespace BRIDEREX
{ 
    public partial class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            log4net.Config.XmlConfigurator.Configure();
            RegisterRoutes(RouteTable.Routes);
            ModelBinders.Binders.Add(typeof(UserInfo), new UserInfoModelBinder());
            ModelBinders.Binders.Add(typeof(ComnInfo), new ComnInfoModelBinder());

            // From here on, every controller is built from objects.xml instead of by the default
            // factory.
            ControllerBuilder.Current.SetControllerFactory(new ControllerFactory());
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // Unhandled errors go to the "BRIDEREX_Exception" logger. Where they are written
            // depends on the log4net configuration.
            ILog log = log4net.LogManager.GetLogger("BRIDEREX_Exception");
            log.Error(">>>>>>>>>>>>>>>>>>>  BRIDEREX_Exception  <<<<<<<<<<<<<<<<<<<<", Server.GetLastError());
        }
    }
}
