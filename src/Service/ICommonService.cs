/*
 * Declares a service contract that returns a user's button authorization string for one menu.
 */
using System.Web;
using BRIDEREX.Models.Repository.SysLogin;

namespace BRIDEREX.Service
{
    public interface ICommonService
    {
        string GetButtonAuth(string strUserId, string strMenuId);
    }
}
