/*
 * Collects the fixed text names used for the catalog's XML elements, attributes and file extension
 * into one static class with no state or methods. Every member holds a string literal, so nothing
 * here is computed or changes at run time.
 */
using System;
using System.Collections.Generic;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// Definition of xml field. All the index and tags of xml catalog.
    /// </summary>
    internal static class CatalogXmlDefinition
    {
        /// <summary>
        /// Unlike the fields below, this is a const, so its value is copied into any assembly that
        /// uses it when that assembly is compiled; changing it requires rebuilding those callers.
        /// </summary>
        internal const string CatalogObjectSize = "Size";

        /// <summary>
        /// Static readonly fields are read at run time, so a changed value reaches dependent
        /// assemblies without recompiling them.
        /// </summary>
        internal static readonly string CatalogContent = "Content";
        internal static readonly string CatalogDB = "DB";
        internal static readonly string CatalogSite = "Site";
        internal static readonly string CatalogWeb = "Web";
        internal static readonly string CatalogList = "List";
        internal static readonly string CatalogFolder = "Folder";
        internal static readonly string CatalogFile = "File";
        internal static readonly string CatalogFileVersion = "FileVersion";
        internal static readonly string CatalogProperty = "Property";
        internal static readonly string CatalogObjectId = "ObjectId";
        internal static readonly string CatalogObjectName = "ObjectName";
        internal static readonly string CatalogParentId = "ParentId";

        internal static readonly string CatalogDBID = "DBID";

        internal static readonly string CatalogSiteID = "SiteID";
        internal static readonly string CatalogSiteAbsolutedURL = "SiteAbsoutedURL";

        internal static readonly string AttributeURLFullPath = "URLFullPath";
        internal static readonly string AttributeVersion = "Version";
        internal static readonly string AttributeIsRootWeb = "IsRootWeb";
        internal static readonly string CatalogType = "Type";
        /// <summary>
        /// The value includes the leading dot, so it is a complete suffix rather than a bare
        /// extension name.
        /// </summary>
        internal static readonly string CatalogfileExtension = ".xml";

        internal static readonly string AttributeNameModified = "ModifiedName";
        internal static readonly string AttrrbuteFlages = "listflags";

        internal static readonly string AttributeRootWebTemplate = "RootWebTemplate";

        internal static readonly string AttributeWebTemplate = "WebTemplate";

        internal static readonly string AttributeListBasedType = "ListBasedType";
        internal static readonly string AttributeListServerTemplate = "ListServerTemplate";

    }
}
