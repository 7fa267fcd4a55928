/*
 * Declares a document-level catalog build whose progress is polled rather than awaited.
 * CheckinitCatalogfinish and CheckMonitorfinished report completion through out flags, with
 * IsGenerateCatalogSucceed and IsMonitorSucceed giving outcomes. BeginGenerateCatalogInfo takes a
 * content database ID and two self IDs, and Next returns one node per call through an out
 * parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("C906178A-A2C1-4699-A75F-B91F45981D7F")]
    public interface ISPSO12DocLevelCatalogManager
    {
        ISPSO12CallResultInformation GenerateInitCatalog();
        ISPSO12CallResultInformation BeginGenerateCatalogInfo(String strContentDBId, int DBSelfId, int MaxSelfId);
        ISPSO12CallResultInformation Next(out ISPSO12CatalogNode catalogNode);
        bool canDoDocLevelRestore();
        bool CheckIsValidDocLevelCatalogObj(String strObjectId);

        ISPSO12CallResultInformation DoMonitor();//It will be invoke as early as possible
        ISPSO12CallResultInformation CheckMonitorfinished(out bool bfinish);
        bool IsMonitorSucceed { get; }

        ISPSO12CallResultInformation CheckinitCatalogfinish(out bool bfinish);
        bool IsGenerateCatalogSucceed { get; }

        ISPSO12CallResultInformation AbortGenerateinitCatalog();
        ISPSO12CallResultInformation CatalogResult { get; }
    }
}
