/*
 * Runs three iBATIS.NET mapped statements. They return a user record by id, the user's menu list
 * by id and auth code, and a company code by department code. QueryForObject gives null when no
 * row matches, which UserInfoManager treats as an unknown user.
 */
using System.Collections.Generic;

using BRIDEREX.Models.Dto.SysLogin;
using BRIDEREX.Models.Dto.Home;
using IBatisNet.DataMapper;

namespace BRIDEREX.Service
{
    public class UserService : IUserService
    {
        public SysDto GetUser(string strUserId)
        {
            return (SysDto)Mapper.Instance().QueryForObject("Sys.GetUserInfo", strUserId);
        }

        public IList<LeftMenuDto> GetMenuList(string strUserId, string strAuthCode)
        {
            SysDto sysDto = new SysDto();
            sysDto.UserId = strUserId;
            sysDto.AuthCode = strAuthCode;

            return Mapper.Instance().QueryForList<LeftMenuDto>("Sys.GetUserMenuList", sysDto);
        }

        public string GetCompanyCode(string strDeptCode)
        {
            return (string)Mapper.Instance().QueryForObject("Sys.GetCompanyCode", strDeptCode);
        }
    }
}
