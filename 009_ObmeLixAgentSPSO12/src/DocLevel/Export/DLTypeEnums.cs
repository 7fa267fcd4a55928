namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Field types by the names field definitions use in their Type attribute.
    /// </summary>
    public enum DLFieldType
    {
        Invalid = 0, Integer, Text, Note, DateTime, Counter, Choice, Lookup, Boolean, Number, Currency, URL,
        Computed, Threading, Guid, MultiChoice, GridChoice, Calculated, File, Attachments, User, Recurrence,
        CrossProjectLink, ModStat, Error, ContentTypeId, PageSeparator, ThreadIndex, WorkflowStatus,
        AllDayEvent, WorkflowEventType,
    }

    /// <summary>
    /// Reading direction stored with a list.
    /// </summary>
    public enum DLDirectionType
    {
        None = 0,
        LTR = 1,
        RTL = 2,
    }

    /// <summary>
    /// Document row kinds (FSObjType).
    /// </summary>
    public enum DLDocType
    {
        File = 0,
        Folder = 1,
    }

    /// <summary>
    /// Page types of list views and forms.
    /// </summary>
    public enum PageType
    {
        PAGE_INVALID = -1,
        PAGE_DEFAULTVIEW = 0,
        PAGE_NORMALVIEW = 1,
        PAGE_DIALOGVIEW = 2,
        PAGE_VIEW = 3,
        PAGE_DISPLAYFORM = 4,
        PAGE_DISPLAYFORMDIALOG = 5,
        PAGE_EDITFORM = 6,
        PAGE_EDITFORMDIALOG = 7,
        PAGE_NEWFORM = 8,
        PAGE_NEWFORMDIALOG = 9,
        PAGE_SOLUTIONFORM = 10,
    }

    /// <summary>
    /// Security objects exported in batches; the value is the batch size that ends their export.
    /// Role assignments come one scope per batch, so their export goes on until a batch is empty.
    /// </summary>
    internal enum ObjectType
    {
        RoleAssignment = 1,
        RoleMetadata = 2,
    }
}
