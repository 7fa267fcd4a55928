namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxDto
    {
        public object DisplayName { get; set; }
    }
}
