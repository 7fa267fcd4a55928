namespace BRARENEX.Workflow.Apis.Models.Servers
{
    /// <summary>
    /// A named setting.
    /// </summary>
    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
