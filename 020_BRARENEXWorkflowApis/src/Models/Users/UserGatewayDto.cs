namespace BRARENEX.Workflow.Apis.Models.Users
{
    public partial class UserGatewayDto
    {
        public string LoginGatewayCode { get; set; }
        public string CurrencyCode { get; set; }
        public string Currency { get; set; }
    }
}
