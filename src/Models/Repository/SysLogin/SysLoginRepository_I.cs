namespace BRIDEREX.Models.Repository.SysLogin
{
    /// <summary>
    /// Data access for the login page: checks credentials and records each login.
    /// </summary>
    public interface SysLoginRepository_I
    {
        /// <summary>
        /// 사용자 validation
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strPwd"></param>
        /// <returns></returns>
        string ValidateUser(string strUserId, string strPwd);

        /// <summary>
        /// 사용자 로그인 히스토리 저장
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strUserIp"></param>
        /// <param name="strUserAgent"></param>
        /// <param name="strUserCulture"></param>
        void SetHisLogin(string strUserId, string strUserIp, string strUserAgent, string strUserCulture);
    }
}
