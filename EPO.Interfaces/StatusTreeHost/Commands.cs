using EPO.Framework.Messaging.Commands;
using EPO.Framework.Objects;

namespace EPO.Plugin.StatusTreeHost.Commands
{
    // The commands the status-tree host of the EPO server takes from its "ServerCommands" postbox,
    // and its answers.

    /// <summary>
    /// Puts the nodes (full node paths) into maintenance (IsIn) or takes them out, as one group.
    /// </summary>
    [ShortTypeName("MaintenanceMessage")]
    public class MaintenanceMessage : MessageCommandData
    {
        [Field]
        public string[] Nodes { get; set; }

        [Field]
        public bool IsIn { get; set; }

        [Field]
        public string GroupID { get; set; }
    }

    [ShortTypeName("MaintenanceResponseMessage")]
    public class MaintenanceResponseMessage : MessageCommandResponseData
    {
        [Field]
        public bool AllNodesValid { get; set; }

        [Field]
        public bool Success { get; set; }
    }

    /// <summary>
    /// Asks whether the nodes are in maintenance.
    /// </summary>
    [ShortTypeName("IsMaintenanceMessage")]
    public class IsMaintenanceMessage : MessageCommandData
    {
        [Field]
        public string[] Nodes { get; set; }

        [Field]
        public string GroupID { get; set; }
    }

    [ShortTypeName("IsInMaintenanceResponseMessage")]
    public class IsInMaintenanceResponseMessage : MessageCommandResponseData
    {
        [Field]
        public bool AllNodesValid { get; set; }

        /// <summary>
        /// True when the nodes are in maintenance.
        /// </summary>
        [Field]
        public bool Status { get; set; }
    }

    /// <summary>
    /// Asks for the data keys that have measurements but no node in any status tree.
    /// </summary>
    [ShortTypeName("GetDataKeysNotUsedInTreeCommand")]
    public class GetDataKeysNotUsedInTreeCommand : MessageCommandData
    {
    }

    [ShortTypeName("GetDataKeysNotUsedInTreeResponseMessage")]
    public class GetDataKeysNotUsedInTreeResponseMessage : MessageCommandResponseData
    {
        [Field]
        public string[] Keys { get; set; }
    }

    /// <summary>
    /// Makes the server read its status trees from the database again.
    /// </summary>
    [ShortTypeName("RefreshFromDatabaseCommand")]
    public class RefreshFromDatabaseCommand : MessageCommandData
    {
    }
}
