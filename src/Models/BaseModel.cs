/*
 * View model base holding the signed-in user, which BaseController.PrepareModel sets, plus a menu
 * name and its own ButtonAuth that hides the one in ComnModel.
 */
namespace BRIDEREX.Models
{
    public class BaseModel : ComnModel
    {
        private UserInfo _userInfo;

        private string _menuName;

        private string _buttonAuth;

        public UserInfo UserInfo
        {
            get { return _userInfo; }
            set { _userInfo = value; }
        }

		public string MenuName
		{
			get { return _menuName; }
			set { _menuName = value; }
		}

		public string ButtonAuth
		{
			get { return _buttonAuth; }
			set { _buttonAuth = value; }
		}
    }
}
