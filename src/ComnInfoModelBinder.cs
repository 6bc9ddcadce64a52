/*
 * Binds a ComnInfo action argument from session state. Each request gets the object stored under
 * one session key. The first request of a session stores a new empty one there, so later actions
 * in that session share and change the same instance.
 */
using System.Web;
using System.Web.Mvc;

namespace BRIDEREX
{
    public class ComnInfoModelBinder : IModelBinder
    {
        private const string comnSessionKey = "_comn_info";

        #region IModelBinder 멤버

        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            if (bindingContext.Model != null)
            {
                throw new System.InvalidOperationException("Cannot updte instances");
            }

            ComnInfo comnInfo = controllerContext.HttpContext.Session[comnSessionKey] as ComnInfo;

            if (comnInfo == null)
            {
                //새로운 빈 객체를 생성한다.
                comnInfo = new ComnInfo();

                controllerContext.HttpContext.Session[comnSessionKey] = comnInfo;
            }

            return comnInfo;
        }

        #endregion
    }
}
