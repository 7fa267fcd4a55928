namespace BRARENEX.Workflow.Apis.Models.Users
{
    /// <summary>
    /// A gateway as one user pays through it.
    /// </summary>
    public partial class UserGatewayDto
    {
        public int UserId { get; set; }
        public int GatewayId { get; set; }
        public string LoginGatewayCode { get; set; }
        public string CurrencyCode { get; set; }
        public string Currency { get; set; }
    }
}
