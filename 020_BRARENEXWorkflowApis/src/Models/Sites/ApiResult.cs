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

        /// <summary>A lookup's record as a result: found (200) or not (404).</summary>
        public static implicit operator ApiResult<T>(T data) => new ApiResult<T>
        {
            Success = data != null,
            Status = data != null ? System.Net.HttpStatusCode.OK : System.Net.HttpStatusCode.NotFound,
            Message = data != null ? null : "Not found.",
            Data = data
        };
    }
}
