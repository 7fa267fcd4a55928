namespace BRARENEX.Workflow.Apis.Models.Gateway
{
    /// <summary>
    /// A setting of a gateway (an API key, a merchant id), for all users or for one.
    /// </summary>
    public partial class GatewayConfigVariablesDto
    {
        public int GatewayId { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public string VariableName { get; set; }
        public string VariableValue { get; set; }
        public int? UserId { get; set; }
    }
}
