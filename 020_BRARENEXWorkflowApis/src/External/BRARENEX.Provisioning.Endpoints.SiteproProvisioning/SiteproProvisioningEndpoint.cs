/*
 * Declares the Sitepro provisioning endpoint as a static class with no members.
 */
namespace BRARENEX.Provisioning.Endpoints.SiteproProvisioning
{
    public static class SiteproProvisioningEndpoint
    {
    }
}
