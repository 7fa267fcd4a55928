namespace BRARENEX.Core.Constants
{
    public partial class CoreInjection
    {
    }
}
