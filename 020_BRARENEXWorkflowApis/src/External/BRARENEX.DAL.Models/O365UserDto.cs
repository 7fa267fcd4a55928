namespace BRARENEX.DAL.Models
{
    public partial class O365UserDto
    {
        public string UserName { get; set; }
        public object Password { get; set; }
        public bool IsDefaultUser { get; set; }
        public object FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsExchangeOnPrimise { get; set; }
        public object UserType { get; set; }
        public bool IsActive { get; set; }
    }
}
