namespace BRIDEREX
{
    /// <summary>
    /// Common information kept in session and bound by ComnInfoModelBinder.
    /// </summary>
    public class ComnInfo
    {
    }
}
