namespace BRARENEX.Common.Data
{
    public partial class AssignLineUriDto
    {
        public object LineUriId { get; set; }
        public object Priority { get; set; }
    }
}
