using System.Web.Http.ModelBinding;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Common.Helpers.Log
{
    /// <summary>
    /// The host panel access to remove.
    /// </summary>
    public class HostPanelAccessDeleteDto
    {
        public int HostPanelAccessId { get; set; }

        /// <summary>Refuses (400) an id below 1, or a caller without the permission of the section.</summary>
        public void Validate(ModelStateDictionary modelState, int section, IUserPermissionsTransaction userPermTransaction)
        {
            if (HostPanelAccessId < 1)
                modelState.AddModelError("HostPanelAccessId", "A host panel access id is required.");
            HostPanelAccessValidation.Check(modelState, section, userPermTransaction);
        }
    }
}
