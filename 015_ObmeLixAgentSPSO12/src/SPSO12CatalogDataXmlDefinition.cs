/*
 * Holds the fixed names used to tag catalog data records and their fields, from list and item
 * names down to file, credential, SQL file and chunk entries, plus the text forms of true and
 * false and a path delimiter. Every member is a static readonly string rather than a const, so
 * code in other assemblies reads the current value at run time instead of copying it in at build
 * time.
 */
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Administration.Backup;
using Microsoft.SharePoint.Utilities;
using Microsoft.SharePoint.Administration.Claims;

namespace ObmeLix.Agent.SPSO12
{
	internal static class SPSO12CatalogDataXmlDefinition
	{
		internal static readonly string CatalogDataList = "CatalogDataList";
		internal static readonly string CatalogData = "CatalogData";
		internal static readonly string FullNamePath = "FullNamePath";
		internal static readonly string FullIdPath = "FullIdPath";
		internal static readonly string ObjectId = "ObjectId";
		internal static readonly string DirectoryName = "DirectoryName";
		internal static readonly string BackupId = "BackupId";
		internal static readonly string BackupParentId = "BackupParentId";
		internal static readonly string DisplayName = "DisplayName";
		internal static readonly string AlternativeLocationRestore = "AlternativeLocationRestore";
		internal static readonly string RequireEntireFarmRestore = "RequireEntireFarmRestore";
		internal static readonly string IsHide = "IsHide";
		internal static readonly string Server = "Server";
		internal static readonly string PromptTitle = "PromptTitle";
		internal static readonly string Data = "Data";
		internal static readonly string Location = "Location";
		internal static readonly string Name = "Name";
		/// <summary>
		/// Credential, UserName and Password are key names only; no credential value is held in
		/// this class.
		/// </summary>
		internal static readonly string Credential = "Credential";
		internal static readonly string UserName = "UserName";
		internal static readonly string Password = "Password";
		internal static readonly string RelatedFileList = "RelatedFileList";
		internal static readonly string RelatedFile = "RelatedFile";
		internal static readonly string IsCommonFile = "IsCommonFile";
		internal static readonly string IsDirectory = "IsDirectory";
		internal static readonly string IsConfigurationNode = "IsConfigurationNode";
		internal static readonly string IsConfigOnlyCommonFile = "IsConfigOnlyCommonFile";
		internal static readonly string IsConfigOnlyRestoreChildNeedFile = "IsConfigOnlyRestoreChildNeedFile";
		internal static readonly string ParameterCollection = "ParameterCollection";
		internal static readonly string InternalLogLocation = "InternalLogLocation";
		internal static readonly string SqlPhysicalFile = "SqlPhysicalFile";
		internal static readonly string Number = "Number";
		internal static readonly string WHostHeader = "WHostHeader";
		internal static readonly string WHostHeaderPort = "WHostHeaderPort";
		internal static readonly string Zone = "Zone";
		/// <summary>
		/// The stored text is the short form SearchSvrAppName, not the member name, so anything
		/// matched against this key must use that spelling.
		/// </summary>
		internal static readonly string SearchServiceApplicationName = "SearchSvrAppName";
		internal static readonly string SqlFileStreamPhysicalFile = "SqlFileStreamPhysicalFile";
		internal static readonly string ApplicationPoolId = "ApplicationPoolId";
		internal static readonly string FileName = "FileName";
		internal static readonly string FileSize = "FileSize";
		internal static readonly string ChunkNumber = "ChunkNumber";
		internal static readonly string ChunkOffset = "ChunkOffset";
		/// <summary>
		/// Literal boolean texts; the capitalised spelling is the same as bool.ToString() produces,
		/// so that output compares equal to these values.
		/// </summary>
		internal static readonly string True = "True";
		internal static readonly string False = "False";
		/// <summary>
		/// A single forward slash, kept as a string so it can be used directly in string
		/// concatenation or string-based Split calls.
		/// </summary>
		internal static readonly string PathDelimiter = "/";
	}
}
