/*
 * DTO base that adds a button permission string to BaseDto.
 */
namespace BRIDEREX.Models.Dto
{
    public class CommonDto : BaseDto
    {
        private string _buttonAuth;

        public string ButtonAuth
        {
            get { return _buttonAuth; }
            set { _buttonAuth = value; }
        }
    }
}
