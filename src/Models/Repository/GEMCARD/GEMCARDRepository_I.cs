/*
 * Declares the interface GEMCARDRepository_I, which has no members to implement.
 */
namespace BRIDEREX.Models.Repository.GEMCARD
{
    public interface GEMCARDRepository_I
    {
    }
}
