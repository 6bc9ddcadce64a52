/*
 * This class has no members, so the interface it implements declares none; GEMCARDController
 * receives one.
 */
using System.Web;

using BRIDEREX;
using BRIDEREX.Models.Model.GEMCARD;
using BRIDEREX.Models.Dto.GEMCARD;
using IBatisNet.DataMapper;


namespace BRIDEREX.Models.Repository.GEMCARD
{
    public class GEMCARDRepository : GEMCARDRepository_I
    {
    }
}
