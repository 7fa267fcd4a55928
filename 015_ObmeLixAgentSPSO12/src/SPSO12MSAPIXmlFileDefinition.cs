/*
 * Gathers the string constants used to build dump file names and to read backup and restore
 * catalog XML. These are composite format strings with {0} and {1} placeholders, fixed file names,
 * an XPath query, and element names for history records.
 */
using System;

namespace ObmeLix.Agent.SPSO12
{
    internal static class SPSO12MSAPIXmlFileDefinition
    {
        /// <summary>
        /// The caller's value is put in front of the suffix, so a prefix of X gives XSTATE.xml.
        /// </summary>
        internal static string CommonDumpFileNameFormat = "{0}STATE.xml";
        /// <summary>
        /// The two values are joined by a colon, so values a and b give a:b.dat.
        /// </summary>
        internal static string SPDatabaseDumpFileNameFormat = "{0}:{1}.dat";
        internal static string SPWebApplicationFeatures = "Features.xml";
        /// <summary>
        /// This XPath is relative to the context node. It selects sFld children of object elements
        /// whose type attribute is String and whose name attribute is m_ApplicationName.
        /// </summary>
        internal static string SharedResourceProviderApplicationNameElementSelectFormat = "object/sFld[@type=\"String\" and @name=\"m_ApplicationName\"]";

        //Catalog XML Element Definition

        internal static string BackupCatalogXmlFileName = "spbackup.xml";
        internal static string BackupLogFileName = "spbackup.log";
        internal static string RestoreLogFileName = "sprestore.log";
        internal static string BackupRestoreCatalogXmlFileName = "spbrtoc.xml";

        internal static string SPBackupRestoreHistoryItem        = "SPBackupRestoreHistory";
        internal static string SPHistoryObjectItem               = "SPHistoryObject";
        internal static string SPId                              = "SPId";
        internal static string SPIsBackup                        = "SPIsBackup";
        internal static string SPBackupMethod                    = "SPBackupMethod";
        internal static string SPTopComponent                    = "SPTopComponent";
        internal static string SPTopComponentId                  = "SPTopComponentId";
        internal static string SPFailure                         = "SPFailure";
        internal static string SPErrorCount                      = "SPErrorCount";

        /// <summary>
        /// Holds the same file name as SPWebApplicationFeatures.
        /// </summary>
        internal static string SPWebServiceFeatures = "Features.xml";
        internal static string SearchBackupFolderName            = "SearchBackupFolderName";
        internal static string SPSearchName                      = "SPSearchName";
        internal static string ApplicationPoolId                 = "ApplicationPoolId";
    }
}
