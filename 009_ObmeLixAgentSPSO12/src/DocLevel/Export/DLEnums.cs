using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// Indicates the current status of the export operation. 
    /// </summary>
    public enum ExportStatus
    {
        /// <summary>
        /// Specifies that export status is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Specifiy that export has started.
        /// </summary>
        Started,

        /// <summary>
        /// Specifiy that export is serializing configuration data.
        /// </summary>
        SerializeSettings,

        /// <summary>
        /// Specifiy that export is caculating objects to export.
        /// </summary>
        CaculateObjects = 4,

        /// <summary>
        /// Specifiy that export has completed serializing objects.
        /// </summary>
        SerializeObjects,

        /// <summary>
        /// Specifiy that export has completed.
        /// </summary>
        Completed,

        /// <summary>
        /// Specifiy that export has been cancelled.
        /// </summary>
        Canceled
    }

    /// <summary>
    /// Determines the SharePoint Objects granularity data to export.
    /// 
    /// "Object" is a general term that is not specific to SharePoint: it
    /// is used to describe a distinguishable part of SharePoint.  These
    /// parts are generally known as site collections, websites, sites, 
    /// lists, list items and files, but the use of "object" 
    /// means that these nuances are intentionally bypassed.
    /// </summary>
    public enum DLExportObjectType
    {
        /// <summary>
        /// SharePoint Site Collection level.
        /// 
        /// Admin Website and Content database configurations are involved,
        /// in addition to the site collection. 
        /// </summary>
        Site = 0,  

        /// <summary>
        /// SharePoint Web (AKA Website, Subsite) Level.
        /// 
        /// Only the website definitions will be manipulated: e.g.
        /// site colors, theme definitions, etc. 
        /// </summary>
        Web,

        /// <summary>
        /// "Folder" level is a special point in the SharePoint data
        /// hierarchy because the browse-able sharing semantics of 
        /// SharePoint diverge at that node.  
        /// 
        /// For example, all sites up to and possibly including
        /// websites (aka subsites)
        /// share the same style of navigation and hierarchy semantics,
        /// as do all folders and files nested underneath the folder
        /// node in a library.  
        /// 
        /// However, the html URLs have the same semantics for all levels, 
        /// so a site collection can be browsed from a web browser by 
        /// traversing either the sites or the URLs from a web page.
        /// 
        /// For most purposes of SharePoint protection, the "folder"
        /// level is interchangeable with a list, and no special rules apply.
        /// </summary>
        Folder,

        /// <summary>
        /// SharePoint List Level.
        /// </summary>
        List,

        /// <summary>
        /// SharePoint List Item Level.
        /// 
        /// Some items are atomic, 
        /// some share a logical relationship to eachother,
        /// some are global and invisible, 
        /// and some share a parent-child or owner-member
        /// relationship with other items.
        /// 
        /// Some SharePoint object types such as survey questions
        /// simply cannot be exported or imported on a standalone
        /// basis.
        ///  
        /// </summary>
        ListItem,

        /// <summary>
        /// SharePoint List Item Subordinate: aka "File" or "File Link,"
        /// i.e. the files that owned by a SharePoint list item.
        /// </summary>
        File,

        /// <summary>
        /// Sits well above File so that object types added after File keep their implicit values
        /// without colliding with it.
        /// </summary>
        Invalid = 99,

        // The name the restore code uses for a document.
        Document = File,
    }

    /// <summary>
    /// Choose to exclude descendant objects from the export.
    /// </summary>
    public enum DLIncludeDescendants
    {
        /// <summary>
        /// Does not export child objects: export only the selected item. 
        /// </summary>
        None = 0,

        /// <summary>
        /// Export the selected item and only that item's content,
        /// not its security information.  
        /// </summary>
        Content,

        /// <summary>
        /// Export the selected item and all of its descendant items and all content and security information.
        /// </summary>
        All,

        /// <summary>
        /// The item is added ahead of the objects that depend on it (content type documents).
        /// </summary>
        PreOrder
    }

    /// <summary>
    /// Choose whether to export security information on an item,
    /// and whether to only export information that is supported
    /// in the SharePoint data model for that item type.
    /// 
    /// Restrictions refer to the SharePoint data model: the equivalent
    /// user interface behavior is that a project manager can freely
    /// manage superuser access rights on a the sharepoint site root,
    /// but can only manage non-superuser access rights on other
    /// items in both the WSS and ED user interfaces.
    /// </summary>
    public enum DLIncludeSecurity
    {
        /// <summary>
        /// Does not export security information on Selection. 
        /// </summary>
        None = 0,

        /// <summary>
        /// Exports  Windows SharePoint Services security information (only) on Selection.      
        /// </summary>
        WssOnly,


        /// <summary>
        /// Exports all available security informationon on Selection, 
        /// and its descendants (if any)
        /// </summary>
        All
    }

    /// <summary>
    /// Choose whether to export item versions, and if so, which versions to export for each selected document. 
    /// </summary>
    public enum DLIncludeVersions
    {
        /// <summary>
        /// Export only the current version.
        /// </summary>
        CurrentVersion = 0x2,

        /// <summary>
        /// Export the last major version.
        /// </summary>
        LastMajor = 0x1,

        /// <summary>
        /// Export the last major and the last minor version.
        /// </summary>
        LastMajorAndMinor = 0x3,

        /// <summary>
        /// Export all versions.
        /// </summary>
        All = 0x4,
    }

    /// <summary>
    /// Indicates the behavior of the export operation when export contents conflict with an existing content on the exported server.
    /// </summary>
    public enum DLUpdateVersions
    {
        /// <summary>
        /// Appends new version into exisitng content
        /// </summary>
        Append = 1,

        /// <summary>
        /// Overwrites existing content
        /// </summary>
        Overwrite,

        /// <summary>
        /// Does not overwrite,  instead logs error
        /// </summary>
        Ignore,
    }

    /// <summary>
    /// Chooses how the user and date fields that record authorship are carried over on import: not
    /// at all, mapped to the system account, or kept as exported.
    /// </summary>
    public enum DLImportUserInfoDateTimeOption
    {
        None,

        ReplaceUserWithSystemAccount,

        ImportAll,
    }

    /// <summary>
    /// ReadOnly is 0, so an unset or defaulted value reads as read-only access.
    /// </summary>
    public enum MetaInfoAccess
    {
        ReadOnly = 0,
        ReadWrite = 1,
        NoAccess = 2
    }

    /// <summary>
    /// PreferClient is 0, so a default value prefers the client application over the browser.
    /// </summary>
    public enum DefaultItemOpen
    {
        PreferClient = 0,
        Browser = 1
    }

    /// <summary>
    /// Values are fixed from 0 to 4, so a stored or serialized status keeps its meaning only while
    /// these numbers stay unchanged.
    /// </summary>
    public enum DLModerationStatusType
    {
        Approved = 0,
        Denied = 1,
        Pending = 2,
        Draft = 3,
        Scheduled = 4
    }

    /// <summary>
    /// The members are numbered implicitly from 0 in declaration order, so inserting or reordering
    /// them changes the stored values.
    /// </summary>
    public enum DraftVisibilityType
    {
        Reader,
        Author,
        Approver
    }

    /// <summary>
    /// To what type of SharePoint object is an event assocated?
    /// </summary>
    public enum EventHostType
    {
        /// <summary>
        /// Sits at -1 so that Site can stay 0 and the other hosts keep their implicit values from 1
        /// upward.
        /// </summary>
        Invalid = -1,

        /// <summary>
        /// SharePoint site definition host.
        /// </summary>
        Site = 0,

        /// <summary>
        /// WSS web definition host.
        /// </summary>
        Web,

        /// <summary>
        /// List or Library definition host.
        /// </summary>
        List,

        /// <summary>
        /// List item definition host.
        /// </summary>
        ListItem,

        /// <summary>
        /// Shared column definition host.
        /// </summary>
        ContentType,

        /// <summary>
        /// Workflow definition host.
        /// </summary>
        Workflow,

        /// <summary>
        /// SharePoint feature definition host.
        /// </summary>
        Feature

    }

    /// <summary>
    /// Type of SharePoint object gesture that triggers an associated event action.
    /// </summary>
    public enum EventReceiverType
    {
        /// <summary>
        /// Each "-ing" receiver keeps its number and its "-ed" partner is the same number plus
        /// 10000, e.g. ItemAdding 1 and ItemAdded 10001. Adding a member in the middle of a run
        /// shifts every implicit value after it.
        /// </summary>
        InvalidReceiver = -1,

        /// <summary>
        /// Sits apart from both the "-ing" and the "-ed" ranges.
        /// </summary>
        EmailReceived = 20000,

        /// <summary>
        /// WebMoving takes 203 implicitly, and on the next line WebMoved takes 10203, keeping the
        /// 10000 offset.
        /// </summary>
        WebDeleting = 202,
        WebMoving,

        WebDeleted = 10202,
        WebMoved,

        SiteDeleting = 201,
        SiteDeleted = 10201,

        /// <summary>
        /// ItemAdding through ItemUncheckingOut take 1 to 6, and ItemAdded through ItemUncheckedOut
        /// take 10001 to 10006.
        /// </summary>
        ItemAdding = 1,
        ItemUpdating, 
        ItemDeleting,
        ItemCheckingIn,
        ItemCheckingOut,

        ItemUncheckingOut,

        ItemAdded = 10001,
        ItemUpdated,  
        ItemDeleted,
        ItemCheckedIn,
        ItemCheckedOut,

        ItemUncheckedOut,

        /// <summary>
        /// ItemAttachmentDeleting takes 8 and ItemAttachmentDeleted takes 10008, so the attachment
        /// pair follows the item range. ItemFileMoving then has to restart at 9.
        /// </summary>
        ItemAttachmentAdding = 7,
        ItemAttachmentDeleting,
        ItemAttachmentAdded = 10007,
        ItemAttachmentDeleted,

        ItemFileMoving = 9,
        ItemFileMoved = 10009,
        /// <summary>
        /// Takes 10010 implicitly. It has no "-ing" partner.
        /// </summary>
        ItemFileConverted,

        /// <summary>
        /// FieldUpdating and FieldDeleting take 102 and 103, and their "-ed" partners take 10102
        /// and 10103.
        /// </summary>
        FieldAdding = 101,
        FieldUpdating,
        FieldDeleting,
        
        FieldAdded = 10101,
        FieldUpdated, 
        FieldDeleted, 

        /// <summary>
        /// Sits outside every "-ing" and "-ed" range.
        /// </summary>
        ContextEvent = 0x7ffe

    }
    
}
