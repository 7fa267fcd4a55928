/*
 * A ServerStoreBasDto carries just an id and a name.
 */
namespace BRARENEX.Workflow.Apis.Models.Servers
{
    public partial class ServerStoreBasDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
