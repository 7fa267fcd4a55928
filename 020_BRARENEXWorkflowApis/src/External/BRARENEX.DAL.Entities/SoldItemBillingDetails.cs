namespace BRARENEX.DAL.Entities
{
    public partial class SoldItemBillingDetails
    {
    }
}
