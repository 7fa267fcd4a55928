namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxDetailsResponseDto
    {
    }
}
