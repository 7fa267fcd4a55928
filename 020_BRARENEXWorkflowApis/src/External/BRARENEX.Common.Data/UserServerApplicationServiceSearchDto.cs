namespace BRARENEX.Common.Data
{
    public partial class UserServerApplicationServiceSearchDto
    {
        public object Offset { get; set; }
        public object Records { get; set; }
        public object SearchTerm { get; set; }
        public object ColumnFilter { get; set; }
    }
}
