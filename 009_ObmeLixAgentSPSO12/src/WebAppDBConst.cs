/*
 * Collects table and column names as string constants, one nested class per table, so code can
 * write WebAppDBConst.Webs.FullUrl instead of a literal. Every member is a public const, which C#
 * copies into each compiled caller, so changing a value reaches another assembly only after that
 * assembly is recompiled. Most column values equal their member names, but the Lists, UserData and
 * UserInfo columns carry a tp_ prefix.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Each nested class repeats the member name TableName, so outside code must qualify it, as in
    /// WebAppDBConst.Docs.TableName.
    /// </summary>
    public class WebAppDBConst
    {
        #region dbo.Sites table
        /// <summary>
        /// Definition of Sites table
        /// </summary>
        public class Sites
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Sites";
            /// <summary>
            /// The value is exactly the member's own name. Renaming the member leaves the string as
            /// it is, while editing the string changes every column reference compiled against it.
            /// </summary>
            public const string Id = "Id";
            /// <summary>
            /// RootWebId is declared only in Sites; Webs has ParentWebId and NavParentWebId but no
            /// constant of this name.
            /// </summary>
            public const string RootWebId = "RootWebId";
        }
        #endregion
        #region dbo.Webs table
        /// <summary>
        /// Definition of Webs table
        /// </summary>
        public class Webs
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Webs";
            /// <summary>
            /// Webs.Id holds the same string as Sites.Id, Docs.Id and several others, so code
            /// holding only the string cannot tell the tables apart. Keep the class name in each
            /// reference.
            /// </summary>
            public const string Id = "Id";
            public const string FullUrl = "FullUrl";
            public const string Title = "Title";
            /// <summary>
            /// ParentWebId, SiteId and NavParentWebId are declared again in each class whose table
            /// has such a column, rather than shared through one member.
            /// </summary>
            public const string ParentWebId = "ParentWebId";
            public const string Author = "Author";
            public const string Description = "Description";
            public const string Locale = "Locale";
            public const string Language = "Language";
            public const string TimeZone = "TimeZone";
            public const string Time24 = "Time24";
            public const string CalendarType = "CalendarType";
            public const string AdjustHijriDays = "AdjustHijriDays";
            public const string Collation = "Collation";
            public const string AltCalendarType = "AltCalendarType";
            public const string WorkDays = "WorkDays";
            public const string WorkDayStartHour = "WorkDayStartHour";
            public const string WorkDayEndHour = "WorkDayEndHour";
            public const string AlternateHeaderUrl = "AlternateHeaderUrl";
            public const string ProvisionConfig = "ProvisionConfig";
            public const string Flags = "Flags";
            public const string WebTemplate = "WebTemplate";
            public const string AlternateCSSUrl = "AlternateCSSUrl";
            public const string CustomizedCss = "CustomizedCss";
            public const string CustomJSUrl = "CustomJSUrl";
            public const string SecurityProvider = "SecurityProvider";
            public const string MasterUrl = "MasterUrl";
            public const string CustomMasterUrl = "CustomMasterUrl";
            public const string SiteLogoUrl = "SiteLogoUrl";
            public const string SiteLogoDescription = "SiteLogoDescription";
            public const string TimeCreated = "TimeCreated";
            /// <summary>
            /// MetaInfo appears with the same value in Webs and Docs. The two constants are
            /// independent, so changing one leaves the other unchanged.
            /// </summary>
            public const string MetaInfo = "MetaInfo";
            public const string SiteId = "SiteId";
            public const string NavParentWebId = "NavParentWebId";
            public const string RequestAccessEmail = "RequestAccessEmail";
        }
        #endregion
        #region dbo.Docs table
        /// <summary>
        /// Definition of Docs table
        /// </summary>
        public class Docs
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Docs";
            /// <summary>
            /// Docs and DocStreams both declare Id, ParentId, SiteId and Level with matching
            /// values. A command that reads both tables needs table qualifiers, because these
            /// strings carry none.
            /// </summary>
            public const string Id = "Id";
            public const string WebId = "WebId";
            public const string DirName = "DirName";
            public const string LeafName = "LeafName";
            public const string ListId = "ListId";
            public const string DoclibRowId = "DoclibRowId";
            public const string TimeCreated = "TimeCreated";
            public const string TimeLastModified = "TimeLastModified";
            public const string UIVersionString = "UIVersionString";
            public const string SiteId = "SiteId";
            public const string ParentId = "ParentId";
            public const string DeleteTransactionId = "DeleteTransactionId";
            public const string Level = "Level";
            public const string Version = "Version";
            public const string SetupPath = "SetupPath";
            public const string MetaInfo = "MetaInfo";
            public const string CheckinComment = "CheckinComment";
            public const string SetupPathUser = "SetupPathUser";
            public const string SetupPathVersion = "SetupPathVersion";
            public const string IsCurrentVersion = "IsCurrentVersion";
            public const string Dirty = "Dirty";
        }
        #endregion
        #region dbo.DocStreams table
        /// <summary>
        /// Definition of DocStreams table
        /// </summary>
        public class DocStreams
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "DocStreams";
            /// <summary>
            /// Content and Size here match the strings in AllDocVersions; only the enclosing class
            /// tells them apart.
            /// </summary>
            public const string Id = "Id";
            public const string ParentId = "ParentId";
            public const string Content = "Content";
            public const string SiteId = "SiteId";
            public const string Level = "Level";
            public const string Size = "Size";
        }
        #endregion
        #region dbo.Lists Table
        /// <summary>
        /// Definition of Lists table
        /// </summary>
        public class Lists
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Lists";
            /// <summary>
            /// Unlike the classes above, Lists maps each member to a tp_ column, so Lists.Id is
            /// tp_ID rather than Id. Code that assumes member name equals column name misses every
            /// column here.
            /// </summary>
            public const string WebId = "tp_WebId";
            public const string Id = "tp_ID";
            public const string Title = "tp_Title";
            public const string RootFolder = "tp_RootFolder";
            public const string Author = "tp_Author";
            public const string ContentTypes = "tp_ContentTypes";
            public const string Fields = "tp_Fields";
            public const string ServerTemplate = "tp_ServerTemplate";
            public const string BaseType = "tp_BaseType";
            public const string Description = "tp_Description";
            public const string FeatureId = "tp_FeatureId";
        }
        #endregion
        #region dbo.UserData Table
        /// <summary>
        /// Definition of UserData table
        /// </summary>
        public class UserData
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "UserData";
            /// <summary>
            /// UserData.Id, Lists.Id and UserInfo.Id all hold tp_ID. UserData.ListId is tp_ListId
            /// while Docs.ListId is plain ListId, so the prefix follows the table, not the member.
            /// </summary>
            public const string Id = "tp_ID";
            public const string ListId = "tp_ListId";
            public const string DirName = "tp_DirName";
            public const string LeafName = "tp_LeafName";
            public const string Level = "tp_Level";
            public const string Author = "tp_Author";
            public const string Modified = "tp_Modified";
            public const string ModerationStatus = "tp_ModerationStatus";
        }
        #endregion
        #region dbo.Personalization
        /// <summary>
        /// Definition of Personalization table
        /// </summary>
        public class Personalization
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Personalization";
        }
        #endregion
        #region Temporary Table dbo.#ExportObjects
        /// <summary>
        /// Definition of temporary ExportObjects definition
        /// </summary>
        public class ExportObjects
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "#ExportObjects";
            /// <summary>
            /// The # prefix marks a SQL Server local temporary table, which exists only in the
            /// session that created it. These names therefore apply only to commands sent on that
            /// same connection.
            /// </summary>
            public const string Id = "Id";
            public const string FullUrl = "FullUrl";
        }
        #endregion
        #region dbo.UserInfo
        /// <summary>
        /// Definition of UserInfo table
        /// </summary>
        public class UserInfo
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "UserInfo";
            /// <summary>
            /// SiteId maps to tp_SiteID with upper-case ID, unlike UserData's tp_ListId. Copy
            /// values character for character, because C# string comparisons are case-sensitive by
            /// default.
            /// </summary>
            public const string SiteId = "tp_SiteID";   
            public const string Id = "tp_ID";
            public const string Login = "tp_Login";
            public const string SiteAdmin = "tp_SiteAdmin";
            public const string Email = "tp_Email";
        }
        #endregion
        #region dbo.AllDocVersions
        /// <summary>
        /// Definition of AllDocVersions table
        /// </summary>
        public class AllDocVersions
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "AllDocVersions";
            /// <summary>
            /// AllDocVersions repeats SiteId and Id from Docs and adds Version, which Docs.Version
            /// also holds with the same string.
            /// </summary>
            public const string SiteId = "SiteId";
            public const string Id = "Id";
            public const string Version = "Version";
            public const string Content = "Content";
            public const string Size = "Size";
        }
        #endregion
        #region dbo.Features
        /// <summary>
        /// Definition of Features table
        /// </summary>
        public class Features
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Features";
            /// <summary>
            /// Features declares no Id member; FeatureId is its identifier-named column beside
            /// SiteId and WebId.
            /// </summary>
            public const string SiteId = "SiteId";
            public const string WebId = "WebId";
            public const string FeatureId = "FeatureId";
            public const string Properties = "Properties";
            public const string TimeActivated = "TimeActivated";
        }
        #endregion
        #region dbo.ContentTypeUsage
        /// <summary>
        /// Definition of ContentTypeUsage table
        /// </summary>
        public class ContentTypeUsage
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "ContentTypeUsage";
            /// <summary>
            /// SiteId and ContentTypeId repeat the ContentTypes strings. WebId and ListId match
            /// Docs and Features rather than the tp_ columns of Lists.
            /// </summary>
            public const string SiteId = "SiteId";
            public const string ContentTypeId = "ContentTypeId";
            public const string WebId = "WebId";
            public const string ListId = "ListId";
        }
        #endregion
        #region dbo.EventReceivers
        /// <summary>
        /// Definition of EventReceivers table
        /// </summary>
        public class EventReceivers
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "EventReceivers";
            /// <summary>
            /// EventReceivers.Name is the only member called Name in this file. Webs and Lists use
            /// Title, and Docs and UserData use LeafName.
            /// </summary>
            public const string Id = "Id";
            public const string HostId = "HostId";
            public const string WebId = "WebId";
            public const string Name = "Name";
        }
        #endregion
        #region dbo.Groups
        /// <summary>
        /// Definition of Groups table
        /// </summary>
        public class Groups
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Groups";
            /// <summary>
            /// Groups spells its identifier member and value as ID, the only member of that
            /// spelling in this file. WebAppDBConst.Groups.Id does not compile.
            /// </summary>
            public const string SiteId = "SiteId";
            public const string ID = "ID";
        }
        #endregion
        #region dbo.ContentTypes
        /// <summary>
        /// Definition of ContentTypes table
        /// </summary>
        public class ContentTypes
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "ContentTypes";
            public const string SiteId = "SiteId";
            public const string ContentTypeId = "ContentTypeId";
            public const string ResourceDir = "ResourceDir";
            public const string Class = "Class";
            public const string Scope = "Scope";
            /// <summary>
            /// Definition, ResourceDir, Class and Scope are declared only in ContentTypes.
            /// </summary>
            public const string Definition = "Definition";
        }
        #endregion
        #region dbo.Roles
        /// <summary>
        /// Definition of Roles table
        /// </summary>
        public class Roles
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Roles";
            /// <summary>
            /// RoleId is declared only in Roles, and RoleDefWebId only in Perms. SiteId and WebId
            /// repeat the strings of the other classes.
            /// </summary>
            public const string SiteId = "SiteId";
            public const string WebId = "WebId";
            public const string RoleId = "RoleId";
        }
        #endregion
        #region dbo.Perms
        /// <summary>
        /// Definition of Perms table
        /// </summary>
        public class Perms
        {
            /// <summary>
            /// Table name
            /// </summary>
            public const string TableName = "Perms";
            public const string SiteId = "SiteId";
            public const string RoleDefWebId = "RoleDefWebId";
        }
        #endregion
    }
}
