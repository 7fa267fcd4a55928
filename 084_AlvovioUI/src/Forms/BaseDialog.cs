using System.Windows.Forms;
using Alvovio.UI.Controls;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// A dialog made of a content area over a button bar; derived dialogs put their controls into
    /// ContentArea and their buttons into BaseButtonBar.
    /// </summary>
    public class BaseDialog : PelvetroForm
    {
        private readonly Panel contentArea = new Panel();
        private readonly ButtonBar baseButtonBar = new ButtonBar();

        public BaseDialog()
        {
            contentArea.Name = "ContentArea";
            contentArea.Dock = DockStyle.Fill;
            contentArea.BackColor = Alvovio.UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;
            baseButtonBar.Name = "BaseButtonBar";
            baseButtonBar.Dock = DockStyle.Bottom;
            baseButtonBar.Height = Alvovio.UI.Themes.Enterprise.ButtonBar.Height;
            // The bar is docked first (last in the collection), the content area fills the rest.
            this.Controls.Add(contentArea);
            this.Controls.Add(baseButtonBar);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        protected Panel ContentArea
        {
            get { return contentArea; }
        }

        protected ButtonBar BaseButtonBar
        {
            get { return baseButtonBar; }
        }
    }
}
