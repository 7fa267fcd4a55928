namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDomainRegistrantsTransaction
    {
        void DeleteRegistrant(int registrantId);
        BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantDto GetDomainRegistrantDetails(int registrantId);
        void UpdateDomainRegistrant(int registrantId, BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantEnableDisableDto input);
        /// <summary>The configuration of the registrar, or of all registrars when registrantId is 0.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantConfigurationDto> GetDomainRegistrantConfiguration(int registrantId);
        /// <summary>Saves how the registrar is reached (adding the registrar when RegistrantId is 0); gives its id.</summary>
        int AddDomainRegistrantConfiguration(BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantConfigurationDto input);
        void SetDomainRegistrantPrivacy(BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantPrivacyDto input);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantPrivacyDto> GetDomainRegistrantPrivacy(int registrantId);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantDto> GetAllDomainRegistrants(BRARENEX.Workflow.Apis.Models.DomainRegistrants.DomainRegistrantSearchDto searchDto);
    }
}
