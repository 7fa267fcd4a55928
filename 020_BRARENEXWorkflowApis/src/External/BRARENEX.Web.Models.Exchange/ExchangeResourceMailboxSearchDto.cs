namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxSearchDto
    {
        public object OwnerUpn { get; set; }
        public object OrganizationId { get; set; }
        public int OwnerADUserId { get; set; }
    }
}
