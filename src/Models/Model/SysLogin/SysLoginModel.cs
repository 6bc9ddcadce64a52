/*
 * Login view model wrapping one SysDto user; the constructor taking a SysDto chains to the empty
 * one, then assigns User.
 */
using System.Web;

using BRIDEREX.Models;
using BRIDEREX.Models.Dto.SysLogin;

namespace BRIDEREX.Models.Model.SysLogin
{
    public class SysLoginModel
    {
        private SysDto _user;
        public SysDto User
        {
            get { return _user; }
            set { _user = value; }
        }

        public SysLoginModel()
        { }


        public SysLoginModel(SysDto User)
            : this()
        {
            this.User = User;
        }
    }
}
