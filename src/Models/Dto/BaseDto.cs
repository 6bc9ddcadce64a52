/*
 * Data object with two settable strings, UserId and MenuId.
 */
namespace BRIDEREX.Models.Dto
{
    public class BaseDto
    {
        public string UserId { get; set; }

        public string MenuId { get; set; }
    }
}
