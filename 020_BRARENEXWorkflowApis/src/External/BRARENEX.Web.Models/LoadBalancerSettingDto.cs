namespace BRARENEX.Web.Models
{
    public partial class LoadBalancerSettingDto
    {
        public int UserId { get; set; }
        /// <summary>"Auto" (the least loaded server of others) or "Manual" (the customer's own servers).</summary>
        [System.ComponentModel.DataAnnotations.Required]
        public string LoadBalancingChoice { get; set; }
    }
}
