/*
 * This class has no members, so its interface declares none; LSMController receives one.
 */
using System.Web;

using BRIDEREX;
using BRIDEREX.Models.Model.LSM;
using BRIDEREX.Models.Dto.LSM;
using IBatisNet.DataMapper;


namespace BRIDEREX.Models.Repository.LSM
{
    public class LSMRepository : LSMRepository_I
    {
    }
}
