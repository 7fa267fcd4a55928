using System.Windows.Forms.Design;

namespace Alvovio.UI.Forms
{
    /// <summary>
    /// Designer of the dialogs built on BaseDialog: they are designed as forms, with their
    /// ContentArea and BaseButtonBar.
    /// </summary>
    public class ContentAreaDesigner : DocumentDesigner
    {
    }
}
