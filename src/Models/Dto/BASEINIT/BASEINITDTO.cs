/*
 * Data object for code entries, extending CommonDto; BaseController.getLanguageItems overwrites
 * CodeName with a translated label whenever a matching resource exists.
 */
namespace BRIDEREX.Models.Dto.BASEINIT
{
	public class BASEINITDto : CommonDto
	{
		private string _upCodeName;

		private string _sUpCode;

		private string _sCodeName;

		private string _codeName;

		public string UpCodeName
		{
			get { return _upCodeName; }
			set { _upCodeName = value; }
		}

		public string SUpCode
		{
			get { return _sUpCode; }
			set { _sUpCode = value; }
		}

		public string SCodeName
		{
			get { return _sCodeName; }
			set { _sCodeName = value; }
		}

		public string CodeName
		{
			get { return _codeName; }
			set { _codeName = value; }
		}
	}
}
