namespace Alvovio.GIR.UIControl
{
    /// <summary>
    /// Check state of a tree node or list entry; the value is the index of its image in the
    /// TreeView_Checkboxes strip (the order of VersionPickerDlg's CheckMark).
    /// </summary>
    public enum TreeNodeCheckState
    {
        Unchecked = 1,
        Checked = 2,
        PartialCheck = 3,
        GrayChecked = 4,
        GrayPartialCheck = 6,
        Excluded = 7
    }

    /// <summary>
    /// Expander state of a file row whose versions can be listed under it.
    /// </summary>
    public enum TreeState
    {
        NoChildren,
        NotExpanded,
        Expanded
    }

    /// <summary>
    /// Whether a version row is the one chosen for its file.
    /// </summary>
    public enum RadioState
    {
        Unselected,
        Selected
    }

    /// <summary>
    /// Outcome of restoring one item, as the restore log shows it.
    /// </summary>
    public enum ReportSeverity
    {
        Success,
        Warning,
        Error
    }

    /// <summary>
    /// The list of the Exchange view the user worked in last.
    /// </summary>
    public enum ExchangeView
    {
        Mailbox,
        Folder,
        Message
    }

    /// <summary>
    /// The rows of the restore grid.
    /// </summary>
    public class FileList : Alvovio.GIR.GIRObjects.SortableBindingList<FileEntry>
    {
    }
}
