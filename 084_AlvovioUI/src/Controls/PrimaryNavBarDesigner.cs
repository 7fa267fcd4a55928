using System.Windows.Forms.Design;

namespace Alvovio.UI.Controls
{
    /// <summary>Design-time support of PrimaryNavBar: a container of tiles.</summary>
    internal class PrimaryNavBarDesigner : ParentControlDesigner
    {
    }
}
