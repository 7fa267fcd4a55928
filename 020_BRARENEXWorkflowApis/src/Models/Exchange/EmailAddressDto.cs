namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    /// <summary>
    /// An email address of a recipient, and whether it is the primary one.
    /// </summary>
    public class EmailAddressDto
    {
        public string Address { get; set; }
        public bool IsPrimary { get; set; }
    }
}
