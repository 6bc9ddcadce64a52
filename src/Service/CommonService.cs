/*
 * Fetches a user's button permissions for one menu by running "Common.UserButton" with the user
 * and menu ids and returning its single string result.
 */
using System.Web.Security;
using BRIDEREX.Models.Dto;
using BRIDEREX.Models.Dto.SysLogin;
using IBatisNet.DataMapper;

namespace BRIDEREX.Service
{
    public class CommonService : ICommonService
    {
        public string GetButtonAuth(string strUserId, string strMenuId)
        {
            CommonDto dto;
            dto = new CommonDto();

            dto.UserId = strUserId;
            dto.MenuId = strMenuId;

            return (string)Mapper.Instance().QueryForObject("Common.UserButton", dto);
        }
    }
}
