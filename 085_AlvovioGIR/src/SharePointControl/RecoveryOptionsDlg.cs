namespace Alvovio.GIR.SharePointControl
{
    /// <summary>
    /// Asks where SharePoint documents are restored to (a folder, optionally all in one folder)
    /// and what happens to files already there.
    /// </summary>
    public class RecoveryOptionsDlg : FilesAndFoldersControl.RecoveryOptionsDlg
    {
    }
}
