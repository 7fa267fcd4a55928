using System.Collections.Generic;
using System.Windows.Forms;

namespace Alvovio.UI.Controls
{
    /// <summary>
    /// Gives a row of buttons one common width (the widest text, at least the theme width) and
    /// lines them up from the right edge of the last one added, in the order added.
    /// </summary>
    public class ButtonAligner
    {
        private readonly List<Control> controls = new List<Control>();

        public void AddControl(Control control)
        {
            controls.Add(control);
        }

        public void Resize()
        {
            int width = Alvovio.UI.Themes.Enterprise.PelvetroButton.Size.Width;
            foreach (Control control in controls)
            {
                width = System.Math.Max(width, TextRenderer.MeasureText(control.Text, control.Font).Width + 16);
            }
            foreach (Control control in controls)
            {
                control.Width = width;
            }
        }

        public void Layout()
        {
            if (controls.Count == 0)
            {
                return;
            }
            int right = controls[controls.Count - 1].Right;
            Resize();
            for (int i = controls.Count - 1; i >= 0; i--)
            {
                controls[i].Left = right - controls[i].Width;
                right = controls[i].Left - Alvovio.UI.Themes.Enterprise.ButtonBar.PaddingWidth;
            }
        }
    }
}
