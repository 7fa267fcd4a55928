namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICurrencyTransaction
    {
        void UpdateDefaultCurrencyConfig(object arg0, object currencyId, int arg2, object apiLoginId);
        object GetCurrencyConfig(object arg0);
        BRARENEX.Workflow.Apis.Models.Results.CurrencyDetailsResult GetCurrencyDetails(object arg0, int currencyId);
        BRARENEX.Workflow.Apis.Models.Results.CurrenciesResult GetCurrencies(object arg0, object isFavourite);
        void UpdateCurrencyFavoriteState(int currencyId, object isFavourite, object arg2);
    }
}
