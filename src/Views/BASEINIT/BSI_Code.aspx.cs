/*
 * Code-behind for the BSI_Code view. Page_Load is empty, so loading the page runs no code from
 * this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace BRIDEREX.Views.BASEINIT
{
    public partial class BSI_Codeaspx : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
