/*
 * Catches an expired session. When the server has just started a new session but the request still
 * sent an ASP.NET session cookie, the user is sent to log off before the action runs.
 */
using System.Web;
using System.Web.Mvc;

namespace BRIDEREX.Filters
{
    public class SessionExpireFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            HttpContext ctx = HttpContext.Current;

            if ((ctx.Session != null) && (ctx.Session.IsNewSession))
            {
                string sCookie = ctx.Request.Headers["Cookie"];

                if ((sCookie != null) && (sCookie.IndexOf("ASP.NET_SessionId") >= 0))
                {
                    ctx.Response.Redirect("~/SysLogin/LogOff");
                }
            }

            base.OnActionExecuting(filterContext);
        }
    }
}
