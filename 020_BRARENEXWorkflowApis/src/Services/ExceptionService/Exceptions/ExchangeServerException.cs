namespace BRARENEX.Workflow.Apis.Services.ExceptionService.Exceptions
{
    public partial class ExchangeServerException
    {
        public string Message { get; set; }
    }
}
