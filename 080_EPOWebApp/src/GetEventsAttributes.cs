/*
 * Carries GetEvents' range as text for DateTime.Parse, plus the node key.
 */
namespace EPOWebApp
{
    public class GetEventsAttributes
    {
        public string from { get; set; }
        public string to { get; set; }
        public string combinedNode { get; set; }
    }
}
