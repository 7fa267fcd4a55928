/*
 * Classifies nodes of a SharePoint backup tree by kind, with Invalid set to the largest uint
 * value.
 */
using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore
{
    /// <summary>
    /// DB Level type
    /// </summary>
    public enum DBLevelBackupObjType : uint
    {
        Farm,
        Service,
        ServiceInstance,
        Application,
        DB,
        ContentDB,
        Invalid = UInt32.MaxValue,
    }
}
