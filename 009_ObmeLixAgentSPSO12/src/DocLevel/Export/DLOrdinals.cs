/*
 * Gives names to the column positions that export code reads from query rows, one enum per kind of
 * row. Every member takes its value from a SqlDefinition constant, so a member cast to int is that
 * column's index and moves whenever the constant moves; the language requires those constants to
 * be compile-time integers. Several members have names other than their columns', so when tracing
 * a column, search by its SqlDefinition name rather than by the member name.
 */
namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Column positions in the file rows (SqlDefinition.FileData).
    /// </summary>
    internal enum OrdExportFiles
    {
        ListId = SqlDefinition.FileData.ListId,
        ParentId = SqlDefinition.FileData.ParentId,
        /// <summary>
        /// ListItemIntId reads the DocLibRowId column.
        /// </summary>
        ListItemIntId = SqlDefinition.FileData.DocLibRowId,
        /// <summary>
        /// Properties reads the MetaInfo column.
        /// </summary>
        Properties = SqlDefinition.FileData.MetaInfo,
        Version = SqlDefinition.FileData.Version,
        /// <summary>
        /// CurrentVersion reads the IsGhosted column, not a version column.
        /// </summary>
        CurrentVersion = SqlDefinition.FileData.IsGhosted,
        TimeCreated = SqlDefinition.FileData.TimeCreated,
        TimeLastModified = SqlDefinition.FileData.TimeLastModified,
        DirName = SqlDefinition.FileData.DirName,
        LeafName = SqlDefinition.FileData.LeafName,
        SetupPath = SqlDefinition.FileData.SetupPath,
        SetupPathUser = SqlDefinition.FileData.SetupPathUser,
        SetupPathVersion = SqlDefinition.FileData.SetupPathVersion,
        CheckinComment = SqlDefinition.FileData.CheckinComment,
        /// <summary>
        /// MetaInfoTag reads the Level column.
        /// </summary>
        MetaInfoTag = SqlDefinition.FileData.Level,
        Size = SqlDefinition.FileData.Size,
    }

    /// <summary>
    /// Column positions in the file version rows (SqlDefinition.FileData.FileVersions).
    /// </summary>
    internal enum OrdExportFileVersion
    {
        /// <summary>
        /// Version is the only position named for file version rows.
        /// </summary>
        Version = SqlDefinition.FileData.FileVersions.Version,
    }

    /// <summary>
    /// Column positions in the folder rows (SqlDefinition.FolderData).
    /// </summary>
    internal enum OrdGetFolderBasicMetaData
    {
        LeafName = SqlDefinition.FolderData.LeafName,
        ListId = SqlDefinition.FolderData.ListId,
        /// <summary>
        /// ItemId reads DocLibRowId, the same column that ListItemIntId reads in file rows.
        /// </summary>
        ItemId = SqlDefinition.FolderData.DocLibRowId,
        WelcomePageUrl = SqlDefinition.FolderData.WelcomePageUrl,
        WelcomePageParameters = SqlDefinition.FolderData.WelcomePageParameters,
        /// <summary>
        /// MetaInfo reads the folder's MetaInfo column, under the same name it has there.
        /// </summary>
        MetaInfo = SqlDefinition.FolderData.MetaInfo,
        TimeCreated = SqlDefinition.FolderData.TimeCreated,
        TimeLastModified = SqlDefinition.FolderData.TimeLastModified,
    }

    /// <summary>
    /// Column positions in the list rows (SqlDefinition.ListData); WebPartType and QuickLaunch are
    /// read from the list's web part rows (SqlDefinition.ListData.WebParts).
    /// </summary>
    internal enum OrdGetListMetaData
    {
        Title = SqlDefinition.ListData.Title,
        Description = SqlDefinition.ListData.Description,
        TimeCreated = SqlDefinition.ListData.Created,
        Version = SqlDefinition.ListData.Version,
        BaseType = SqlDefinition.ListData.BaseType,
        ListTemplateFeatureId = SqlDefinition.ListData.FeatureId,
        ListTemplateId = SqlDefinition.ListData.ServerTemplate,
        RootFolderId = SqlDefinition.ListData.RootFolder,
        read_security = SqlDefinition.ListData.ReadSecurity,
        write_security = SqlDefinition.ListData.WriteSecurity,
        /// <summary>
        /// AonSchema reads the Fields column.
        /// </summary>
        AonSchema = SqlDefinition.ListData.Fields,
        Direction = SqlDefinition.ListData.Direction,
        ListFlags = SqlDefinition.ListData.Flags,
        ImageUrl = SqlDefinition.ListData.ImageUrl,
        Author = SqlDefinition.ListData.Author,
        EventSinkAssembly = SqlDefinition.ListData.EventSinkAssembly,
        EventSinkClass = SqlDefinition.ListData.EventSinkClass,
        EventSinkData = SqlDefinition.ListData.EventSinkData,
        EmailAlias = SqlDefinition.ListData.EmailAlias,
        /// <summary>
        /// DocTemplateId reads the DocumentTemplateUrl column, even though its name says Id.
        /// </summary>
        DocTemplateId = SqlDefinition.ListData.DocumentTemplateUrl,
        ContentTypes = SqlDefinition.ListData.ContentTypes,
        /// <summary>
        /// MinorCount reads the MajorVersionLimit column, while MajorWithMinorVersionsLimit below
        /// keeps its column's name.
        /// </summary>
        MinorCount = SqlDefinition.ListData.MajorVersionLimit,
        MajorWithMinorVersionsLimit = SqlDefinition.ListData.MajorWithMinorVersionsLimit,
        SendToLocation = SqlDefinition.ListData.SendToLocation,
        /// <summary>
        /// WebPartType and QuickLaunch index web part rows, not the list row; WebPartType has the
        /// same position as ListType in OrdProcGetParentWebMetaInfo.
        /// </summary>
        WebPartType = SqlDefinition.ListData.WebParts.Type,
        QuickLaunch = SqlDefinition.ListData.WebParts.OnQuickLaunch,
    }

    /// <summary>
    /// Column positions in the view rows of a list (SqlDefinition.ListData.WebParts).
    /// </summary>
    internal enum OrdProcGetParentWebMetaInfo
    {
        /// <summary>
        /// ListId reads the web part row's Id column.
        /// </summary>
        ListId = SqlDefinition.ListData.WebParts.Id,
        ListType = SqlDefinition.ListData.WebParts.Type,
        ViewFlags = SqlDefinition.ListData.WebParts.Flags,
        ViewHidden = SqlDefinition.ListData.WebParts.Hidden,
        ViewThreaded = SqlDefinition.ListData.WebParts.Threaded,
        /// <summary>
        /// ViewFPModified reads the EditorModified column.
        /// </summary>
        ViewFPModified = SqlDefinition.ListData.WebParts.EditorModified,
        ViewReadOnly = SqlDefinition.ListData.WebParts.ReadOnly,
        Scope = SqlDefinition.ListData.WebParts.Scope,
        RecurrenceRowset = SqlDefinition.ListData.WebParts.RecurrenceRowset,
        ModerationType = SqlDefinition.ListData.WebParts.ModerationType,
        Personal = SqlDefinition.ListData.WebParts.Personal,
        OrderedView = SqlDefinition.ListData.WebParts.Ordered,
        /// <summary>
        /// ListTitle reads the DisplayName column.
        /// </summary>
        ListTitle = SqlDefinition.ListData.WebParts.DisplayName,
        ContentTypeId = SqlDefinition.ListData.WebParts.ContentTypeId,
        Url = SqlDefinition.ListData.WebParts.Url,
        BaseViewId = SqlDefinition.ListData.WebParts.BaseViewId,
        /// <summary>
        /// SchemaXml reads the ViewXml column.
        /// </summary>
        SchemaXml = SqlDefinition.ListData.WebParts.ViewXml,
        WebPartZoneId = SqlDefinition.ListData.WebParts.ZoneId,
        IsIncluded = SqlDefinition.ListData.WebParts.IsIncluded,
        WebPartOrder = SqlDefinition.ListData.WebParts.PartOrder,
        FrameState = SqlDefinition.ListData.WebParts.FrameState,
        /// <summary>
        /// FileId reads the DocId column.
        /// </summary>
        FileId = SqlDefinition.ListData.WebParts.DocId,
        MobileView = SqlDefinition.ListData.WebParts.MobileView,
        MobileDefaultView = SqlDefinition.ListData.WebParts.MobileDefaultView,
        DefaultViewForContentType = SqlDefinition.ListData.WebParts.DefaultViewForContentType,
        /// <summary>
        /// HackLockWeb reads the LockWeb column.
        /// </summary>
        HackLockWeb = SqlDefinition.ListData.WebParts.LockWeb,
        FailIfEmpty = SqlDefinition.ListData.WebParts.FailIfEmpty,
        FreeForm = SqlDefinition.ListData.WebParts.FreeForm,
        FileDialog = SqlDefinition.ListData.WebParts.FileDialog,
        /// <summary>
        /// AggregateView reads the AggregationView column.
        /// </summary>
        AggregateView = SqlDefinition.ListData.WebParts.AggregationView,
        IncludeRootFolder = SqlDefinition.ListData.WebParts.IncludeRootFolder,
        /// <summary>
        /// IncludeVersions keeps its column's name, as IncludeRootFolder above does.
        /// </summary>
        IncludeVersions = SqlDefinition.ListData.WebParts.IncludeVersions,
    }
}
