/*
 * Both constructors end in the container one, so a menu made either way gets the regular
 * enterprise font after the base menu is built.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
    /// <summary>A context menu in the theme's font.</summary>
    public class PelvetroContextMenuStrip : ContextMenuStrip
    {
        public PelvetroContextMenuStrip() : this(null)
        {
        }

        public PelvetroContextMenuStrip(IContainer container) : base(container)
        {
            this.Font = Alvovio.UI.Themes.Enterprise.GetEnterpriseFont(System.Drawing.FontStyle.Regular);
        }
    }
}
