/*
 * Creates the backup history objects and provides the shared error handler those objects use. Each
 * Create method hands the new object back through its ref argument and reports failure through a
 * fresh call result. A caller should check the result before using the reference, which keeps its
 * previous value when construction throws.
 */
using System;


namespace ObmeLix.Agent.SPSO12
{
    internal class BackupHistoryXmlToolsMgr : IBackupHistoryXmlToolsMgr
    {
        /// <summary>
        /// Turns any exception into a message: an SPSO12Exception keeps its own message id and
        /// text, and any other exception is wrapped with Error severity. The message is logged with
        /// the formatted context, logged again on its own, and appended to the caller's result.
        /// </summary>
        internal static void OnException(SPSO12CallResultInformation callResult, Exception exp, string content, params object[] args)
        {
            SPSO12Message fMsg;
            if (exp is SPSO12Exception)
            {
                fMsg = new SPSO12Message(exp as SPSO12Exception);
            }
            else
            {
                fMsg = new SPSO12Message(exp, SPSO12MessageSeverity.Error);
            }

            SPSO12Log.Error(fMsg, content, args);
            SPSO12Log.Log(fMsg);
            callResult.AddMessage(fMsg);
        }

        public ISPSO12CallResultInformation CreateBackupHistoryData(ref IBackupHistoryData backupHistoryData)
        {
            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupHistoryData() Entered");

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                backupHistoryData = new BackupHistoryData();
            }
            catch (Exception exp)
            {
                OnException(callResult, exp, "BackupHistoryXmlToolsMgr.CreateBackupHistoryData() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupHistoryData() Exited");

            return callResult;
        }

        public ISPSO12CallResultInformation CreateBackupDumpInfo(string xmlSegment, ref IBackupDumpInfo backupDumpInfo)
        {
            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupDumpInfo() Entered");

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Parsing happens in the BackupDumpInfo constructor, so malformed or incomplete
                // XML surfaces here as a message in the result, not as an exception.
                backupDumpInfo = new BackupDumpInfo(xmlSegment);
            }
            catch (Exception exp)
            {
                OnException(callResult, exp, "BackupHistoryXmlToolsMgr.CreateBackupHistoryData() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupDumpInfo() Exited");

            return callResult;
        }

        public ISPSO12CallResultInformation CreateBackupHistoryXml(ref IBackupHistoryXml backupHistoryXml)
        {
            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupHistoryXml() Entered");

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Building the object does not touch the file; the caller loads it with
                // DeserializeXML.
                backupHistoryXml = new BackupHistoryXml();
            }
            catch (Exception exp)
            {
                OnException(callResult, exp, "BackupHistoryXmlToolsMgr.CreateBackupHistoryXml() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXmlToolsMgr.CreateBackupHistoryXml() Exited");

            return callResult;
        }
    }
}
