using System.Collections.Generic;
using BRIDEREX.Models.Repository.SysLogin;
using BRIDEREX.Models.Dto.SysLogin;
using BRIDEREX.Models.Dto.Home;
using System.Web.Mvc;

namespace BRIDEREX.Service
{
    /// <summary>
    /// Loads what a signed-in user needs after login: their record, menus and company code.
    /// </summary>
    public interface IUserService
    {
        /// <summary>
        /// 사용자 정보 가져오기
        /// </summary>
        /// <param name="strUserId"></param>
        /// <returns></returns>
        SysDto GetUser(string strUserId);

        /// <summary>
        /// 메뉴 조회
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strAuthCode"></param>
        /// <returns></returns>
        IList<LeftMenuDto> GetMenuList(string strUserId, string strAuthCode);

        /// <summary>
        /// 회사코드 조회
        /// </summary>
        /// <param name="strDeptCode"></param>
        /// <returns></returns>
        string GetCompanyCode(string strDeptCode);

    }
}
