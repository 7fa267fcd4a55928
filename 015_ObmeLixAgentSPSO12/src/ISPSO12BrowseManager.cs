/*
 * Browses the farm object tree. Children and properties are looked up by farm object identifier
 * or, at document level, by a path string, and each list comes back through a ref parameter.
 * GetFarmInuseSizeInfo returns a UInt64 size the same way.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("8FB30D41-BB7A-48b0-B061-E653BD5D4E21")]
    public interface ISPSO12BrowseManager
    {
        ISPSO12CallResultInformation ReloadFarm();
        ISPSO12CallResultInformation GetPropertyList(ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodePropertyList propertyList);
        ISPSO12CallResultInformation GetChildrenList(ISPSO12FarmObjectIdentifier farmObjectIdentifier, ref ISPSO12BrowseNodeList childrenList);
        ISPSO12CallResultInformation GetDocLevelChildrenList(String strPath, ref ISPSO12BrowseNodeList childrenList);
        ISPSO12CallResultInformation GetDocLevelPropertyList(String strPath, ref ISPSO12BrowseNodePropertyList propertyList);
        ISPSO12CallResultInformation GetFarmInuseSizeInfo(ref UInt64 farmInuseSize);
    }
}
