/*
 * Reads and changes currency configuration: the default currency, favourites and the details of
 * one currency.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICurrencyTransaction
    {
        void UpdateDefaultCurrencyConfig(int arg0, int currencyId, int arg2, int apiLoginId);
        object GetCurrencyConfig(int arg0);
        BRARENEX.Workflow.Apis.Models.Results.CurrencyDetailsResult GetCurrencyDetails(int arg0, int currencyId);
        /// <summary>
        /// Returns a pair from one call: Item1 is the currency list, Item2 the currency
        /// configuration.
        /// </summary>
        System.Tuple<System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.CurrencyDto>, BRARENEX.Common.Provisioning.Dtos.CurrencyConfigDto> GetCurrencies(int entityId, bool isFavourite);
        void UpdateCurrencyFavoriteState(int currencyId, bool isFavourite, int arg2);
    }
}
