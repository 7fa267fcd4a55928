namespace BRARENEX.Common
{
    public static partial class CurrentUserIsReseller
    {
    }
}
