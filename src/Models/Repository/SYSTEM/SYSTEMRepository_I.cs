/*
 * Declares the interface SYSTEMRepository_I, which has no members to implement.
 */
namespace BRIDEREX.Models.Repository.SYSTEM
{
    public interface SYSTEMRepository_I
    {
    }
}
