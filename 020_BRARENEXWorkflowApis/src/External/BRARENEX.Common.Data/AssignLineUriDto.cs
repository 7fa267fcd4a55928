/*
 * One line URI to assign, by id, with its priority.
 */
namespace BRARENEX.Common.Data
{
    public partial class AssignLineUriDto
    {
        public int LineUriId { get; set; }
        public int Priority { get; set; }
    }
}
