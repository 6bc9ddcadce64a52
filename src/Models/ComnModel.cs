/*
 * Common model root holding a shared CommonDto and a button permission string; the CommonDto
 * constructor chains to the empty one and then assigns Comn.
 */
using System.Web;

using BRIDEREX.Models.Dto;

namespace BRIDEREX.Models
{
    public class ComnModel
    {
        private CommonDto _comn;
        private string _buttonAuth;

        public CommonDto Comn
        {
            get { return _comn; }
            set { _comn = value; }
        }

        public ComnModel()
        { 
        }

        public ComnModel(CommonDto cdto)
            : this()
        {
            Comn = cdto;
        }

		public string ButtonAuth
		{
			get { return _buttonAuth; }
			set { _buttonAuth = value; }
		}

    }
}
