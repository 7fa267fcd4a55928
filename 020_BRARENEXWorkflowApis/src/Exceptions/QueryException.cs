namespace BRARENEX.Workflow.Apis.Exceptions
{
    public partial class QueryException : System.Exception
    {
        public int Code { get; set; }
        public object Message { get; set; }
    }
}
