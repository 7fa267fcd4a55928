using System.Collections.Generic;
using System.Windows.Forms;
using Alvovio.UI.Localization;

namespace Alvovio.UI.Controls
{
    /// <summary>Base of the Alvovio user controls and pages: localization of their text.</summary>
    public class PelvetroUserControl : UserControl
    {
        private readonly List<Control> excludedFromLocalization = new List<Control>();

        /// <summary>The control keeps its text; the user control sets it itself.</summary>
        protected void ExcludeControlFromLocalization(Control control)
        {
            excludedFromLocalization.Add(control);
        }

        public virtual void LocalizeText()
        {
            ControlLocalizer.Localize(this, excludedFromLocalization);
        }
    }
}
