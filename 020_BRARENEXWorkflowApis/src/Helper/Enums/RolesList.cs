using System.Configuration;

namespace BRARENEX.Workflow.Apis.Helper.Enums
{
    /// <summary>
    /// Role settings: "WithKvm" is "1" when hardware virtualization is offered.
    /// </summary>
    public static class RolesList
    {
        public static string WithKvm => ConfigurationManager.AppSettings["WithKvm"];
    }
}
