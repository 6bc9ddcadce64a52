/*
 * Declares the interface BASEINITRepository_I, which has no members to implement.
 */
namespace BRIDEREX.Models.Repository.BASEINIT
{
    public interface BASEINITRepository_I
    {
    }
}
