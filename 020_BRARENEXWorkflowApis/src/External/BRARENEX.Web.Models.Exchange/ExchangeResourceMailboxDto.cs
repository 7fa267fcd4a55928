namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxDto
    {
        public string DisplayName { get; set; }
    }
}
