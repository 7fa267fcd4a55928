/*
 * A website's access flags: read, write and directory browsing.
 */
namespace BRARENEX.Workflow.Apis.Models.Provider
{
    public partial class AccessPermissionDto
    {
        public int WebsiteId { get; set; }
        /// <summary>
        /// Read is true when omitted; Write and DirectoryBrowsing default to false.
        /// </summary>
        public bool Read { get; set; } = true;
        public bool Write { get; set; }
        public bool DirectoryBrowsing { get; set; }
    }
}
