using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using BRARENEX.Workflow.Apis.Models.CResource;
using BRARENEX.Workflow.Apis.Models.Results;

namespace BRARENEX.Common.Provisioning.Dtos.Commands
{
    /// <summary>
    /// The provisioning agent database (connection string "agentEntities", SQL Server): the
    /// resources sold, their pools, and the operations sent to the provisioning endpoints.
    /// </summary>
    public class agentEntities : DbContext
    {
        public agentEntities() : base("name=agentEntities")
        {
        }

        public DbSet<CResource> CResources { get; set; }
        public DbSet<CResourceAssignment> CResourceAssignments { get; set; }
        public DbSet<CResourceMetaData> CResourceMetaDatas { get; set; }
        public DbSet<ProvisioningPool> ProvisioningPools { get; set; }
        public DbSet<StoredOperation> StoredOperations { get; set; }

        /// <summary>
        /// Sends a command to the provisioning endpoint (see EndpointExecutionCommand) and hands its
        /// result to the callback.
        /// </summary>
        public TResult ExecuteCommand<TInput, TCommand, TResult>(TCommand command, Func<ProvisioningEndpoints, string> url,
            Func<ProvisioningEndpoints, string> method, int timeoutInMinutes, Action<TResult> callback, int operationId,
            string endpointId, string endpointKey, bool endpointNoGuid = false) where TResult : VmOperationResult, new()
        {
            var result = EndpointExecutionCommand.Post<TResult>(url(ProvisioningEndpoints.Current), method(ProvisioningEndpoints.Current), command, timeoutInMinutes);
            result.OperationId = operationId;
            callback?.Invoke(result);
            StoredOperations.Add(new StoredOperation { OperationId = operationId, Succeeded = result.StatusValue < 400, Message = result.Message, CreatedOn = DateTime.UtcNow });
            SaveChanges();
            return result;
        }
    }

    /// <summary>
    /// Reads the agent database's records of a kind.
    /// </summary>
    public static class Repository
    {
        public static IQueryable<T> Get<T>(Expression<Func<T, bool>> predicate) where T : class =>
            SessionFactoryHolder.Open().Set<T>().Where(predicate);
    }

    internal static class SessionFactoryHolder
    {
        public static agentEntities Open() => new agentEntities();
    }

    /// <summary>
    /// The operations recorded as failed for an object.
    /// </summary>
    public static class StoreOperation
    {
        /// <summary>The last failed operation of the virtual machine, or null when its last operation worked.</summary>
        public static StoredOperation GetOperationFailedObject(agentEntities session, int objectId, DynamicCharacters kind, string serverId, string clientId, string password) =>
            session.StoredOperations.Where(o => o.ObjectId == objectId && o.Kind == kind).OrderByDescending(o => o.CreatedOn).FirstOrDefault(o => !o.Succeeded);
    }

    public class StoredOperation
    {
        public int Id { get; set; }
        public int OperationId { get; set; }
        public int ObjectId { get; set; }
        public DynamicCharacters Kind { get; set; }
        public bool Succeeded { get; set; }
        public string Message { get; set; }
        public DateTime CreatedOn { get; set; }
    }

    public class CResourceMetaData
    {
        public int Id { get; set; }
        public int ResourceId { get; set; }
        public int MetaKeyId { get; set; }
        public string Value { get; set; }
    }

}
