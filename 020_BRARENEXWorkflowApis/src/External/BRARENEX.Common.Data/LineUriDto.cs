namespace BRARENEX.Common.Data
{
    public partial class LineUriDto
    {
    }
}
