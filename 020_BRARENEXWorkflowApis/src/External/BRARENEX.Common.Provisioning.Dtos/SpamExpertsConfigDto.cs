namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// A user's account at the SpamExperts mail filter (its API).
    /// </summary>
    public partial class SpamExpertsConfigDto
    {
        public int UserId { get; set; }
        public string ApiUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
