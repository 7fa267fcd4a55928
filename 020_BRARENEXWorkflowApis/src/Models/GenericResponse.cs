namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Answer body of the logging and payment actions: status, message and data.
    /// </summary>
    public partial class GenericResponse<T>
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public T Data { get; set; }
        public decimal CurrencyFactor { get; set; }
        public string CurrencyFormat { get; set; }
        public string CurrencyView { get; set; }
    }
}
