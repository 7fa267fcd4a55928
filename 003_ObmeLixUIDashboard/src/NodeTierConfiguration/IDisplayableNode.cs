/*
 * A node that exposes a read-write name for display.
 */
namespace ObmeLix.UI.Dashboard.NodeTierConfiguration
{
    public interface IDisplayableNode
    {
        string DisplayName { get; set; }
    }
}
