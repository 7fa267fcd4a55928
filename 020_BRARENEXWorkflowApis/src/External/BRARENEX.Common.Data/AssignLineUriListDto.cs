namespace BRARENEX.Common.Data
{
    public partial class AssignLineUriListDto
    {
        public object LineUris { get; set; }
    }
}
