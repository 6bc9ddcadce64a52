namespace BRIDEREX.Models.Dto.SysLogin
{
    /// <summary>
    /// Login user: the credentials and their check result, the login history fields and the
    /// profile that fills the session UserInfo.
    /// </summary>
    public class SysDto
    {
        public string UserId { get; set; }

        public string Pwd { get; set; }

        public string Valid { get; set; }

        public string UserIp { get; set; }

        public string UserAgent { get; set; }

        public string UserCulture { get; set; }

        public string UserName { get; set; }

        public string DefDeptCode { get; set; }

        public string DefPostCode { get; set; }

        public string AuthCode { get; set; }

        public string DefCulture { get; set; }

        public string DefUpDeptCode { get; set; }

        public string DefTime { get; set; }
    }
}
