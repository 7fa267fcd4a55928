namespace BRARENEX.DAL.Models
{
    public partial class GetO365CustomerDto
    {
    }
}
