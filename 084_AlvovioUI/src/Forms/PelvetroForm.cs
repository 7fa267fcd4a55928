using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Alvovio.UI.Localization;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Base of the Alvovio windows: localization when the form loads
    /// (PreLocalizeText, the string-table pass over the controls, LocalizeStaticText,
    /// LocalizeDynamicText).
    /// </summary>
    public class PelvetroForm : Form
    {
        private readonly List<Control> excludedFromLocalization = new List<Control>();

        /// <summary>The control keeps its text; the form sets it itself.</summary>
        protected void ExcludeControlFromLocalization(Control control)
        {
            excludedFromLocalization.Add(control);
        }

        public virtual void LocalizeText()
        {
            PreLocalizeText();
            ControlLocalizer.Localize(this, excludedFromLocalization);
            LocalizeStaticText();
            LocalizeDynamicText();
        }

        protected virtual void PreLocalizeText()
        {
        }

        protected virtual void LocalizeStaticText()
        {
        }

        protected virtual void LocalizeDynamicText()
        {
        }

        /// <summary>
        /// Calls each handler of the event, on its own control's thread where the handler belongs
        /// to a control.
        /// </summary>
        protected void FireEvent(Delegate handler, object[] args)
        {
            foreach (Delegate target in handler.GetInvocationList())
            {
                ISynchronizeInvoke control = target.Target as ISynchronizeInvoke;
                if (control != null && control.InvokeRequired)
                {
                    control.Invoke(target, args);
                }
                else
                {
                    target.DynamicInvoke(args);
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                LocalizeText();
            }
            base.OnLoad(e);
        }
    }
}
