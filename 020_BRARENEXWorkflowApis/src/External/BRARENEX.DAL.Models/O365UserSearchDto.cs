/*
 * Adds a free-text search term to the Office 365 user search.
 */
namespace BRARENEX.DAL.Models
{
    public partial class O365UserSearchDto
    {
        public string Search { get; set; }
    }
}
