/*
 * Gives the details of an Amazon VM: its id, display name, customer, current state, OS template,
 * provider and subscriptions, plus a helper that copies it into another model type.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class AmazonVmDetailResult
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Customer Customer { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// Calls AutoMapper's static DynamicMap to build a new T from the members of this object
        /// whose names match.
        /// </summary>
        public T ToModel<T>() => AutoMapper.Mapper.DynamicMap<T>(this);
        public BRARENEX.Workflow.Apis.Common.Constants.VmCloudStateEnum CurrentState { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.CloudOsTemplate CloudOsTemplate { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Provider Provider { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Subscriptions Subscriptions { get; set; }
        /// <summary>
        /// Sits beside CurrentState, and nothing in this class keeps the two in step.
        /// </summary>
        public int CurrentStateId { get; set; }
    }
}
