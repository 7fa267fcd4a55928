/*
 * Pairs a Guid with any status object; being serializable and logical-thread-affinative, it flows
 * with the remoting call context when placed there.
 */
using System;
using System.Runtime.Remoting.Messaging;

namespace ObmeLix.CentralDashboard.RemotingService
{
    [Serializable]
    public class OperationId : ILogicalThreadAffinative
    {
        public Guid Id { get; set; }

        public object Status { get; set; }

        public override string ToString()
        {
            return string.Format("Id = '{0}', Status = '{1}'", this.Id, this.Status);
        }
    }
}
