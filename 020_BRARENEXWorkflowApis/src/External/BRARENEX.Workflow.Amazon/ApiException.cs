namespace BRARENEX.Workflow.Amazon
{
    public partial class ApiException
    {
        public int ErrorCode { get; set; }
    }
}
