/*
 * Builds the UserInfo used after login from the user service. The user's record fills the fields,
 * and the menu list is loaded with names translated into the user's culture. Instance() creates
 * one shared instance lazily. Init replaces that instance's service, which is otherwise a new
 * UserService.
 */
using System;
using System.Collections.Generic;
using System.Text;

using BRIDEREX.Service;
using BRIDEREX.Models.Dto.SysLogin;
using BRIDEREX.Models.Dto.Home;

namespace BRIDEREX
{
    public class UserInfoManager
    {
        private IUserService UserService = new UserService();
        private static UserInfoManager userInfoManager;

        public UserInfo GetUserInfo(string strUserId)
        {
            SysDto sysDto = UserService.GetUser(strUserId);

            if (sysDto == null)
            {
                // For an id with no record, callers get an empty UserInfo with every field null,
                // not null itself.
                return new UserInfo();
            }
            else
            {
                UserInfo userInfo = new UserInfo(sysDto.UserId, sysDto.UserName, sysDto.DefDeptCode, sysDto.DefPostCode, 
                    sysDto.AuthCode, sysDto.DefCulture, sysDto.DefUpDeptCode, sysDto.DefTime);

                // The menu query uses the record's own id and auth code, and the translation uses
                // its culture.
                userInfo.UserMenuList = GetMenuList(sysDto.UserId, sysDto.AuthCode, sysDto.DefCulture);

                return userInfo;
            }
        }

        public IList<LeftMenuDto> GetMenuList(string strUserId, string strAuthCode, string strDefCulture)
        {
            IList<LeftMenuDto> leftMenuDto = UserService.GetMenuList(strUserId, strAuthCode);
 
            // Menu names in the database are resource keys. A name "Main" is looked up as
            // "KEY_Main", and a missing key keeps the name from the database.
            for (int idx = 0; idx < leftMenuDto.Count; idx++)
            {
                // A null DefCulture makes the CultureInfo constructor throw on the first entry,
                // before any name is translated.
                string str = Resources.Resource.ResourceManager.GetString("KEY_" + leftMenuDto[idx].MenuName, new System.Globalization.CultureInfo(strDefCulture));
                if (str != null) leftMenuDto[idx].MenuName = str;
            }

            return leftMenuDto;
        }

        public string GetCompanyCode(string strDeptCode)
        {
            return UserService.GetCompanyCode(strDeptCode);
        }

        #region Singleton Logic

        public static void Init(IUserService service)
        {
            if (service == null)
            {
                throw new Exception("UserInfoManager.Init... IUserRepository가 null입니다!");
            }
            // Init works on the lazily created instance, so it replaces the service whether or not
            // Instance() was called before.
            Instance().UserService = service;
        }

        public static UserInfoManager Instance()
        {
            if (userInfoManager == null)
            {
                userInfoManager = new UserInfoManager();
            }

            return userInfoManager;
        }

        #endregion
    }
}
