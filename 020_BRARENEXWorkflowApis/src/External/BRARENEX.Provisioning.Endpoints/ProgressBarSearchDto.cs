namespace BRARENEX.Provisioning.Endpoints
{
    public partial class ProgressBarSearchDto
    {
        /// <summary>The kind of entity whose provisioning progress is asked for.</summary>
        public string EntityType { get; set; }
        public int EntityId { get; set; }
    }
}
