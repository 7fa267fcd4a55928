namespace BRARENEX.DAL.Models
{
    public partial class SubscriptionDto
    {
    }
}
