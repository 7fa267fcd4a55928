/*
 * Adds the CS_DROPSHADOW class style to the window this form creates. CreateParams is read when
 * the handle is created, so the shadow applies from that point on.
 */
using System.Windows.Forms;

namespace Installer.UIL.ucPanels
{
    /// <summary>A borderless window that casts a drop shadow.</summary>
    public class ShadowedForm : Form
    {
        private const int CS_DROPSHADOW = 0x00020000;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= CS_DROPSHADOW;
                return createParams;
            }
        }
    }
}
