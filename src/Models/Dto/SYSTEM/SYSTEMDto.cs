/*
 * Adds nothing to CommonDto; SYS_User sets only the inherited button rights.
 */
using System.Web;

using System.Web.Mvc;

namespace BRIDEREX.Models.Dto.SYSTEM
{
    public class SYSTEMDto : CommonDto
    {
    }
}
