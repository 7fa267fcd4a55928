namespace BRARENEX.Workflow.Apis.Models.Users
{
    public partial class UserGatewayDto
    {
        public object LoginGatewayCode { get; set; }
        public string CurrencyCode { get; set; }
        public string Currency { get; set; }
    }
}
