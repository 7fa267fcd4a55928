/*
 * Pairs a Connected yes/no flag with a message text.
 */
namespace BRARENEX.Workflow.Apis.Models.Databases
{
    public class DatabaseConnectivityResultDto
    {
        public bool Connected { get; set; }
        public string Message { get; set; }
    }
}
