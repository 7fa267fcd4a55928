namespace BRARENEX.DAL.Models
{
    public partial class GenericResponseDto
    {
        public object ExMessage { get; set; }
    }
}
