using System.Collections.Generic;

namespace Alvovio.GIR.FilesAndFoldersControl
{
    /// <summary>
    /// Called by the search with the results gathered so far; returns true to stop the search.
    /// </summary>
    public delegate bool CheckForCancelDelegate(List<RecoveryFileEntry> searchResult);
    internal delegate void AddFilesDelegate(List<RecoveryFileEntry> files);
    internal delegate void UpdateSearchUIDelegate(List<RecoveryFileEntry> threadResult);
    internal delegate void SearchCompleteDelegate();
}
