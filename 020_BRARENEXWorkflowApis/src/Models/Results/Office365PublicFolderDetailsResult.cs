/*
 * Gives the details of an Office 365 public folder: its id, address, name, primary domain text,
 * enabled flag, email addresses, forwarding settings, sender lists and client permissions.
 */
namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class Office365PublicFolderDetailsResult
    {
        public int PublicFolderId { get; set; }
        public string PublicFolderAddress { get; set; }
        /// <summary>
        /// Nullable, unlike OrganizationEntityTypeId, so a folder can have no organization id.
        /// </summary>
        public int? OrganizationId { get; set; }
        public int OrganizationEntityTypeId { get; set; }
        public string AsPrimaryDomain { get; set; }
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Exchange.EmailAddressDto> EmailAddresses { get; set; }
        public string PFName { get; set; }
        public bool IsEnabled { get; set; }
        public int ForwardingAddressId { get; set; }
        public bool DeliverToMailboxAndForward { get; set; }
        /// <summary>
        /// Accepted senders are held as int ids, not addresses, and so are rejected senders.
        /// </summary>
        public System.Collections.Generic.List<int> AcceptedSenders { get; set; }
        public System.Collections.Generic.List<int> RejectedSenders { get; set; }
        /// <summary>
        /// None of the lists in this class is initialised, so each one is null until it is
        /// assigned.
        /// </summary>
        public System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.ExchangeServer.UpdatePFClientPermission> Permissions { get; set; }
    }
}
