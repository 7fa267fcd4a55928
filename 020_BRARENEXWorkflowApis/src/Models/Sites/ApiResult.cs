namespace BRARENEX.Workflow.Apis.Models.Sites
{
    /// <summary>
    /// A transaction's answer: whether it succeeded, its message and status, and the data.
    /// </summary>
    public partial class ApiResult<T>
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        public System.Net.HttpStatusCode Status { get; set; }
    }
}
