/*
 * This class has no members, so the interface it implements declares none; BASEINITController
 * receives one.
 */
using System.Web;

using BRIDEREX;
using BRIDEREX.Models.Model.BASEINIT;
using BRIDEREX.Models.Dto.BASEINIT;
using IBatisNet.DataMapper;


namespace BRIDEREX.Models.Repository.BASEINIT
{
    public class BASEINITRepository : BASEINITRepository_I
    {
    }
}
