using System.Windows.Forms;
namespace Alvovio.GIR.MessageObjectProcessor
{
    /// <summary>
    /// Returns the user's answer from a dialog about a runtime prerequisite.
    /// </summary>
    public delegate DialogResult RunTime2005SP1Delegate();
}
