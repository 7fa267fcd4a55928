namespace BRARENEX.Workflow.Apis.Exceptions
{
    public partial class VmOsTemplateDto
    {
    }
}
