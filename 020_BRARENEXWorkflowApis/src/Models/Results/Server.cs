/*
 * Describes a server by its id, a cluster-provider flag, and the entity services it offers. A
 * service's system name is reached as EntityServices[i].EntityService.SystemName.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Server
    {
        /// <summary>
        /// Starts as an empty list, not null, but the EntityService of each entry is not
        /// initialised and can be null.
        /// </summary>
        public System.Collections.Generic.List<ServerEntityService> EntityServices { get; set; } = new System.Collections.Generic.List<ServerEntityService>();
        public bool IsClusterProvider { get; set; }
        public int Id { get; set; }
    }

    /// <summary>
    /// A service (entity service) a server offers.
    /// </summary>
    public class ServerEntityService
    {
        public EntityServiceData EntityService { get; set; }
    }

    public class EntityServiceData
    {
        public string SystemName { get; set; }
    }
}
