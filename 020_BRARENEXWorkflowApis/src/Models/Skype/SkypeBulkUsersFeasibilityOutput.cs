/*
 * Answers a bulk Skype user feasibility check with the server resources, how many users fit, and
 * messages. The message list stays null until it is assigned.
 */
namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeBulkUsersFeasibilityOutput
    {
        public BRARENEX.Workflow.Apis.Models.Results.ServerResourcesOutput ServerResourcesOutput { get; set; }
        public int FeasibleUsersCount { get; set; }
        public System.Collections.Generic.List<string> Messages { get; set; }
    }
}
