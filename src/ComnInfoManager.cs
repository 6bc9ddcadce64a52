/*
 * Answers button-rights lookups for a user and menu id by passing them to a common service held by
 * one shared instance. Instance() creates that instance lazily on first use. Init replaces the
 * instance's service and throws on null. Without Init the default CommonService is used.
 */
using System;

using BRIDEREX.Service;

namespace BRIDEREX
{
    public class ComnInfoManager
    {
        private ICommonService CommonService = new CommonService();
        private static ComnInfoManager comnInfoManager;

        public string GetButtonAuth(string strUserId, string strMenuId)
        {
            return CommonService.GetButtonAuth(strUserId, strMenuId);
        }

        #region Singleton Logic

        public static void Init(ICommonService service)
        {
            if (service == null)
            {
                throw new Exception("ComnInfoManager.Init... IComnInfoRepository가 null입니다!");
            }
            Instance().CommonService = service;
        }

        public static ComnInfoManager Instance()
        {
            if (comnInfoManager == null)
            {
                comnInfoManager = new ComnInfoManager();
            }

            return comnInfoManager;
        }

        #endregion
    }
}
