namespace BRARENEX.Core.Constants
{
    public partial class ApiSuccessResponse
    {
    }
}
