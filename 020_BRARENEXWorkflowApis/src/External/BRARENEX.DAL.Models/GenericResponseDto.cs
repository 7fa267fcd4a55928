/*
 * Adds an exception message field to the generic response.
 */
namespace BRARENEX.DAL.Models
{
    public partial class GenericResponseDto
    {
        public string ExMessage { get; set; }
    }
}
