namespace BRARENEX.Common.Helpers.Extensions
{
    public partial class ServiceResponse<T>
    {
    }
}
