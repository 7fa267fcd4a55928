/*
 * Declares a read-only view of one catalog entry taken from XML: its identity, parent, relative
 * URL, item type, child ids, raw XML text and size.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    public interface ICatalogInfoFromXml
    {
        string ObjId { get; }
        string ObjName { get; }
        string ParentID { get; }
        string RelativeURL { get; }
        CatalogItemType Type { get; }
        List<string> ChildrenId { get; }
        string xmlContent { get; }
        UInt64 Size { get; }
    }
}
