namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IPlatformTransaction
    {
        /// <summary>The platforms (operating systems and versions) the OS templates offer.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.CustomerAccountSetting.Dto.PlatFormDto> GetPlatforms();
    }
}
