namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public partial class ExchangeServerException : System.Exception
    {
        public string Message { get; set; }
    }
}
