namespace BRARENEX.Workflow.Amazon
{
    public partial class ApiException : System.Exception
    {
        public int ErrorCode { get; set; }
    }
}
