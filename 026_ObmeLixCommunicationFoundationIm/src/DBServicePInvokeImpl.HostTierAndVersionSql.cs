/*
 * Holds SQL expressions shared by the node queries of this service, which runs as one instance
 * serving calls concurrently. The expressions aggregate ashost rows per rhostname into a tier and
 * an agent version.
 */
using System;
using System.Linq;
using System.Security.Principal;
using ObmeLix.CommunicationFoundation.Contract;
using ObmeLix.CommunicationFoundation.Trace;
using System.Data.Odbc;
using System.ServiceModel;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.CommunicationFoundation.Impl;

namespace ObmeLix.CommunicationFoundation.Impl
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
        MaxItemsInObjectGraph = Int32.MaxValue)]
    public partial class DBServicePInvokeImpl : IDBService
    {
        /// <summary>
        /// Per rhostname group, tier 0 counts as 3. Rows with IsVisible 1 keep their tier and other
        /// rows are multiplied by 4. The minimum is taken, and divided by 4 when it is 4 or more.
        /// Example: visible tier 2 and hidden tier 1 give min(2, 4) = 2, while hidden tiers 1 and 2
        /// alone give 4 / 4 = 1.
        /// </summary>
        private const string tierStr = 
@"(case when min(case ashost.IsVisible when 1 then (case ashost.tier when 0 then 3 else ashost.tier end) else 4 * (case ashost.tier when 0 then 3 else ashost.tier end) end) >= 4
                                    then min(case ashost.IsVisible when 1 then (case ashost.tier when 0 then 3 else ashost.tier end) else 4 * (case ashost.tier when 0 then 3 else ashost.tier end) end)/ 4
                                    else min(case ashost.IsVisible when 1 then (case ashost.tier when 0 then 3 else ashost.tier end) else 4 * (case ashost.tier when 0 then 3 else ashost.tier end) end)
                                end)";
        /// <summary>
        /// Version is Major + Minor / 100000.0, so 12 and 5 give 12.00005. Rows with IsVisible 1
        /// are multiplied by 20 before the maximum is taken, and a maximum of 20 or more is divided
        /// back by 20.
        /// </summary>
        private const string versionStr = 
@"(case when max(case ashost.IsVisible when 1 then (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) * 20 else (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) end) >= 20
                                        then max(case ashost.IsVisible when 1 then (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) * 20 else (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) end) / 20
                                        else max(case ashost.IsVisible when 1 then (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) * 20 else (isnull(ashost.MajorVersion, 0) + isnull(ashost.MinorVersion, 0) / 100000.0) end)
                                    end)";

        /// <summary>
        /// Each query method opens its own OdbcConnection with this string.
        /// </summary>
        private string connectionString = null;
    }
}
