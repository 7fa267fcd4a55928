namespace BRARENEX.Workflow.Apis.Models.Trigges
{
    /// <summary>
    /// A kind of object a trigger can watch.
    /// </summary>
    public class TriggerEntityDto
    {
        public int TriggerEntityId { get; set; }
        public string Name { get; set; }
    }
}
