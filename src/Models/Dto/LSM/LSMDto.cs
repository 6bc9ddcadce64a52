/*
 * Adds nothing to CommonDto; the LSM screens set only its button rights.
 */
using System.Web;

using System.Web.Mvc;

namespace BRIDEREX.Models.Dto.LSM
{
    public class LSMDto : CommonDto
    {
    }
}
