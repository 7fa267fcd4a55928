/*
 * Collects the SQL text, stored procedure names, parameter names and result-set column positions
 * that the agent's export and import code sends to or reads from SQL Server, all as compile-time
 * constants grouped into nested static classes. Four local temporary tables, #ExportObjects,
 * #SecurityObjects, #IncrementalSearchScope and #LookupItems, are created and dropped through
 * strings here. A # table exists only on the session that created it, so every statement touching
 * one belongs on that same connection, between its CREATE and its DROP. Per-operation classes pair
 * a Command with a Params class of parameter names, and sometimes a Columns class of reader
 * ordinals. Row-layout classes such as FileData, ListItemData and ListData hold zero-based column
 * positions and TableIndex values of result tables, and any change to a procedure's result shape
 * has to be mirrored in them by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// It has no access modifier, so as a top-level type it is internal, and its public nested
    /// members are reachable only inside this assembly. Being static, it holds only constants and
    /// nested types. Every value is a const, which C# copies into each place that uses it when the
    /// code is compiled, so nothing here can change while the program runs.
    /// </summary>
    static class SqlDefinition
    {
        /// <summary>
        /// Each member has an explicit value, 30000 and 30001. Any comparison with a number
        /// obtained elsewhere depends on these exact integers, so reordering the members is
        /// harmless but renumbering them is not.
        /// </summary>
        public enum ErrorCodes
        {
            V_DEPL_ERROR_INVALID_CHANGE_TOKEN = 30000,
            V_DEPL_ERROR_FILE_EXISTS_IN_RECYCLE_BIN = 30001
        }

        /// <summary>
        /// The query uses *, so a reader that indexes its columns by position depends on the column
        /// order written in CreateExportObjectsTable.
        /// </summary>
        public const string SelectExportObjectsTable = "SELECT * FROM #ExportObjects";

        /// <summary>
        /// A CREATE TABLE on a session where #ExportObjects still exists fails because the name is
        /// taken, so this drop has to run before the same connection creates the table again.
        /// </summary>
        public const string DeleteExportObjectsTable = "DROP TABLE #ExportObjects";


        /// <summary>
        /// Builds the work table and its two indexes in one batch. The CREATE TABLE and the two
        /// CREATE INDEX statements follow one another without semicolons, which T-SQL accepts. The
        /// + operator adds no separators, so each fragment must carry its own comma or trailing
        /// space, including the space after the closing parenthesis. String columns get an explicit
        /// case-insensitive, accent-, kana- and width-sensitive Latin1 collation, because # tables
        /// otherwise take the tempdb default, which may not match the content database in
        /// comparisons. Id is the primary key, so a second insert with an existing Id fails. Flag
        /// columns default to 0, so inserts may omit them.
        /// </summary>
        public const string CreateExportObjectsTable =
            "CREATE TABLE #ExportObjects" +
            "( " +
            "Id uniqueidentifier not null primary key nonclustered," +
            "Type tinyint not null ," +
            "Level int not null ," +
            "ParentId uniqueidentifier null ," +
            "ParentWebId uniqueidentifier null ," +
            "ParentWebUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "IncludeDescendants tinyint not null default 0 ," +
            "DirName nvarchar(256) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "LeafName nvarchar(128) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "FullUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "IsDependency tinyint not null default 0 ," +
            "IsDeleted tinyint not null default 0 ," +
            "ContentTypeId varbinary(512) null ," +
            "ContentTypeListId uniqueidentifier null ," +
            "ParseContentType tinyint not null default 0," +
            "IsLink tinyint not null default 0," +
            "EventTime datetime null," +
            "ChangeLogId bigint null," +
            "Ordinal int null ," +
            "IsSelected tinyint not null default 0 ," +
            "IsIncremental tinyint not null default 0 ) " +
            "create nonclustered index exportobjects_url ON #ExportObjects(FullUrl, Type) " +
            "create nonclustered index exportobjects_TypeParentWeb ON #ExportObjects(Type, ParentWebId)";

        /// <summary>
        /// Keeps the identity, type, parent web and URL columns of the export table with the same
        /// sizes and collation, so values can move between the two tables without truncation or a
        /// collation conflict. Id is again the primary key, so a duplicate Id is rejected. No
        /// secondary index is created.
        /// </summary>
        public const string CreateSecurityObjectsTable =
            "create table #SecurityObjects" +
            "( " +
            "Id uniqueidentifier not null primary key nonclustered," +
            "Type tinyint not null ," +
            "ParentWebId uniqueidentifier null ," +
            "DirName nvarchar(256) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "LeafName nvarchar(128) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "FullUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ) ";

        /// <summary>
        /// This must run on the connection that created #SecurityObjects. On any other session the
        /// table does not exist and the DROP fails.
        /// </summary>
        public const string DeleteSecurityObjectsTable = "DROP TABLE #SecurityObjects";


        /// <summary>
        /// Unlike the other work tables, ChangeTime and ChangeNumber are not null and have no
        /// default, so every insert has to supply both. ChangeNumber is int, while #ExportObjects
        /// stores ChangeLogId as bigint. A value above 2,147,483,647 fits there but cannot be
        /// stored here.
        /// </summary>
        public const string CreateIncrementalSearchTable =
            "create table #IncrementalSearchScope" +
            "( " +
            "Id uniqueidentifier not null primary key nonclustered," +
            "Type tinyint not null ," +
            "Level int not null ," +
            "IncludeDescendants tinyint not null default 0 ," +
            "ParentId uniqueidentifier null ," +
            "ParentWebId uniqueidentifier null ," +
            "DirName nvarchar(256) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "LeafName nvarchar(128) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "FullUrl nvarchar(260) COLLATE Latin1_General_CI_AS_KS_WS null ," +
            "ChangeTime datetime not null ," +
            "ChangeNumber int not null ," +
            "IsSelected tinyint not null default 0 ) ";

        /// <summary>
        /// Subject to the same session rule as the other drops: it only finds the table on the
        /// connection that created it.
        /// </summary>
        public const string DeleteIncrementalSearchTable = "DROP TABLE #IncrementalSearchScope";


        /// <summary>
        /// The batch size is fixed at 100. As a const it is compiled into every use, so changing it
        /// requires rebuilding the code that reads it.
        /// </summary>
        public const int ExportObjectBatchSize = 100;

        /// <summary>
        /// The bare table name, for building SQL text. The same literal is also written inside
        /// CreateExportObjectsTable, SelectExportObjectsTable and DeleteExportObjectsTable, so
        /// renaming the table means changing all four strings.
        /// </summary>
        public const string g_ExportObjects = "#ExportObjects";
        /// <summary>
        /// The keyword is padded with a space on each side, so it can be appended directly after a
        /// parameter name in generated T-SQL. In an exec call, OUTPUT marks an argument as an
        /// output parameter.
        /// </summary>
        public const string g_Output        = " OUTPUT ";
        /// <summary>
        /// The same literal is repeated inside CreateLookupItemsTable, InsertCommand and
        /// DeleteCommand, so all four must stay in step.
        /// </summary>
        public const string g_LookupItems   = "#LookupItems";
        /// <summary>
        /// A comma followed by a single space, for joining items in generated SQL text. The result
        /// carries no trailing separator only if the caller adds it between items rather than after
        /// each one.
        /// </summary>
        public const string g_Separator     = ", ";
        /// <summary>
        /// Must match the table name written in CreateSecurityObjectsTable and
        /// DeleteSecurityObjectsTable.
        /// </summary>
        public const string g_SecurityObjects = "#SecurityObjects";
        /// <summary>
        /// Must match the table name written in CreateIncrementalSearchTable and
        /// DeleteIncrementalSearchTable.
        /// </summary>
        public const string g_IncrementalSearchScope = "#IncrementalSearchScope";

        #region ExportObjects

        /// <summary>
        /// Describes result table 0, whose first three column positions hold the object's Id, URL
        /// and ordinal. The per-type row layouts below (FileData, FolderData, ListItemData,
        /// WebData, ListData, ContentTypeData) start their non-negative ordinals at 3 or higher.
        /// That leaves positions 0 to 2 free, consistent with these three leading columns.
        /// </summary>
        public static class ExportObjectData
        {
            /// <summary>
            /// The name string for the table, alongside its numeric TableIndex of 0.
            /// </summary>
            public const string TableName      = "ObjectMetaData";
            public const int    TableIndex     = 0;
            public const int    Id             = 0;

            public const int    ExportObjectUrl     = 1;
            public const int    ExportObjectOrdinal = 2;
        }

        public static class AddSiteToExport
        {
            public const string Command = "exec proc_DeplAddSite @SiteId";
            
            public static class Params
            {
                public const string SiteId = "@SiteId";
            }
        }

        /// <summary>
        /// Only the procedure name is given here, with no exec and no argument list. Nothing in
        /// this file fixes how the Params names map to the procedure, so each string must equal the
        /// procedure's own parameter name.
        /// </summary>
        public static class AddExportObject
        {
            public const string Command = "proc_DeplAddExportObject";

            public static class Params
            {
                public const string Id                    = "@Id";
                public const string Type                  = "@Type";
                public const string Url                   = "@Url";
                public const string IncludeDescendants    = "@IncludeDescendants";
                public const string IsSelected            = "@IsSelected";
                public const string SiteId                = "@SiteId";
                public const string IsMajorFileOnly       = "@IsMajorFileOnly";
                public const string ReturnValue           = "@ReturnValue";
                public const string IsLink                = "@IsLink";
            }
        }

        public static class AddExportObjectLinks
        {
            public const string Command = "exec proc_DeplAddExportObjectLinks @SiteId, @IsMajorFileOnly";

            public static class Params
            {
                public const string SiteId                = "@SiteId";
                public const string IsMajorFileOnly       = "@IsMajorFileOnly";
            }

            public static class Columns
            {
                public const int RecordCount                = 0;
            }
        }

        public static class AddExportObjectDependencies
        {
            public const string Command = "exec proc_DeplAddExportObjectDependencies @SiteId, @IsMajorFileOnly, @LinksOnly";

            public static class Params
            {
                public const string SiteId                = "@SiteId";
                public const string IsMajorFileOnly       = "@IsMajorFileOnly";
                public const string LinksOnly             = "@LinksOnly";
            }
        }

        public static class CalculateChildrenToExport
        {
            public const string Command = "exec proc_DeplCalculateChildrenToExport @SiteId, @IsMajorFileOnly, @LinksOnly, @IncludeUserInfo";

            public static class Params
            {
                public const string SiteId                = "@SiteId";
                public const string IsMajorFileOnly       = "@IsMajorFileOnly";
                public const string LinksOnly             = "@LinksOnly";
                public const string IncludeUserInfo       = "@IncludeUserInfo";
            }
        }

        #endregion

        #region File,Folder

        /// <summary>
        /// Column positions in file rows. The ordinals run without gaps from 3 to 26, even though
        /// they are declared out of order, and 0 to 2 are left to the ExportObjectData columns. The
        /// nested classes describe further result tables at TableIndex 1 to 6, each paired with a
        /// relation name string.
        /// </summary>
        public static class FileData
        {
            public const int DocLibRowId        = 7;
            public const int WebId              = 3;
            public const int ListId             = 4;
            public const int ParentId           = 5;
            public const int ScopeId            = 6;
            public const int UIVersion          = 10;
            public const int IsGhosted          = 11;
            public const int TimeCreated        = 12;
            public const int TimeLastModified   = 13;
            public const int DirName            = 14;
            public const int LeafName           = 15;
            public const int SetupPath          = 16;
            public const int SetupPathUser      = 17;
            public const int SetupPathVersion   = 18;
            /// <summary>
            /// Acl is the highest file ordinal, so a file row must have at least 27 columns for
            /// every constant here to be readable.
            /// </summary>
            public const int Acl                = 26;
            public const int Version            = 9;
            public const int MetaInfo           = 8;
            public const int UnVersionedMetaInfo= 19;
            public const int CheckinComment     = 20;
            public const int AuditFlags         = 21;
            public const int InheritAuditFlags  = 22;
            public const int Level              = 23;
            public const int HasStream          = 24;
            public const int Size               = 25;
            
            public static class WebPart
            {
                public const int TableIndex = 3;
            }

            public const string FileDocsRelation            = "FileDocsRelation";

            /// <summary>
            /// ColumnCount 14 equals the highest ordinal plus one (Size at 13). HasStream (11) and
            /// ListId (12) are declared after it but complete the sequence 0 to 13 without gaps.
            /// Adding a column means raising ColumnCount as well.
            /// </summary>
            public static class DocsTable
            {
                public const string TableName       = "DocsTable";
                public const int    TableIndex      = 1;
                public const int    ColumnCount     = 14;
                public const int    Id              = 0;
                public const int    Version         = 1;
                public const int    TimeCreated     = 2;
                public const int    TimeLastModified= 3;
                public const int    DocFlags        = 4;
                public const int    MetaInfo        = 5;
                public const int    CheckinComment  = 6;
                public const int    Level           = 7;
                public const int    SetupPath       = 8;
                public const int    SetupPathUser   = 9;
                public const int    SetupPathVersion= 10;
                public const int    ListId          = 12;
                public const int    Size            = 13;
                public const int    HasStream       = 11;
            }

            public const string FileVersionRelation         = "FileVersionRelation";

            /// <summary>
            /// Eight columns at 0 to 7 use a subset of DocsTable's names in a different order. For
            /// example, MetaInfo is 5 in DocsTable but 4 here, and Size is 13 there but 7 here, so
            /// the two layouts cannot share ordinals.
            /// </summary>
            public static class FileVersions
            {
                public const string TableName       = "FileVersions";
                public const int    TableIndex      = 2;
                public const int    ColumnCount     = 8;
                public const int    Id              = 0;
                public const int    Version         = 1;
                public const int    TimeCreated     = 2;
                public const int    DocFlags        = 3;
                public const int    MetaInfo        = 4;
                public const int    CheckinComment  = 5;
                public const int    Size            = 7;
                public const int    HasStream       = 6;
            }

            public const string WebPartRelation             = "WebPartRelation";
            public const string PersonalizationsRelation    = "PersonalizationsRelation";

            /// <summary>
            /// Eight columns at 0 to 7, with no ColumnCount. The same eight fields are parameters
            /// of CreateNonListViewFormPersonalization, which also takes SiteId.
            /// </summary>
            public static class Personalizations
            {
                public const string TableName       = "Personalizations";
                public const int    TableIndex      = 4;
                public const int    WebPartId       = 0;
                public const int    DocId           = 1;
                public const int    UserId          = 2;
                public const int    PartOrder       = 3;
                public const int    ZoneId          = 4;
                public const int    IsIncluded      = 5;
                public const int    FrameState      = 6;
                public const int    UserProperties  = 7;
            }

            public const string FileLinksRelation           = "FileLinksRelation";

            /// <summary>
            /// Eleven columns at 0 to 10, giving a ColumnCount of 11. Many names match AddLink's
            /// parameters: Type, Security, Dynamic, ServerRel, LinkNumber, Level, Search and
            /// WebPartId. AddLink, however, gives the target as a directory and leaf name rather
            /// than TargetId and TargetUrl. ListItemData.LinksTable has the same TableName but only
            /// three columns and sits at index 6.
            /// </summary>
            public static class LinksTable
            {
                public const string TableName       = "LinksTable";
                public const int    TableIndex      = 5;
                public const int    Id              = 0;
                public const int    TargetId        = 1;
                public const int    TargetUrl       = 2;
                public const int    WebPartId       = 3;
                public const int    LinkNumber      = 4;
                public const int    Type            = 5;
                public const int    Security        = 6;
                public const int    Dynamic         = 7;
                public const int    ServerRel       = 8;
                public const int    Level           = 9;
                public const int    Search          = 10;
                public const int    ColumnCount     = 11;
            }

            public const string EventReceiversRelation      = "EventReceiversRelation";

            /// <summary>
            /// Thirteen columns at 0 to 12. The same layout is repeated in ListData.EventReceivers
            /// (table 2) and, with an extra ListItemId at 13, in ListItemData.EventReceivers (table
            /// 8). The three copies are separate constants, so a change to the shared columns has
            /// to be made in each.
            /// </summary>
            public static class EventReceivers
            {
                public const string TableName       = "EventReceivers";
                public const int    TableIndex      = 6;
                public const int    Id              = 0;
                public const int    HostId          = 1;
                public const int    WebId           = 2;
                public const int    Name            = 3;
                public const int    HostType        = 4;
                public const int    ItemId          = 5;
                public const int    Type            = 6;
                public const int    SequenceNumber  = 7;
                public const int    Assembly        = 8;
                public const int    Class           = 9;
                public const int    Data            = 10;
                public const int    Filter          = 11;
                public const int    Credential      = 12;
            }
        }

        /// <summary>
        /// Folder row ordinals run without gaps from 3 to 13. They differ from FileData even for
        /// shared names: ListId is 5 here but 4 for files, LeafName is 4 versus 15, and DocLibRowId
        /// is 6 versus 7. A reader must therefore use the class that matches the row's type.
        /// </summary>
        public static class FolderData
        {
            public const int DocLibRowId        = 6;
            public const int ParentWebId        = 3;
            public const int ListId             = 5;
            public const int LeafName           = 4;
            public const int WelcomePageUrl     = 7;
            public const int WelcomePageParameters = 8;
            public const int IsWebRootFolder    = 9;
            public const int Acl                = 10;
            public const int MetaInfo           = 11;
            public const int TimeCreated        = 12;
            public const int TimeLastModified   = 13;
        }

        public static class GetContentTypeDataForExport
        {
            public const string Command = "exec proc_DeplGetContentTypeData @LastOrdinal ";

            public static class Params
            {
                public const string LastOrdinal = "@LastOrdinal";
            }
        }

        public static class GetFileDataForExport
        {
            /// <summary>
            /// Passes three positional arguments. Params lists them in a different order from the
            /// exec text. That has no effect on binding by name, but the order inside the string
            /// must follow the procedure's.
            /// </summary>
            public const string Command = "exec proc_DeplGetFileData @SiteId, @LastOrdinal, @VersionSetting";

            public static class Params
            {
                public const string LastOrdinal = "@LastOrdinal";
                public const string SiteId = "@SiteId";
                public const string VersionSetting = "@VersionSetting";
            }
        }

        public static class GetFolderDataForExport
        {
            /// <summary>
            /// The same three arguments in the same order as GetFileDataForExport; only the
            /// procedure differs.
            /// </summary>
            public const string Command = "exec proc_DeplGetFolderData @SiteId, @LastOrdinal, @VersionSetting";

            public static class Params
            {
                public const string LastOrdinal = "@LastOrdinal";
                public const string SiteId = "@SiteId";
                public const string VersionSetting = "@VersionSetting";
            }
        }

        /// <summary>
        /// A bare procedure name, so its single parameter is attached under the Params name.
        /// ParentWebId is read from result ordinal 0.
        /// </summary>
        public static class GetParentWebIdForList
        {
            public const string Command = "proc_DeplGetParentWebIdForList ";

            public static class Params
            {
                public const string ListId = "@ListId";
            }

            public static class Columns
            {
                public const int ParentWebId = 0;
            }
        }

        /// <summary>
        /// A bare procedure name. Its result puts the parent web id at ordinal 0 and the URL at 1.
        /// </summary>
        public static class GetFolderById
        {
            public const string Command = "proc_DeplGetFolderById ";

            public static class Params
            {
                public const string FolderId = "@FolderId";
                public const string SiteId = "@SiteId";
                public const string DeleteRecycleBinItems = "DeleteRecycleBinItems";
                public const string ReturnValue = "@ReturnValue";
            }

            public static class Columns
            {
                public const int ParentWebId = 0;
                public const int Url = 1;
            }
        }

        public static class GetListById
        { 
            public const string Command = "exec proc_DeplGetListById @ListId ";

            public static class Params
            {
                public const string ListId = "@ListId";
            }

            public static class Columns
            {
                public const int ParentWebId = 0;
            }
        }

        /// <summary>
        /// Returns two columns: the parent web id at 0 and the parent list id at 1.
        /// GetParentWebIdFromDocUrl returns the same layout but looks the document up by site and
        /// URL instead of by id.
        /// </summary>
        public static class GetParentWebIdFromDocId
        {
            public const string Command = "exec proc_DeplGetParentWebIdFromDocId @DocId ";

            public static class Params
            {
                public const string DocId = "@DocId";
            }

            public static class Columns
            {
                public const int ParentWebId = 0;
                public const int ParentListId = 1;
            }
        }

        public static class GetParentWebIdFromDocUrl
        {
            /// <summary>
            /// Passes two positional arguments, site first and then the URL.
            /// </summary>
            public const string Command = "exec proc_DeplGetParentWebIdFromDocUrl @SiteId, @DocUrl ";
            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string DocUrl = "@DocUrl";
            }

            public static class Columns
            {
                public const int ParentWebId = 0;
                public const int ParentListId = 1;
            }
        }

        public static class FileExistsInDatabase
        {
            /// <summary>
            /// This is the only class whose command member is named FileExistsCommand rather than
            /// Command. It holds a bare procedure name.
            /// </summary>
            public const string FileExistsCommand = "proc_FileExists ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string DocId = "@DocId";
                public const string DestFileId = "@DestDocId";
                public const string Url = "@Url";
                public const string IsDeleted = "@IsDeleted";
                public const string DocExists = "@DocExists";
                public const string WebId = "@WebId";
                public const string ReturnValue = "@ReturnValue";
                public const string DeleteRecycleBinItems = "DeleteRecycleBinItems";
            }
        }

        public static class CreateEmptyFileForImport
        {
            public const string Command = "proc_DeplCreateEmptyFile";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string WebId = "@WebId";
                public const string ListId = "@ListId";
                public const string DocId = "@DocId";
                public const string DocIdOutput = "@DocIdOutput";
                public const string DirName = "@Directory";
                public const string Name = "@Name";
                public const string ReturnValue = "@ReturnValue";
            }
        }

        public static class CreateNonListViewFormPersonalization
        {
            /// <summary>
            /// A bare procedure name whose parameter set matches the FileData.Personalizations
            /// columns, plus SiteId.
            /// </summary>
            public const string Command = "proc_AddNonListViewFormPersonalization ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string WebPartId = "@WebPartId";
                public const string UserId = "@UserId";
                public const string DocId = "@DocId";
                public const string ZoneId = "@ZoneId";
                public const string PartOrder = "@PartOrder";
                public const string IsIncluded = "@IsIncluded";
                public const string FrameState = "@FrameState";
                public const string UserProperties = "@UserProperties";
            }
        }

        public static class CreateNonListViewFormWebPart
        {
            public const string Command = "proc_AddNonListViewFormWebPartForUrl ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string WebPartId = "@WebPartId";
                public const string Type = "@Type";
                public const string Flags = "@Flags";
                public const string Source = "@Source";
                public const string BaseViewId = "@BaseViewId";
                public const string Level = "@Level";
                public const string ListId = "@ListId";
                public const string DocId = "@DocId";
                public const string DirName = "@DocDirName";
                public const string Name = "@DocLeafName";
                public const string ViewFields = "@View";
                public const string Version = "@Version";
                public const string DisplayName = "@DisplayName";
                public const string ZoneId = "@ZoneId";
                public const string PartOrder = "@PartOrder";
                public const string IsIncluded = "@IsIncluded";
                public const string FrameState = "@FrameState";
                public const string Cache = "@Cache";
                public const string ContentTypeId = "@ContentTypeId";
                public const string WebPartTypeId = "@WebPartTypeId";
                public const string DeleteUsersOtherWebParts = "@bDeleteUsersOtherWebParts";
                public const string AllUsersProperties = "@AllUsersProperties";
                public const string UserId = "@UserId";
                public const string PerUserProperties = "@PerUserProperties";
            }
        }

        #endregion

        #region Security

        /// <summary>
        /// Passes only SiteId and returns id, type and URL at ordinals 0, 1 and 2.
        /// </summary>
        public static class GetSystemObjects
        {
            public const string Command = "proc_DeplGetSystemObjects";
            public static class Params
            {
                public const string SiteId = "@SiteId";
            }
            public static class Columns
            {
                public const int Id   = 0;
                public const int Type = 1;
                public const int Url  = 2;
            }
        }

        #endregion

        #region Export Root Objects
        /// <summary>
        /// Declares result columns but no parameters. The columns at 0 to 6 use names also found in
        /// #ExportObjects (Id, Type, ParentId, IsDependency and IsSelected), with WebUrl and Url
        /// where the table has ParentWebUrl and FullUrl.
        /// </summary>
        public static class GetRootObjects
        {
            public const string Command = "proc_DeplGetRootObjects";
            public static class Columns
            {
                public const int    Id = 0;
                public const int    Type = 1;
                public const int    ParentId = 2;
                public const int    WebUrl = 3;
                public const int    Url = 4;
                public const int    IsDependency = 5;
                public const int    IsSelected = 6;
            }
        }
        #endregion

        /// <summary>
        /// Declares eleven parameter names. It returns the list item Id at ordinal 0, as
        /// GetListItemByDocId and GetListItemByUrl also do, so code reading any of the three can
        /// use the same position.
        /// </summary>
        public static class GetListItemAndReserveId
        {
            public const string Command = "proc_DeplGetListItemAndReserveId ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ListId = "@ListId";
                public const string ListItemId = "@ListItemId";
                public const string WebId = "@WebId";
                public const string ListItemUrl = "@ListItemUrl";
                public const string OriginalListItemId = "@OriginalListItemId";
                public const string DocId = "@DocId";
                public const string IsIdTaken = "@IsIdTaken";
                public const string DeleteRecycleBinItems = "@DeleteRecycleBinItems";
                public const string IsDeleted = "@IsDeleted";
                public const string ReturnValue = "@ReturnValue";
            }
            public static class Columns
            {
                public const int Id = 0;
            }
        }

        public static class GetListItemByDocId
        {
            public const string Command = "proc_DeplGetListItemByDocId ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ListId = "@ListId";
                public const string ListItemId = "@ListItemId";
                public const string DocId = "@DocId";
                public const string IsDeleted = "@IsDeleted";
            }
            public static class Columns
            {
                public const int Id = 0;
            }
        }

        public static class GetListItemByUrl
        {
            public const string Command = "proc_DeplGetListItemByUrl ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ListId = "@ListId";
                public const string ListItemId = "@ListItemId";
                public const string DirName = "@DirName";
                public const string LeafName = "@LeafName";
                public const string IsDeleted = "@IsDeleted";
            }
            public static class Columns
            {
                public const int Id = 0;
            }
        }

        /// <summary>
        /// Three parameter names and no declared result columns.
        /// </summary>
        public static class ReserveNextAvailableId
        {
            public const string Command = "proc_DeplReserveNextAvailableId ";

            public static class Params
            {
                public const string ListId = "@ListId";
                public const string ListItemId = "@ListItemId";
                public const string WebId = "@WebId";
            }
        }

        #region ListItem

        public static class ListItemDataForExport
        {
            public const string Command = "exec proc_DeplGetListItemData @SiteId, @LastOrdinal, @VersionSetting, @ListId, @Columns";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string LastOrdinal = "@LastOrdinal";
                public const string VersionSetting = "@VersionSetting";
                public const string ListId = "@ListId";
                public const string MoreColumns = "@Columns";
            }
        }

        /// <summary>
        /// The non-negative list item ordinals run without gaps from 3 to 32. The nested tables use
        /// TableIndex 1 to 8, each once: FieldsTable 1, MvlFieldsTable 2, ListItemVersionTable 3,
        /// FieldsVersionTable 4, MvlFieldsVersionTable 5, LinksTable 6, AttachmentsTable 7 and
        /// EventReceivers 8.
        /// </summary>
        public static class ListItemData
        {
            #region listItem
            public const int IntId                  = 6;
            public const int ParentListId           = 3;
            public const int DirName                = 4;
            public const int LeafName               = 5;
            public const int Level                  = -1;
            public const int RowOrdinal             = 7;
            public const int Version                = 8;
            public const int AuthorId               = 9;
            public const int EditorId               = 10;
            public const int TimeLastModified       = 11;
            public const int TimeCreated            = 12;
            public const int Ordering               = 13;
            public const int HasAttachments         = 14;
            public const int ModerationStatus       = 15;
            public const int IsCurrent              = 16;
            public const int ItemOrder              = 17;
            public const int InstanceId             = 18;
            public const int CopySource             = 19;
            public const int HasCopyDestinations    = 20;
            public const int AuditFlags             = 21;
            public const int InheritAuditFlags      = 22;
            public const int ContentType            = 23;
            public const int ContentTypeId          = 24;
            public const int ThreadIndex            = 25;
            public const int UIVersion              = 26;
            public const int DocId                  = 27;
            public const int DocType                = 28;
            public const int FolderId               = 29;
            public const int Acl                    = 30;
            public const int UserLoginName          = 31;
            /// <summary>
            /// GroupName is the highest list item ordinal, so a row must have at least 33 columns
            /// for every constant here to be readable.
            /// </summary>
            public const int GroupName              = 32;

            public const string AttachmentsRelation = "AttachmentsRelation";

            /// <summary>
            /// Twelve columns at 0 to 11. Each attachment row carries its owning ListItemId at 0,
            /// then its own DocId, web, list and scope ids, its times and size, and its URL as
            /// directory, leaf name and full URL.
            /// </summary>
            public static class AttachmentsTable
            {
                public const string TableName       = "Attachments";
                public const int    TableIndex      = 7;
                public const int    ListItemId      = 0;
                public const int    DocId           = 1;
                public const int    WebId           = 2;
                public const int    ListId          = 3;
                public const int    ScopeId         = 4;
                public const int    MetaInfo        = 5;
                public const int    TimeCreated     = 6;
                public const int    TimeLastModified= 7;
                public const int    Size            = 8;
                public const int    DirName         = 9;
                public const int    LeafName        = 10;
                public const int    Url             = 11;
            }

            public const string EventReceiversRelation = "EventReceiversRelation";

            public static class EventReceivers
            {
                public const string TableName       = "EventReceivers";
                public const int    TableIndex      = 8;
                public const int    Id              = 0;
                public const int    HostId          = 1;
                public const int    WebId           = 2;
                public const int    Name            = 3;
                public const int    HostType        = 4;
                public const int    ItemId          = 5;
                public const int    Type            = 6;
                public const int    SequenceNumber  = 7;
                public const int    Assembly        = 8;
                public const int    Class           = 9;
                public const int    Data            = 10;
                public const int    Filter          = 11;
                public const int    Credential      = 12;
                public const int    ListItemId      = 13;
            }

            public const string LinksRelation = "LinksRelation";
            /// <summary>
            /// Three columns, with a ColumnCount of 3, at index 6. FileData.LinksTable shares the
            /// same TableName but has eleven columns at index 5.
            /// </summary>
            public static class LinksTable
            {
                public const string TableName       = "LinksTable";
                public const int    TableIndex      = 6;
                public const int    Id              = 0;
                public const int    TargetId        = 1;
                public const int    TargetUrl       = 2;
                public const int    ColumnCount     = 3;
            }

            public const string ListItemRelation                    = "ListItemRelation";
            public const string ListItemVersionRelation             = "ListItemVersionRelation";
            public const string ListItemVersionFieldVersionRelation = "ListItemVersionFieldVersionRelation";
            public const string ListItemMvlRelation                 = "ListItemMvlRelation";
            /// <summary>
            /// The member name and its text differ in word order. Code that looks the relation up
            /// by string receives the value, ListItemMvlVersionFieldVersionRelation.
            /// </summary>
            public const string ListItemVersionMvlFieldVersionRelation = "ListItemMvlVersionFieldVersionRelation";

            public static class ListItemVersionTable
            {
                public const string TableName       = "VersionTable";
                public const int    TableIndex      = 3;
            }

            /// <summary>
            /// Columns 0 to 5 identify a field row by Id, IntId and DocId, followed by its version,
            /// UI version and row ordinal.
            /// </summary>
            public static class FieldsTable
            {
                public const string TableName       = "FieldsTable";
                public const int TableIndex         = 1;
                public const int Id                 = 0;
                public const int IntId              = 1;
                public const int DocId              = 2;
                public const int Version            = 3;
                public const int UIVersion          = 4;
                public const int RowOrdinal         = 5;
                public const int Level              = -1;
            }

            public static class FieldsVersionTable
            {
                public const string TableName       = "FieldVersionTable";
                public const int    TableIndex      = 4;
            }

            /// <summary>
            /// The ordinals are not contiguous: 0 to 4, then Ordinal at 27. The table therefore has
            /// at least 28 columns, and positions 5 to 26 are not named in this class.
            /// </summary>
            public static class MvlFieldsTable
            {
                public const string TableName   = "MVLFields";
                public const int    TableIndex  = 2;
                public const int    Id          = 0;
                public const int    IntId       = 3;
                public const int    DocId       = 1;
                public const int    FieldId     = 2;
                public const int    Version     = 4;
                public const int    Ordinal     = 27;
            }

            public static class MvlFieldsVersionTable
            {
                public const string TableName       = "MVLFieldVersion";
                public const int    TableIndex      = 5;
            }
            #endregion
        }
        #endregion

        #region Lookup Item

        /// <summary>
        /// A verbatim string holding the bare procedure name. The other strings create
        /// #LookupItems, insert into it and drop it. Because that table lives only on the session
        /// that created it, all statements touching it belong on one connection.
        /// </summary>
        public static class GetLookupItemData
        {
            public const string SelectCommand =
@"proc_DeplGetLookupItemData ";

            /// <summary>
            /// The primary key is the pair (Id, ListId). The same Id may appear under different
            /// lists, but inserting an identical pair twice raises a key violation. Because ListId
            /// is part of the key and no nullability is written, SQL Server makes it NOT NULL.
            /// </summary>
            public const string CreateLookupItemsTable =
                "create table #LookupItems" +
                "( " +
                "Id int not null," +
                "ListId uniqueidentifier ," +
                "constraint LookupItems_ID_PK primary key (Id, ListId) " +
                ") ";
            /// <summary>
            /// A composite format string. {0} is placed unquoted, so it must format as a number.
            /// {1} sits inside single quotes, so it must be text that converts to uniqueidentifier.
            /// For example, 12 and a list GUID G produce INSERT INTO #LookupItems VALUES (12, 'G');
            /// followed by a space. The trailing semicolon and space let several formatted inserts
            /// be joined into one batch.
            /// </summary>
            public const string InsertCommand = "INSERT INTO #LookupItems VALUES ({0}, '{1}'); ";

            public const string DeleteCommand = "DROP TABLE #LookupItems";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ListId = "@ListId";
            }
            public static class Columns
            {
                public const int Id           = 0;
                public const int DocId        = 1;
                public const int Url          = 2;
                public const int Included     = 3;
            }
        }

        /// <summary>
        /// Ordinals 3 to 5 for content type rows. GetContentTypesToParse.Columns names the same
        /// three values at 0 to 2 in a different order (ContentTypeId 0, ContentTypeListId 1,
        /// ParentWebId 2), so the two sets cannot be swapped.
        /// </summary>
        public static class ContentTypeData
        {
            public const int ParentWebId = 4;
            public const int ContentTypeId = 3;
            public const int ContentTypeListId = 5;
        }

        public static class GetContentTypesToParse
        {
            /// <summary>
            /// Passes two positional arguments, site and then the links-only flag.
            /// </summary>
            public const string Command = "exec proc_DeplGetContentTypesToParse @SiteId, @LinksOnly";
            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string LinksOnly = "@LinksOnly";
            }
            public static class Columns
            {
                public const int ParentWebId = 2;
                public const int ContentTypeId = 0;
                public const int ContentTypeListId = 1;
            }
        }

        public static class GetLookupListUrl
        {
            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ListId = "@ListId";
                public const string Url = "@Url";
            }
            /// <summary>
            /// A bare procedure name. Params is declared above it; member order inside a class has
            /// no effect.
            /// </summary>
            public const string Command = "proc_DeplGetLookupListUrl";
        }

        #endregion

        #region Web

        public static class GetWebDataForExport
        {
            public const string Command = "exec proc_DeplGetWebData @LastOrdinal ";

            public static class Params
            {
                public const string LastOrdinal = "@LastOrdinal";
            }
        }


        /// <summary>
        /// Web row ordinals run without gaps from 3 to 18. ParentWebId, at 10, sits between Flags
        /// and Language rather than near the start.
        /// </summary>
        public static class WebData
        {
            public const int ParentWebId            = 10;
            public const int ParentUrl              = 3;
            public const int Url                    = 4;
            public const int AlternateHeader        = 5;
            public const int Configuration          = 6;
            public const int Locale                 = 7;
            public const int Description            = 8;
            public const int Flags                  = 9;
            public const int Language               = 11;
            public const int Title                  = 12;
            public const int Theme                  = 13;
            public const int TimeCreated            = 14;
            public const int TimeLastModified       = 15;
            public const int Author                 = 16;
            public const int WebTemplate            = 17;
            public const int Acl                    = 18;
        }

        #endregion

        #region NonListViewWebPart 

        /// <summary>
        /// This class and its Params are declared internal, while the surrounding classes are
        /// public. Since SqlDefinition itself is internal, both reach the same callers.
        /// </summary>
        internal static class WebPartExists
        {
            public const string Command = "proc_DeplWebPartExists ";

            internal static class Params
            {
                public const string Id = "@Id";
                public const string SiteId = "@SiteId";
                public const string ZoneId = "@ZoneId";
                public const string PartOrder = "@PartOrder";
                public const string WebPartId = "@WebPartId";
                public const string Type = "@Type";
                public const string WebPartExists = "@WebPartExists";
                public const string Level = "@Level";
                public const string DocId = "@DocId";
                public const string ListId = "@ListId";
                public const string DisplayName = "@DisplayName";
                public const string UserId = "@UserId";
                public const string WebPartTypeId = "@WebPartTypeId";
            }
        }

        /// <summary>
        /// Ordinals 0 to 32 with no gaps, though not in declaration order: WebPartTypeId 25 is
        /// listed among the low numbers, and Source 29, CreationTime 30 and DocId 31 come after the
        /// TableName string. Positions 0 to 23 carry the same names as ListData.WebParts. At 24 the
        /// two diverge: Version here, DocId there.
        /// </summary>
        public static class WebPart
        {
            public const int Id                 = 0;
            public const int ListId             = 1;
            public const int Type               = 2;
            public const int Flags              = 3;
            public const int Hidden             = 4;
            public const int Threaded           = 5;
            public const int EditorModified     = 6;
            public const int ReadOnly           = 7;
            public const int Scope              = 8;
            public const int RecurrenceRowset   = 9;
            public const int ModerationType     = 10;
            public const int Personal           = 11;
            public const int Ordered            = 12;
            public const int DisplayName        = 13;
            public const int ContentTypeId      = 14;
            public const int WebPartTypeId      = 25;
            public const int Url                = 15;
            public const int BaseViewId         = 16;
            public const int ViewXml            = 17;
            public const int Level              = 18;
            public const int IsDefault          = 19;
            public const int ZoneId             = 20;
            public const int IsIncluded         = 21;
            public const int PartOrder          = 22;
            public const int FrameState         = 23;
            public const int Version            = 24;
            public const int AllUsersProperties = 26;
            public const int PerUserProperties  = 27;
            public const int UserId             = 28;
            public const string TableName = "WebPart";
            public const int Source = 29;
            public const int DocId = 31;
            public const int CreationTime = 30;
            public const int ListRootFolderUrl  = 32;
        }
        #endregion

        #region Incremental
        /// <summary>
        /// A bare procedure name taking only SiteId.
        /// </summary>
        public static class CalculateIncrementalSearchScope
        {
            public const string Command = "proc_DeplCalculateIncrementalSearchScope";
            public static class Params
            {
                public const string SiteId = "@SiteId";
            }
        }

        public static class AddIncrementalSearchScope
        {
            public const string Command = "proc_DeplAddIncrementalSearchScope";
            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string Id = "@Id";
                public const string Url = "@Url";
                public const string Type = "@Type";
                public const string IncludeDescendants = "@IncludeDescendants";
                public const string IsMajorFileOnly = "@IsMajorFileOnly";
                public const string ChangeNumberStart = "@ChangeNumberStart";
                public const string ChangeTimeStart = "@ChangeTimeStart";
                public const string ReturnValue = "@ReturnValue";
            }
        }

        /// <summary>
        /// The change bounds come in number-and-time pairs: a minimum, a start and an end, six
        /// parameters in all. Three flags follow: IncludeUsers, IncludeGroups and SearchEntireSite.
        /// </summary>
        public static class GetIncrementalChanges
        {
            public const string Command = "proc_DeplGetIncrementalChanges";
            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string IsMajorFileOnly = "@IsMajorFileOnly";
                public const string IncludeUsers = "@IncludeUsers";
                public const string IncludeGroups = "@IncludeGroups";
                public const string SearchEntireSite = "@SearchEntireSite";
                public const string MinChangeNumber = "@MinChangeNumber";
                public const string MinChangeTime = "@MinChangeTime";
                public const string ChangeNumberStart = "@ChangeNumberStart";
                public const string ChangeTimeStart = "@ChangeTimeStart";
                public const string ChangeNumberEnd = "@ChangeNumberEnd";
                public const string ChangeTimeEnd = "@ChangeTimeEnd";
                public const string ReturnValue = "@ReturnValue";
            }
        }

        #endregion

        #region List

        public static class GetListDataForExport
        {
            public const string Command = "proc_DeplGetListData";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string LastOrdinal = "@LastOrdinal";
                public const string IsIncremental = "@IsIncremental";
                public const string ChangeNumberStart = "@ChangeNumberStart";
                public const string ChangeTimeStart = "@ChangeTimeStart";
                public const string ChangeNumberEnd = "@ChangeNumberEnd";
                public const string ChangeTimeEnd = "@ChangeTimeEnd";
            }
        }

        /// <summary>
        /// List row ordinals run without gaps from 3 to 33, with Title (3) and Description (4)
        /// declared last. The nested tables are WebParts at 1, EventReceivers at 2 and
        /// DeletedFields at 3.
        /// </summary>
        public static class ListData
        {
            public const int Modified               = 5;
            public const int Created                = 6;
            public const int Version                = 7;
            public const int BaseType               = 8;
            public const int FeatureId              = 9;
            public const int ServerTemplate         = 10;
            public const int RootFolder             = 11;
            public const int Template               = 12;
            public const int ReadSecurity           = 13;
            public const int WriteSecurity          = 14;
            public const int Fields                 = 15;
            public const int Direction              = 16;
            public const int Flags                  = 17;
            public const int ThumbnailSize          = 18;
            public const int WebImageWidth          = 19;
            public const int WebImageHeight         = 20;
            public const int ImageUrl               = 21;
            public const int Author                 = 22;
            public const int EventSinkAssembly      = 23;
            public const int EventSinkClass         = 24;
            public const int EventSinkData          = 25;
            public const int EmailInsertsFolder     = 26;
            public const int EmailAlias             = 27;
            public const int DocumentTemplateUrl    = 28;
            public const int ContentTypes           = 29;
            public const int Acl                    = 30;
            public const int MajorVersionLimit      = 31;
            public const int MajorWithMinorVersionsLimit = 32;
            public const int Title                  = 3;
            public const int Description            = 4;
            public const int SendToLocation         = 33;

            public const string EventReceiversRelation = "EventReceiversRelation";

            public static class EventReceivers
            {
                public const string TableName       = "EventReceivers";
                public const int    TableIndex      = 2;
                public const int    Id              = 0;
                public const int    HostId          = 1;
                public const int    WebId           = 2;
                public const int    Name            = 3;
                public const int    HostType        = 4;
                public const int    ItemId          = 5;
                public const int    Type            = 6;
                public const int    SequenceNumber  = 7;
                public const int    Assembly        = 8;
                public const int    Class           = 9;
                public const int    Data            = 10;
                public const int    Filter          = 11;
                public const int    Credential      = 12;
            }

            public const string WebPartsRelation    = "WebPartsRelation";
            /// <summary>
            /// Thirty-six columns at 0 to 35, with no ColumnCount member. Names from 24 onward,
            /// such as OnQuickLaunch and MobileView, do not appear in the WebPart layout.
            /// </summary>
            public static class WebParts
            {
                public const string TableName       = "WebParts";
                public const int    TableIndex      = 1;
                public const int    Id                  = 0;
                public const int    ListId              = 1;
                public const int    Type                = 2;
                public const int    Flags               = 3;
                public const int    Hidden              = 4;
                public const int    Threaded            = 5;
                public const int    EditorModified      = 6;
                public const int    ReadOnly            = 7;
                public const int    Scope               = 8;
                public const int    RecurrenceRowset    = 9;
                public const int    ModerationType      = 10;
                public const int    Personal            = 11;
                public const int    Ordered             = 12;
                public const int    DisplayName         = 13;
                public const int    ContentTypeId       = 14;
                public const int    Url                 = 15;
                public const int    BaseViewId          = 16;
                public const int    ViewXml             = 17;
                public const int    Level               = 18;
                public const int    IsDefault           = 19;
                public const int    ZoneId              = 20;
                public const int    IsIncluded          = 21;
                public const int    PartOrder           = 22;
                public const int    FrameState          = 23;
                public const int    DocId               = 24;
                public const int    OnQuickLaunch       = 25;
                public const int    MobileView          = 26;
                public const int    MobileDefaultView   = 27;
                public const int    DefaultViewForContentType = 28;
                public const int    LockWeb             = 29;
                public const int    FailIfEmpty         = 30;
                public const int    FreeForm            = 31;
                public const int    FileDialog          = 32;
                public const int    AggregationView     = 33;
                public const int    IncludeRootFolder   = 34;
                public const int    IncludeVersions     = 35;
            }


            public const string DeletedFieldsRelation = "DeletedFieldsRelation";

            /// <summary>
            /// Each row pairs a list id at 0 with a field id at 1.
            /// </summary>
            public static class DeletedFields
            {
                public const string TableName       = "DeletedFields";
                public const int    TableIndex      = 3;
                public const int    ListId          = 0;
                public const int    FieldId         = 1;
            }
        }

        #endregion
        
        /// <summary>
        /// Result columns 0 to 10 carry names that match #ExportObjects columns, with Url where the
        /// table has FullUrl. Their order is their own: Ordinal is at 5, and ParentWebUrl is at 8
        /// but declared out of sequence. A SELECT * from the table would not give these positions.
        /// </summary>
        public static class GetNextExportObjectBatch
        {
            public const string Command = "exec proc_DeplGetNextObjectBatch @LastOrdinal ";

            public static class Params
            {
                public const string LastOrdinal = "@LastOrdinal";
            }

            public static class Columns
            {
                public const int Id = 0;
                public const int Type = 1;
                public const int ParentId = 2;
                public const int ParentWebId = 3;
                public const int Url = 4;
                public const int ParentWebUrl = 8;
                public const int IsDeleted = 6;
                public const int Ordinal = 5;
                public const int ContentTypeId = 7;
                public const int EventTime = 9;
                public const int ChangeLogId = 10;
            }
        }

        public static class AddLink
        {
            public const string Command = "proc_AL";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string ServerRel = "@ServerRel";
                public const string DirName = "@DirName";
                public const string LeafName = "@LeafName";
                public const string TargetDirName = "@TargetDirName";
                public const string TargetLeafName = "@TargetLeafName";
                public const string Security = "@Security";
                public const string Dynamic = "@Dynamic";
                public const string Type = "@Type";
                public const string WebPartId = "@WP";
                public const string LinkNumber = "@LinkNumber";
                public const string Level = "@Level";
                public const string Search = "@Search";
            }
        }

        public static class UpdateWebPropertiesOnImport
        {
            public const string Command = "exec proc_DeplUpdateWebProperties @SiteId, @WebId, @AlternateCssUrl, @CustomizedCssFiles, @CustomCJUrl, @SecurityProviderId, @ThemeComposite, @TimeCreated, @WebTemplateId, @ProvisionConfig ";

            public static class Params
            {
                public const string SiteId = "@SiteId";
                public const string WebId = "@WebId";
                public const string AlternateCssUrl = "@AlternateCssUrl";
                public const string CustomizedCss = "@CustomizedCssFiles";
                public const string CustomCJUrl = "@CustomCJUrl";
                public const string SecurityProviderId = "@SecurityProviderId";
                public const string ThemeComposite = "@ThemeComposite";
                public const string TimeCreated = "@TimeCreated";
                public const string WebTemplateId = "@WebTemplateId";
                public const string ProvisionConfig = "@ProvisionConfig";
            }
        }

        public static class OrderExportObjects
        {
            public const string Command = "proc_DeplOrderExportObjects";

            public static class Params
            {
                public const string TestRun = "@TestRun";
                public const string ObjectCount = "@ObjectCount";
            }
        }
    }
}
