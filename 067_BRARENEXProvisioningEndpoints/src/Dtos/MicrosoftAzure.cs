/*
 * Request and reply shapes for the Azure endpoints. MicrosoftAzurePDto holds the subscription,
 * tenant and client credentials. AzureSettingsPDto, CSPAzurePDto and AzureOsTemplatePDto extend it
 * with a resource group, region, customer or action, so those requests carry their own sign-in.
 * The VM requests (add, edit, delete, expand disk) hold only the machine's name and the values to
 * change, with no credentials of their own. The remaining classes wrap lists of subscriptions,
 * resource groups, templates and regions, or a VM's address or status.
 */
namespace BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure
{
    /// <summary>
    /// The subscription the cloud endpoint signs in to.
    /// </summary>
    public class MicrosoftAzurePDto
    {
        public string SubscriptionId { get; set; }
        public string TenantId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class MicrosoftAzureDetailsPDto
    {
        public string[] Subscriptions { get; set; }
        public string[] ResourceGroups { get; set; }
    }

    public class AzureSettingsPDto : MicrosoftAzurePDto
    {
        public string ResourceGroup { get; set; }
        public string Region { get; set; }
    }

    public class CSPAzurePDto : AzureSettingsPDto
    {
        public string CustomerId { get; set; }
        public string Action { get; set; }
    }

    public class AzureOsTemplatePDto : MicrosoftAzurePDto
    {
        public string Region { get; set; }
    }

    public class AzureOsTemplateDetailsPDto
    {
        public string[] Templates { get; set; }
    }

    public class AzureAddVmPDto
    {
        public string VmName { get; set; }
        public string Size { get; set; }
        public string OsTemplate { get; set; }
        public string AdminUserName { get; set; }
        public string AdminPassword { get; set; }
    }

    public class AzureEditVmPDto
    {
        public string VmName { get; set; }
        public string Size { get; set; }
    }

    public class AzureDeleteVmPDto
    {
        public string VmName { get; set; }
    }

    public class AzureExpandHardDrivePDto
    {
        public string VmName { get; set; }
        /// <summary>
        /// Disk size in gigabytes.
        /// </summary>
        public int DiskSizeGb { get; set; }
    }

    public class AzureMachineIpAddressPDto
    {
        public string VmName { get; set; }
        public string IpAddress { get; set; }
    }

    public class AzureVmStatusPDto
    {
        public string VmName { get; set; }
        public string Status { get; set; }
    }

    public class AzureRegionsPDto
    {
        public string[] Regions { get; set; }
    }
}
