namespace BRARENEX.Workflow.Apis.Models.Response
{
    public partial class AttachmentsDto
    {
    }
}
