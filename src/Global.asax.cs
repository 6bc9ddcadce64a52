/*
 * Registers the one Default route: a URL maps to controller, action and optional id, defaulting to
 * Home/Index.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace BRIDEREX
{
    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }
            );
        }
    }
}
