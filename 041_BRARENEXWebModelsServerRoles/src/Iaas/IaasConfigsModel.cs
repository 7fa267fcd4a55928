namespace BRARENEX.Web.Models.Iaas
{
    /// <summary>
    /// The infrastructure settings shown with the server role form (IaasServerRole.IaasConfig).
    /// </summary>
    public class IaasConfigsModel
    {
    }
}
