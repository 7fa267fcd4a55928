/*
 * Names a recipient, a public folder and the access rights between them.
 */
namespace BRARENEX.Workflow.Apis.Models.ExchangeServer
{
    public partial class UpdatePFClientPermission
    {
        public int RecipientId { get; set; }
        public string AccessRights { get; set; }
        public int PublicFolderId { get; set; }
    }
}
