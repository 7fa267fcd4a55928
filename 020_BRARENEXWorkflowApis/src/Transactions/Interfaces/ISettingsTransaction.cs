namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISettingsTransaction
    {
        /// <summary>The system entities of a kind, of one parent and with a name containing name when given.</summary>
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SystemEntityDto> GetSystemEntities(string kind, int? parentId = null, string name = null);
        /// <summary>The credit card type whose pattern the card number matches, or null.</summary>
        int? GetCreditCardTypeId(string creditCardNo);
    }
}
