/*
 * Extends the restore manager with granular restore setup: option flags passed as ints, a SQL
 * instance with data file location and credentials, and a destination node path.
 */
using System;
using System.Runtime.InteropServices;

namespace ObmeLix.Agent.SPSO12
{
    [Guid("78F792D2-6D42-4cab-A782-122E5E37C24D")]
    public interface IGranularRestoreManager : ISPSO12RestoreManager
    {
        ISPSO12CallResultInformation SetRestoreOptions(
            int includeVersion,
            int includeSecurity,
            int updateVersion,
            int userInfoDateTime);

        ISPSO12CallResultInformation SetSqlInstance(
            string dataFileLocation,
            string sqlInstance,
            string userName,
            string password
            );

        ISPSO12CallResultInformation SetDestinationNodePath(string nodePath);
    }
}
