/*
 * Login data access through the iBATIS mapper, covering credential checks and login history.
 */
using System.Security.Cryptography;
using System.Web.Security;
using IBatisNet.DataMapper;
using BRIDEREX.Models.Dto.Home;
using BRIDEREX.Models.Dto.SysLogin;

namespace BRIDEREX.Models.Repository.SysLogin
{
    public class SysLoginRepository : SysLoginRepository_I
    {
        /// <summary>
        /// Runs "Sys.ValidateUser" with the id and password and returns the matched row's Valid
        /// value, or "Non" when no row comes back.
        /// </summary>
        public string ValidateUser(string strUserId, string strPwd)
        {
            ISqlMapper mapper = Mapper.Instance();
            string sqlName = "Sys.ValidateUser";

            SysDto item;
            SysDto dto = new SysDto();
            dto.UserId = strUserId;
            dto.Pwd = strPwd;
            item = (SysDto)mapper.QueryForObject(sqlName, dto);

            if (item != null)
            {
                return item.Valid;
            }
            else
            {
                return "Non";
            }
        }
        public void SetHisLogin(string strUserId, string strUserIp, string strUserAgent, string strUserCulture)
        {
            // IP, agent and culture are cut to at most 20, 500 and 20 characters before the
            // "Account.SetHisLogin" insert, so a 600-character agent keeps only its first 500.
            if (strUserIp.Length > 20) strUserIp = strUserIp.Substring(0, 20);
            if (strUserAgent.Length > 500) strUserAgent = strUserAgent.Substring(0, 500);
            if (strUserCulture.Length > 20) strUserCulture = strUserCulture.Substring(0, 20);

            ISqlMapper mapper = Mapper.Instance();
            string sqlName = "Account.SetHisLogin";
            SysDto item;
            item = new SysDto();
            item.UserId = strUserId;
            item.UserIp = strUserIp;
            item.UserAgent = strUserAgent;
            item.UserCulture = strUserCulture;
            
            mapper.Insert(sqlName, item);
        }
        
    }
}
