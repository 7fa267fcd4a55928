namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    /// <summary>
    /// A payment gateway an owner offers its users.
    /// </summary>
    public partial class GatewayDto
    {
        public int Id { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }
        /// <summary>The code users sign in to the gateway with (LoginGatewayCode).</summary>
        public string GatewayCode { get; set; }
        /// <summary>"Test" or "Live".</summary>
        public string Mode { get; set; }
        public bool IsEnabled { get; set; }
        public int CurrencyId { get; set; }
    }
}
