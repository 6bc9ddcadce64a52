/*
 * Declares the interface LSMRepository_I, which has no members to implement.
 */
namespace BRIDEREX.Models.Repository.LSM
{
    public interface LSMRepository_I
    {
    }
}
