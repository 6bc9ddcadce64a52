/*
 * Home view model adding nothing beyond the inherited user and menu data.
 */
namespace BRIDEREX.Models.Model.Home
{
    public class HomeModel : BaseModel
    {
		public HomeModel()
			: base()
		{
		}
    }
}
