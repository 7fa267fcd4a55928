namespace BRARENEX.Common.Provisioning.Dtos
{
    /// <summary>
    /// Outcome of an endpoint operation: whether it succeeded and the endpoint's message.
    /// </summary>
    public class StatusPDto
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }
}
