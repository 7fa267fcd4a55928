using System.Windows.Controls;

namespace ObmeLix.UI.Dashboard.Util
{
    /// <summary>
    /// The dock panel the report views switch between by Visibility.
    /// </summary>
    public class DockPanelEx : DockPanel
    {
    }
}
