/*
 * Builds MVC controllers by name from a Spring.NET object definition file at the site root. Each
 * CreateController call reads objects.xml again and asks the new factory for the object whose id
 * equals the controller name. Ids in that file must therefore match route controller names.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.Routing;
using Spring.Core.IO;
using Spring.Objects.Factory;
using Spring.Objects.Factory.Xml;

namespace BRIDEREX
{
    public class ControllerFactory : IControllerFactory
    {
        #region IControllerFactory 멤버

        public System.Web.Mvc.IController CreateController(System.Web.Routing.RequestContext requestContext, string controllerName)
        {
            // Only these exact spellings are skipped, so "content" in lower case goes on to the
            // lookup.
            if(controllerName.Equals("Images") || controllerName.Equals("images") || controllerName.Equals("Content"))
            {
                return null;
            }
            // A failure while loading the XML or resolving the object is thrown on with its cause.
            try
            {
                IResource resource = new FileSystemResource(requestContext.HttpContext.Request.MapPath("/objects.xml"));
                IObjectFactory factory = new XmlObjectFactory(resource);
                // An object that is found but is not an IController comes back as null rather than
                // throwing.
                return factory.GetObject(controllerName) as IController;
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("The controller '" + controllerName + "' could not be built from objects.xml.", e);
            }
        }

        public void ReleaseController(System.Web.Mvc.IController controller)
        {
            if(controller is IDisposable)
            {
                (controller as IDisposable).Dispose();
            }
        }

        public System.Web.SessionState.SessionStateBehavior GetControllerSessionBehavior(System.Web.Routing.RequestContext requestContext, string controllerName)
        {
            return System.Web.SessionState.SessionStateBehavior.Default;
        }

        #endregion
    }
}
