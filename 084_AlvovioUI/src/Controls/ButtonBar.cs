using System.Drawing;
using System.Windows.Forms;
using EnterpriseButtonBar = Alvovio.UI.Themes.Enterprise.ButtonBar;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// The bar at the bottom of a dialog that holds its buttons, drawn in the theme colors with the
    /// separator lines along its top.
    /// </summary>
    public class ButtonBar : Panel
    {
        public ButtonBar()
        {
            this.BackColor = EnterpriseButtonBar.ButtonBarBackgroundColor;
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        /// <summary>Lets the button grow with a longer (localized or larger-font) text.</summary>
        public void SetAutoResize508Button(Button button, bool autoResize)
        {
            button.AutoSize = autoResize;
        }

        /// <summary>Lets the label grow with a longer (localized or larger-font) text.</summary>
        public void SetAutoResize508Label(Label label, bool autoResize)
        {
            label.AutoSize = autoResize;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen top = new Pen(EnterpriseButtonBar.ButtonBarSeparatorTopLineColor))
            using (Pen middle = new Pen(EnterpriseButtonBar.ButtonBarSeparatorMiddleLineColor))
            using (Pen bottom = new Pen(EnterpriseButtonBar.ButtonBarSeparatorBottomLineColor))
            {
                e.Graphics.DrawLine(top, 0, 0, Width, 0);
                e.Graphics.DrawLine(middle, 0, 1, Width, 1);
                e.Graphics.DrawLine(bottom, 0, 2, Width, 2);
            }
        }
    }
}
