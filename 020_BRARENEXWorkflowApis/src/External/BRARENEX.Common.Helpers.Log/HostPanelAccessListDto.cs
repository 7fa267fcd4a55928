using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.ModelBinding;
using BRARENEX.Workflow.Apis.Transactions.Interfaces;

namespace BRARENEX.Common.Helpers.Log
{
    /// <summary>
    /// The addresses allowed to reach the host panel.
    /// </summary>
    public class HostPanelAccessListDto
    {
        public List<HostPanelAccessDto> HostPanelAccesses { get; set; } = new List<HostPanelAccessDto>();

        /// <summary>
        /// Refuses (400 with the model errors) a list with an address that is not an IP address, or
        /// a caller without the permission of the section.
        /// </summary>
        public void Validate(ModelStateDictionary modelState, int section, IUserPermissionsTransaction userPermTransaction)
        {
            for (var i = 0; i < HostPanelAccesses.Count; i++)
                if (!IPAddress.TryParse(HostPanelAccesses[i].IpAddress ?? string.Empty, out _))
                    modelState.AddModelError($"HostPanelAccesses[{i}].IpAddress", "Not an IP address.");
            HostPanelAccessValidation.Check(modelState, section, userPermTransaction);
        }
    }

    public class HostPanelAccessDto
    {
        public int HostPanelAccessId { get; set; }
        public string IpAddress { get; set; }
        public string Description { get; set; }
    }

    internal static class HostPanelAccessValidation
    {
        public static void Check(ModelStateDictionary modelState, int section, IUserPermissionsTransaction userPermTransaction)
        {
            if (!userPermTransaction.ValidatePermission(((ValidationSectionQueryCategorie)section).ToString()))
                modelState.AddModelError("", "You have no permission to change the host panel access.");
            if (!modelState.IsValid)
                throw new HttpResponseException(new HttpRequestMessage().CreateErrorResponse(HttpStatusCode.BadRequest, modelState));
        }
    }
}
