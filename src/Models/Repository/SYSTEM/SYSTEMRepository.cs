/*
 * This class has no members, so its interface declares none; SYSTEMController receives one.
 */
using System.Web;

using BRIDEREX;
using BRIDEREX.Models.Model.SYSTEM;
using BRIDEREX.Models.Dto.SYSTEM;
using IBatisNet.DataMapper;


namespace BRIDEREX.Models.Repository.SYSTEM
{
    public class SYSTEMRepository : SYSTEMRepository_I
    {
    }
}
