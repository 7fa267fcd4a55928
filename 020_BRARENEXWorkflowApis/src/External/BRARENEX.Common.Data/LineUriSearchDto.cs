/*
 * Holds the paging values and search texts of a line URI list request.
 */
namespace BRARENEX.Common.Data
{
    public partial class LineUriSearchDto
    {
        public int Offset { get; set; }
        public int Records { get; set; }
        public string SearchTerm { get; set; }
        public string ColumnFilter { get; set; }
    }
}
