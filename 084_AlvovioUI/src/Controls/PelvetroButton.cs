using System.Windows.Forms;
using ButtonTheme = Alvovio.UI.Themes.Enterprise.PelvetroButton;

namespace Alvovio.UI.Controls
{
    /// <summary>A push button in the theme's font and size.</summary>
    public class PelvetroButton : Button
    {
        public PelvetroButton()
        {
            this.Font = ButtonTheme.Font;
            this.Size = ButtonTheme.Size;
            this.FlatStyle = ButtonTheme.DrawOwnButtons ? FlatStyle.Standard : FlatStyle.System;
        }
    }
}
