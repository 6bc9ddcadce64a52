/*
 * Binds a UserInfo action argument from session state. The object under one session key is
 * returned. A session's first request stores an empty UserInfo there, so actions see an instance
 * with null fields until something replaces it.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace BRIDEREX
{
    public class UserInfoModelBinder : IModelBinder
    {
        private const string userSessionKey = "_user_info_";

        #region IModelBinder 멤버

        public object BindModel(ControllerContext controllerContext, ModelBindingContext bindingContext)
        {
            if (bindingContext.Model != null)
            {
                throw new System.InvalidOperationException("Cannot updte instances");
            }

            UserInfo userInfo = controllerContext.HttpContext.Session[userSessionKey] as UserInfo;

            if (userInfo == null)
            {
                //새로운 빈 객체를 생성한다.
                userInfo = new UserInfo();

                controllerContext.HttpContext.Session[userSessionKey] = userInfo;
            }

            return userInfo;
        }

        #endregion
    }
}
