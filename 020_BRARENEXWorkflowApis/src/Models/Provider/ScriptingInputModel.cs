namespace BRARENEX.Workflow.Apis.Models.Provider
{
    /// <summary>
    /// Whether a website runs a scripting engine (the route names it: php, asp, cgi, ...), and
    /// which version.
    /// </summary>
    public partial class ScriptingInputModel
    {
        public bool Enabled { get; set; }
        public string Version { get; set; }
    }
}
