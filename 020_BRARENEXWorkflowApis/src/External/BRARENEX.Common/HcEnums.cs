using System;

namespace BRARENEX.Common
{
    /// <summary>
    /// Kinds of server, provider, operation state and server operation, by their stored ids.
    /// </summary>
    public static class HcEnums
    {
        public enum HcServerType
        {
            VirtualMachine = 1,
            PhysicalVmHost = 2,
            MultiOsVmHost = 3
        }

        public enum HcOperationStatus
        {
            InProgress = 1,
            Completed = 2,
            Failed = 3
        }

        public enum HcProviderType
        {
            Ibm = 1
        }

        public enum HcRsServerOperation
        {
            ServerDelete = 1,
            ServerStart = 2,
            ServerRestart = 3,
            ServerShutdown = 4
        }

        /// <summary>Names a server type id (the HcServerType name, or the id itself when unknown).</summary>
        public static class ServerTypeId
        {
            public static string ToString(int serverTypeId)
            {
                return Enum.IsDefined(typeof(HcServerType), serverTypeId) ? ((HcServerType)serverTypeId).ToString() : serverTypeId.ToString();
            }
        }
    }
}
