/*
 * Restores chosen SharePoint objects from a content database backup. A worker thread restores the
 * database dump into a temporary SQL database. Then, for each requested node, it exports the node
 * from that database into a package folder, makes sure the destination site exists, and imports
 * the package there. Callers fill m_restoreParams through the setters, start the thread with
 * RunRestore (which returns at once), and meanwhile poll GetRestoreStatus or call Abort from their
 * own thread. The phase field, node counters, abort flag and m_restoreResult are shared between
 * worker and callers; CleanUpForRestore deletes packages and RunDispose releases the restore
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Deployment;
using Microsoft.SharePoint.Utilities;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Web;
using System.Threading;
using ObmeLix.Agent.SPSO12.DocLevel.Export;
using ObmeLix.Agent.SPSO12.DocLevel.DBDumpRestore;

namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Holds the state of one granular restore for a single content database, m_contentDBId. The
    /// same instance is used by the calling thread and by the restore worker thread.
    /// </summary>
    [Serializable]
    class GranularRestoreManager : IGranularRestoreManager, ISPSO12RestoreManager
    {
        /// <summary>
        /// Progress phases of the worker. CaculatePercent maps each phase to a percentage, and
        /// IsRestoreCompleted tests for Finished, which is reached after success, failure or abort
        /// alike.
        /// </summary>
        private enum GRPhaseType
        {
            NotStart,
            RestoreDBDump,
            DocLevelExport,
            DoclevelImport,
            Finished
        }

        /// <summary>
        /// Registry key read by CleanUpForRestore; its IsPurgeData value decides whether the export
        /// packages are kept.
        /// </summary>
        const string InternalKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\SPS12Adp\Internal";
        const string InternalPurgeDataValueName = "IsPurgeData";

        /// <summary>
        /// Prefix of the temporary database that each run restores the dump into; RestoreDBDump
        /// appends a new GUID to it.
        /// </summary>
        const string TempDBPrefix = "CA_Temp_";
        const string ClassName = "GranularRestoreManager";
        /// <summary>
        /// SharePoint import writes its log under this name inside each package folder, and
        /// ReadSharePointImportError reads it back from there.
        /// </summary>
        const string ImportLogFileName = "import.log";
        GranularRestoreParam m_restoreParams;
        string m_dbLevelDumpFolder;
        Guid m_contentDBId;
        GRPhaseType m_GRPhase;
        /// <summary>
        /// One-based index of the node currently being exported or imported. It starts at 1 in
        /// GranularRestore and is raised after each import that returns.
        /// </summary>
        int m_granularRestoredNodeCount;
        /// <summary>
        /// Number of nodes to restore from this database, taken from the source list before the
        /// dump restore starts; it is the divisor in CaculatePercent.
        /// </summary>
        int m_totalGranularRestoreNodeCount;

        /// <summary>
        /// Set by Abort on the caller's thread and checked by the worker only between steps, so a
        /// dump restore, export or import that is already running finishes first.
        /// </summary>
        bool m_isAbort;
        /// <summary>
        /// Keeps two runs from overlapping. It is created signaled, so the first ThreadProcRestore
        /// passes its zero-timeout wait, which resets the event; that method's finally block sets
        /// it again.
        /// </summary>
        AutoResetEvent m_restoreEvent;
        /// <summary>
        /// Collects errors from the worker thread; GetRestoreStatus hands this same object back to
        /// callers.
        /// </summary>
        SPSO12CallResultInformation m_restoreResult;
        string m_docLevelDumpFolder;

        /// <summary>
        /// Objects that RunDispose must dispose; RestoreDBDump adds its DBRestore here.
        /// </summary>
        ArrayList m_disposeObjects;

        internal GranularRestoreManager(string restoreParams, Guid contentDBId, string dbLevelDumpFolder, bool isRestoreToOriginalLoc)
        {
            SPSO12Log.Verbose("GranularRestoreManager.GranularRestoreManager() Entered");

            // Selects which entry of DBIdToSource this manager restores.
            m_contentDBId = contentDBId;
            m_GRPhase = GRPhaseType.NotStart;
            m_restoreEvent = new AutoResetEvent(true);
            m_disposeObjects = new ArrayList();

            m_GRPhase = GRPhaseType.NotStart;
            m_restoreResult = new SPSO12CallResultInformation();
            m_isAbort = false;

            // A fresh GUID per instance gives each restore its own package folder, such as
            // <dumpFolder>\CA_TEMP_DL_<guid>. PrepareForRestore creates this folder and
            // CleanUpForRestore deletes it.
            string strTempDLName = "CA_TEMP_DL_" + Guid.NewGuid().ToString();
            m_docLevelDumpFolder = Path.Combine(dbLevelDumpFolder, strTempDLName);

            m_restoreParams = new GranularRestoreParam(restoreParams, isRestoreToOriginalLoc);
            m_dbLevelDumpFolder = dbLevelDumpFolder;

            SPSO12Log.Verbose("GranularRestoreManager.GranularRestoreManager() Exited");
        }

        /// <summary>
        /// Picks the message to report. An SPSO12Exception is used as is, and a DLException is
        /// unwrapped when its inner exception is an SPSO12Exception. Anything else becomes a
        /// generic error-severity message. The exception text and stack trace are then logged by
        /// the overload below.
        /// </summary>
        private void OnException(SPSO12CallResultInformation callResult, Exception exp)
        {
            const string format = "Message: {0} Stack Trace: {1}";
            SPSO12Message spsoMsg;

            if (exp is SPSO12Exception)
            {
                spsoMsg = new SPSO12Message(exp as SPSO12Exception);
            }
            else if (exp is DLException)
            {
                if (exp.InnerException is SPSO12Exception)
                {
                    spsoMsg = new SPSO12Message(exp.InnerException as SPSO12Exception);
                }
                else
                {
                    spsoMsg = new SPSO12Message(exp, SPSO12MessageSeverity.SPSO12_MSG_SEVERITY_ERROR);
                }
            }
            else
            {
                spsoMsg = new SPSO12Message(exp, SPSO12MessageSeverity.SPSO12_MSG_SEVERITY_ERROR);
            }

            OnException(callResult, spsoMsg, format, exp.Message, exp.StackTrace);
        }

        /// <summary>
        /// Logs twice, once with the structured message and once as plain text, and adds the
        /// message to callResult when one is given. RunDispose passes null, so there only logging
        /// happens.
        /// </summary>
        private void OnException(SPSO12CallResultInformation callResult, SPSO12Message message, 
            string content, params object[] parameters)
        {
            SPSO12Log.Error(message, content, parameters);
            SPSO12Log.Error(content, parameters);

            if ( null != callResult )
                callResult.AddMessage(message);
        }

        private void EnterFunctionVerbose(string functionName)
        {
            SPSO12Log.Verbose("{0} Entered", functionName);
        }

        private void ExitFunctionVerbose(string functionName)
        {
            SPSO12Log.Verbose("{0} Exited", functionName);
        }

        // Do not throw exception in the thread, exception will cause crash in services
        private void ThreadProcRestore()
        {
            string functionName = ClassName + ".ThreadProcRestore()";
            EnterFunctionVerbose(functionName);

            try
            {
                // The zero timeout makes this a non-blocking test. A false result means another
                // run holds the event; the method then records that into m_restoreResult and
                // returns without touching the phase or the event.
                bool bWait = m_restoreEvent.WaitOne(0, false);
                if (false == bWait)
                {
                    throw new DLException("One restore operation is on process");
                }
            }
            catch (Exception exp)
            {
                OnException(m_restoreResult, exp);
                return;
            }

            try
            {
                // The source list is looked up by this manager's content database id. A missing
                // entry yields null, and the exception on the next line is caught below and
                // recorded as a failure.
                GranularRestoreParam.SourceInOneDB srcInThisDB
                    = m_restoreParams.DBIdToSource[m_contentDBId] as GranularRestoreParam.SourceInOneDB;
                // The total is recorded before the long dump restore, so progress can be computed
                // as soon as export begins.
                m_totalGranularRestoreNodeCount = srcInThisDB.TotalSourceNodeCount;
                string newDBName = RestoreDBDump(srcInThisDB.DBId);

                // An abort during the dump restore skips all exports and imports, although the
                // temporary database was already created.
                if (!m_isAbort)
                {
                    GranularRestore(newDBName, srcInThisDB);
                }
            }
            catch (Exception exp)
            {
                OnException(m_restoreResult, exp);
            }
            finally
            {
                // Runs on success, failure or abort, so IsRestoreCompleted turns true and the
                // event is set for the next run.
                m_GRPhase = GRPhaseType.Finished;
                m_restoreEvent.Set();
            }

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Restores the backed-up content database dump into a new temporary database and returns
        /// its name. Both exporters then read from that database rather than from a database
        /// attached to the farm.
        /// </summary>
        private string RestoreDBDump(Guid dbId)
        {
            string functionName = ClassName + ".RestoreDBDump()";
            m_GRPhase = GRPhaseType.RestoreDBDump;
            EnterFunctionVerbose(functionName);

            DBRestore restoreObj = new DBRestore(m_restoreParams.SqlConnInfo, m_dbLevelDumpFolder, m_restoreParams.SqlDataFileLocation);
            // Registered before Restore runs, so RunDispose still releases it if Restore throws.
            m_disposeObjects.Add(restoreObj);

            string newDBName = TempDBPrefix + System.Guid.NewGuid().ToString();
            // The four GUID hyphens become underscores, so the name keeps only letters, digits and
            // underscores after the prefix.
            newDBName = newDBName.Replace('-', '_');

            SPSO12Log.Debug("{0}: Content DB Guid: {1} New temp database name: {2}",
                            functionName, dbId, newDBName);

            restoreObj.Restore(dbId, newDBName);

            ExitFunctionVerbose(functionName);

            return newDBName;
        }

        private void GranularRestore(string newDBName, GranularRestoreParam.SourceInOneDB srcInDB)
        {
            string functionName = ClassName + ".GranularRestore()";
            EnterFunctionVerbose(functionName);

            // Get the node count in this DB
            SPSO12Log.Debug("{0} {1} sites' nodes need restore", functionName, srcInDB.Count);
            // The count starts at 1 because it names the node in progress, not the nodes finished.
            // Each node goes through export, prepare and import in that order.
            m_granularRestoredNodeCount = 1;

            foreach (GranularRestoreParam.SourceInOneSite srcSite in srcInDB)
            {
                SPSO12Log.Debug("{0} Begin Restore Sources In Site: {1} Node Count: {2}", 
                                functionName, srcSite.SiteFullUrl, srcSite.Count);

                foreach (GranularRestoreParam.SourceNode srcNode in srcSite)
                {
                    SPSO12Log.Debug("{0} Begin Restore Node. Id: {1} Type: {2} Object Url: {3}", 
                                    functionName, srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

                    // Abort is tested before each of the three steps. break leaves only the node
                    // loop; each later site reaches this check on its first node and logs the
                    // abort again, so no further node is processed.
                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }

                    // Export returns the package folder, and PrepareImport reads the site language
                    // from that folder, so the order export, prepare, import has to be kept.
                    string strSingleDLLocation = Export(newDBName, srcSite, srcNode);

                    SPSO12Log.Debug("{0} Export Succeed. Object Id: {1} Object Type: {2} Object Url: {3}",
                                    functionName, srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }

                    PrepareImport(srcSite, strSingleDLLocation);

                    SPSO12Log.Debug("{0} Prepare Import Succeed. Object Id: {1} Object Type: {2} Object Url: {3}",
                                    functionName, srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }

                    Import(strSingleDLLocation, srcSite);

                    SPSO12Log.Debug("{0} Import Succeed. Object Id: {1} Object Type: {2} Object Url: {3}", 
                                    functionName, srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

                    // Only a node whose import returned is counted. An exception in any step
                    // leaves both loops and reaches the handler in ThreadProcRestore, which ends
                    // the whole run.
                    m_granularRestoredNodeCount ++;
                }
            }

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Exports one node from the temporary database through SharePoint's own export API and
        /// returns the package folder &lt;docLevelFolder&gt;\&lt;objectId&gt;. Export uses this
        /// path when the farm build is not 12.
        /// </summary>
        private string ExportO14( string newDBName, GranularRestoreParam.SourceInOneSite srcSite, 
                                  GranularRestoreParam.SourceNode srcNode )
        {
            string functionName = ClassName + ".Export(...)";

            m_GRPhase = GRPhaseType.DocLevelExport;
            EnterFunctionVerbose(functionName);

            Guid siteId = srcSite.SiteId;
            string siteFullUrl = srcSite.SiteFullUrl;

            // Export setting
            SPExportSettings exportSettings = new SPExportSettings();
            // Dependencies are kept and no compression is used, so the package is a plain folder;
            // Import reads it with FileCompression false as well.
            exportSettings.ExcludeDependencies = false;
            exportSettings.ExportPublicSchema = true;
            exportSettings.FileCompression = false;

            exportSettings.FileLocation = Path.Combine(this.m_docLevelDumpFolder, srcNode.ObjectId.ToString());
            exportSettings.IncludeSecurity = (SPIncludeSecurity)m_restoreParams.Options.IncludeSecurity;
            exportSettings.IncludeVersions = (SPIncludeVersions)m_restoreParams.Options.IncludeVersions;
            exportSettings.SiteUrl = siteFullUrl;     // !! very important, instance relative path
            exportSettings.LogFilePath = Path.Combine(exportSettings.FileLocation, "export.log");
            exportSettings.ExportMethod = SPExportMethodType.ExportAll;

            // Set the full path of site
            string weburl = SPAdministrationWebApplication.Local.GetResponseUri(SPUrlZone.Default).ToString();

            // Local machine name.
            string strSiteUrl = HttpUtility.UrlDecode( new Uri(exportSettings.SiteUrl).AbsolutePath );
            // The site path is kept, but the host is replaced by the Central Administration
            // default-zone URL. The path is URL-decoded first, so /sites/a%20b becomes /sites/a b
            // before CombineUrl.
            exportSettings.SiteUrl = SPUrlUtility.CombineUrl(weburl, strSiteUrl);

            // Unattached content database
            SqlConnInfo tmpDBConn = m_restoreParams.SqlConnInfo.CloneForNewDB(newDBName);

            // Use new DB name, dashs are not allowed in DB name, so don't use DB guid here
            SqlConnectionStringBuilder spscsb = new SqlConnectionStringBuilder(tmpDBConn.ConnectionString);
            // The export source is the temporary restored database, opened as an unattached
            // content database rather than one attached to the farm.
            SPContentDatabase unattachedDB = SPContentDatabase.CreateUnattachedContentDatabase(spscsb);
            exportSettings.UnattachedContentDatabase = unattachedDB;

            // Exactly one export object is added per call: the node's id, type and descendant
            // setting, cast by number into the SharePoint enums.
            SPExportObject spExportObj = new SPExportObject();
            spExportObj.Id = srcNode.ObjectId;
            spExportObj.Type = (SPDeploymentObjectType)srcNode.ObjectType;
            spExportObj.IncludeDescendants = (SPIncludeDescendants)srcNode.IncludeDescendants;
            exportSettings.ExportObjects.Add(spExportObj);

            // if export a file with version only, set IncludeVersion to all.
            if ( CatalogItemType.Document == srcNode.ObjectCtlType )
            {
                // For a document node, all versions are exported whatever option was chosen.
                // ExportPostProcess then works on the package with the node's requested version
                // list.
                exportSettings.IncludeVersions = SPIncludeVersions.All;
                SPSO12Log.Warning("Export file version for file, change IncludeVersions to All. File Url: {0} Export Version Count: {1}. ",
                                  srcNode.ObjectRelativeUrl, srcNode.Versions.Count);
            }

            SPSO12Log.Debug("{0} Export Params:", functionName);
            SPSO12Log.Debug("{0} DumpLocation: {1}", functionName, exportSettings.FileLocation);
            SPSO12Log.Debug("{0} IncludeSecurity: {1}", functionName, exportSettings.IncludeSecurity);
            SPSO12Log.Debug("{0} IncludeVersions: {1}", functionName, exportSettings.IncludeVersions);
            SPSO12Log.Debug("{0} Full Site Url: {1}", functionName, siteFullUrl);
            SPSO12Log.Debug("{0} Site Id {1}", functionName, siteId);
            SPSO12Log.Debug("{0} Temp DB Instance: {1}", functionName, tmpDBConn.DataSource);
            SPSO12Log.Debug("{0} New Content DB Name: {1}", functionName, tmpDBConn.DBName);
            SPSO12Log.Debug("{0} Object Count: {1}", functionName, srcSite.Count);
            SPSO12Log.Debug("{0} Id: {1} Type: {2} RelativeUrl: {3}",
                functionName, srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

            SPExport export = new SPExport(exportSettings);

            // Export runs with elevated privileges; exceptions it throws still leave this method.
            SPSecurity.RunWithElevatedPrivileges(
                delegate()
                {
                    export.Run();
                }
            );

            // Only for restoring a version
            if (CatalogItemType.Document == srcNode.ObjectCtlType)
            {
                SPSO12Log.Debug("Process for restore single version.");
                ExportPostProcess.ProcessForRestoreFileVersions(exportSettings.FileLocation, 
                                srcNode.ObjectRelativeUrl, srcNode.Versions);
            }

            ExitFunctionVerbose(functionName);

            return exportSettings.FileLocation;
        }

        /// <summary>
        /// Exports one node with the DocLevel DLExport for build 12 farms. It reads the temporary
        /// database through a connection cloned with the new database name and returns the same
        /// &lt;docLevelFolder&gt;\&lt;objectId&gt; folder layout as ExportO14.
        /// </summary>
        private string ExportO12(string newDBName, GranularRestoreParam.SourceInOneSite srcSite,
                                           GranularRestoreParam.SourceNode srcNode)
        {
            string functionName = ClassName + ".Export(...)";
            m_GRPhase = GRPhaseType.DocLevelExport;
            EnterFunctionVerbose(functionName);

            Guid siteId = srcSite.SiteId;
            string siteFullUrl = srcSite.SiteFullUrl;

            ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportSettings exportSetting = new ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportSettings();

            exportSetting.ExcludeDependency = false;

            exportSetting.ExportPublicSchema = false; 
            exportSetting.FileLocation = System.IO.Path.Combine(m_docLevelDumpFolder, srcNode.ObjectId.ToString());
            exportSetting.IncludeSecurity = m_restoreParams.Options.IncludeSecurity;
            exportSetting.IncludeVersions = m_restoreParams.Options.IncludeVersions;
            
            exportSetting.SiteCompleteUrl = siteFullUrl;
            exportSetting.SiteId = siteId;
            exportSetting.SPWebServerExt12Path = m_restoreParams.SPWebServerExt12Path;
            // GetWebVirtualDir may return null for the site URL. That null decides
            // IgnoreWebPartsInRequirement below and is logged as the text null.
            exportSetting.WebVirtualDirRoot = m_restoreParams.GetWebVirtualDir(siteFullUrl);

            // Content-level dump database name will be new name on restore to original
            exportSetting.SqlConnInfo = m_restoreParams.SqlConnInfo.CloneForNewDB(newDBName);

            // Microsoft full restore use this logic to decide whether the restore logic will
            // include the site require properties.It's to help import wizard auto select a 
            // wsp file
            exportSetting.IgnoreWebPartsInRequirement = (null == exportSetting.WebVirtualDirRoot);

            ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportObject exportObjetct = new ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportObject(srcNode.ObjectId, 
                                                                             srcNode.ObjectType, srcNode.IncludeDescendants, srcNode.ObjectRelativeUrl);

            // Here the all-versions override applies to File catalog items, and the same
            // post-processing runs for them after the export.
            if (CatalogItemType.File == srcNode.ObjectCtlType)
            {
                exportSetting.IncludeVersions = ObmeLix.Agent.SPSO12.DocLevel.Export.DLIncludeVersions.All;
                SPSO12Log.Warning(@"Export file version for file, change IncludeVersions to All. " +
                                   "File Url: {0} Export Version Count: {1}. ", 
                                    srcNode.ObjectRelativeUrl, srcNode.Versions.Count);
            }
        
            exportSetting.AddExportObject(exportObjetct);

            SPSO12Log.Debug("{0} Export Params:", functionName);
            SPSO12Log.Debug(@"{0} DumpLocation: {1}", functionName, exportSetting.FileLocation);
            SPSO12Log.Debug(@"{0} IncludeSecurity: {1}", functionName , exportSetting.IncludeSecurity);
            SPSO12Log.Debug(@"{0} IncludeVersions: {1}", functionName, exportSetting.IncludeVersions);
            SPSO12Log.Debug(@"{0} IgnoreWebPartsInRequirement: {1}", functionName, exportSetting.IgnoreWebPartsInRequirement);
            SPSO12Log.Debug(@"{0} Full Site Url: {1}", functionName, siteFullUrl);
            SPSO12Log.Debug(@"{0} Site Id {1}", functionName , siteId);
            SPSO12Log.Debug(@"{0} WebServerExt12Path: {1}", functionName, exportSetting.SPWebServerExt12Path);
            SPSO12Log.Debug(@"{0} WebVirtualdirRoot: {1}", functionName, exportSetting.WebVirtualDirRoot?? "null");
            SPSO12Log.Debug(@"{0} Temp DB Instance: {1}", functionName, exportSetting.SqlConnInfo.DataSource);
            SPSO12Log.Debug(@"{0} New Content DB Name: {1}", functionName, exportSetting.SqlConnInfo.DBName);
            SPSO12Log.Debug("{0} Object Count: {1}", functionName, srcSite.Count);
            SPSO12Log.Debug(@"{0} Id: {1} Type: {2} RelativeUrl: {3}", functionName,
                                     srcNode.ObjectId, srcNode.ObjectType, srcNode.ObjectRelativeUrl);

            ObmeLix.Agent.SPSO12.DocLevel.Export.DLExport dlExport = new ObmeLix.Agent.SPSO12.DocLevel.Export.DLExport(exportSetting);
            dlExport.Run();

            if (CatalogItemType.File == srcNode.ObjectCtlType)
            {
                SPSO12Log.Debug("Process for restore single version.");

                ObmeLix.Agent.SPSO12.DocLevel.Export.ExportPostProcess.ProcessForRestoreFileVersions(exportSetting.FileLocation,
                                                                        srcNode.ObjectRelativeUrl,
                                                                        srcNode.Versions);
            }

            ExitFunctionVerbose(functionName);

            return exportSetting.FileLocation;
        }

        /// <summary>
        /// A SharePoint 2007 farm (build 12) is exported by the agent's own exporter, a later farm
        /// through SharePoint's export.
        /// </summary>
        private string Export(string newDBName, GranularRestoreParam.SourceInOneSite srcSite,
                              GranularRestoreParam.SourceNode srcNode)
        {
            // Major build 12 selects ExportO12; any other build selects ExportO14.
            if (SPFarm.Local.BuildVersion.Major == 12)
            {
                return ExportO12(newDBName, srcSite, srcNode);
            }
            return ExportO14(newDBName, srcSite, srcNode);
        }

        /// <summary>
        /// Get site collection lcid from export package requirement.xml
        /// </summary>
        /// <param name="packagePath"></param>
        /// <returns></returns>
        private uint GetLcidFromRequirementXml(string packagePath)
        {
            string functionname = ClassName + ".GetLcidFromRequirementXml(...)";
            EnterFunctionVerbose(functionname);

            uint lcid = 0;

            // Scans the root's children in Requirements.xml for the first element whose Type
            // attribute is Language, in any case, and parses its Id as an unsigned number. A
            // missing file, a child without a Type attribute, no Language element or a non-numeric
            // Id all throw and fall back to the current UI culture's LCID, so the method itself
            // does not throw.
            try
            {
                XmlNode node = null;
                XmlDocument requiXml = new XmlDocument();
                // A null resolver stops the loader from fetching any external DTD or entity
                // referenced by the file.
                requiXml.XmlResolver = null;
                requiXml.Load(Path.Combine(packagePath, "Requirements.xml"));
                foreach (XmlNode n in requiXml.DocumentElement.ChildNodes)
                {
                    if (
                        n.Attributes["Type"].Value.Equals("Language",
                                                         StringComparison.InvariantCultureIgnoreCase))
                    {
                        node = n;
                        break;
                    }
                }

                lcid = Convert.ToUInt32(node.Attributes["Id"].Value);
            }
            catch (Exception exp)
            {
                SPSO12Log.Debug("Get lcid from export package failed: {0}", exp.Message);
                // For FWD compatibility, use ALM culture lcid
                lcid = (uint)CultureInfo.CurrentUICulture.LCID;
            }

            SPSO12Log.Debug("Get destination site collection lcid: {0}", lcid);

            ExitFunctionVerbose(functionname);
            return lcid;
        }

        /// <summary>
        /// Makes sure the import target exists. For the original location, the site collection must
        /// already exist, or the node fails with a site-not-exist error. For another location, a
        /// site collection being restored is created empty if missing, in the language read from
        /// the exported package. Other alternate-location cases pass through unchecked.
        /// </summary>
        private void PrepareImport(GranularRestoreParam.SourceInOneSite source, string dumpLocation)
        {
            string functionName = ClassName + ".PrepareImport(...)";
            EnterFunctionVerbose(functionName);

            if (m_restoreParams.RestoreToOriginalLocation)
            {
                string siteUrl = source.SiteFullUrl;
                if (!SPSUtil.IsSiteExist(siteUrl))
                {
                    throw new SPSO12Exception(SPSO12MessageId.SPSO12_MSG_ID_RESTORE_SITE_NOT_EXIST,
                                              SPSO12LocalizedMessageCatalog.SPSO12_MSG_ID_RESTORE_SITE_NOT_EXIST,
                                              siteUrl);
                }
            }
            else
            {
                // restore deleted site collection
                if (source.IsRestoreSiteCollection)
                {
                    // Maps the source site id to the destination URL, owner e-mail and login used
                    // if the site collection has to be created.
                    GranularRestoreParam.RestoreSiteInfo destsite = m_restoreParams.FindDestSiteForSourceNode(source.SiteId);
                    if (!SPSUtil.IsSiteExist(destsite.DestinationSiteFullUrl))
                    {
                        // Use ExportPackage/Requirement.xml for create site collection language info
                        uint lcid = GetLcidFromRequirementXml(dumpLocation);
                        SPSO12Log.Debug("{0} Begin create site collection: {1} {2}", functionName, destsite.DestinationSiteFullUrl, lcid);
                        // The site is created only when missing, so later nodes of the same site
                        // collection find it and reuse it.
                        StsAdmWrapper.CreateEmptySite(destsite.DestinationSiteFullUrl, destsite.OwnerEmail, destsite.OwnerLogin, lcid);
                    }
                }
            }

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Imports one package folder into the destination site from GetDstSiteUrlForRestoreSource,
        /// then copies warnings and errors from SharePoint's import log into the agent log.
        /// </summary>
        private void Import(string dumpLocation, GranularRestoreParam.SourceInOneSite source)
        {
            string functionName = ClassName + ".Import(...)";

            EnterFunctionVerbose(functionName);

            m_GRPhase = GRPhaseType.DoclevelImport;
            SPImportSettings importSettings = new SPImportSettings();
            importSettings.UpdateVersions = (SPUpdateVersions)m_restoreParams.Options.UpdateVersions;
            importSettings.SiteUrl = m_restoreParams.GetDstSiteUrlForRestoreSource(source);
            importSettings.IncludeSecurity = (SPIncludeSecurity)m_restoreParams.Options.IncludeSecurity;
            // Imported objects get new identities here. In OnImportStart,
            // SPSUtil.ProcObjIdentityOnImportToOriginalLoc receives these settings for
            // original-location restores, and the value is logged afterwards.
            importSettings.RetainObjectIdentity = false;
            importSettings.FileCompression = false;
            importSettings.FileLocation = dumpLocation;

            string keyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\SPS12Adp\Configuration";
            string valueName = @"RestoreOriginalDateOwner";

            bool bRestoreOriginalDateOwner = false;
            // Registry.GetValue returns null when the key is absent and the default 0 when only
            // the value is absent; both leave the flag false. Any nonzero number, such as 1,
            // forces ImportAll for user and date information in place of the caller's option.
            object value = Registry.GetValue(keyName, valueName, 0);
            if (value != null)
            {
                int iValue = Convert.ToInt32(value);
                bRestoreOriginalDateOwner = ( 0 == iValue ) ? false : true;
            }

            if ( !bRestoreOriginalDateOwner )
            {
                importSettings.UserInfoDateTime = (SPImportUserInfoDateTimeOption)m_restoreParams.Options.UserInfoDateTime;
            }
            else
            {
                importSettings.UserInfoDateTime = SPImportUserInfoDateTimeOption.ImportAll;
            }

            importSettings.LogFilePath = Path.Combine(dumpLocation, ImportLogFileName);

            SPImport import = new SPImport(importSettings);

            // The parent-URL and identity handling in OnImportStart is skipped when a whole site
            // collection is restored.
            if (!source.IsRestoreSiteCollection)
            {
                import.Started += new EventHandler<SPDeploymentEventArgs>(OnImportStart);
            }

            SPSO12Log.Debug("{0} Import Params:", functionName);
            SPSO12Log.Debug("{0} Dest Site Url: {1}", functionName, importSettings.SiteUrl);
            SPSO12Log.Debug("{0} Restore Site Collection: {1}", functionName, source.IsRestoreSiteCollection);
            SPSO12Log.Debug("{0} Restore To Original Location: {1}", functionName, m_restoreParams.RestoreToOriginalLocation);
            SPSO12Log.Debug("{0} Dump Location: {1}", functionName, dumpLocation);
            SPSO12Log.Debug("{0} UpdateVersions: {1}", functionName, importSettings.UpdateVersions);
            SPSO12Log.Debug("{0} IncludeSecurity: {1}", functionName, importSettings.IncludeSecurity);
            SPSO12Log.Debug("{0} UserInfoDateTime: {1}", functionName, importSettings.UserInfoDateTime);
            SPSO12Log.Debug("{0} LogFilePath: {1}", functionName, importSettings.LogFilePath);

            SPSecurity.RunWithElevatedPrivileges(
                delegate()
                {
                    import.Run();
                }
            );

            // Reached only after Run returns; an import exception skips the log scan and
            // propagates.
            ReadSharePointImportError(importSettings.LogFilePath);

            ExitFunctionVerbose(functionName);
        } // Import

        /// <summary>
        /// A line starting with [ begins an entry. A Warning entry is logged at once. An Error
        /// entry is collected together with the following lines that do not start with [, and is
        /// flushed when the next entry starts or the file ends. For example, '[..] Error: x'
        /// followed by 'detail' is logged as one error, '[..] Error: xdetail', with no separator.
        /// Read failures, such as a missing log, are logged and swallowed.
        /// </summary>
        private void ReadSharePointImportError(string importLogFile)
        {
            try
            {
                using (StreamReader sr = new StreamReader(importLogFile))
                {
                    string strLine = null;
                    StringBuilder sbErrCache = null;

                    while (null != (strLine = sr.ReadLine()))
                    {
                        if (strLine.StartsWith("["))
                        {
                            if (null != sbErrCache)
                            {
                                // flush
                                SPSO12Log.Error("SharePoint Import Error: {0}", sbErrCache.ToString());
                                sbErrCache = null;
                            }

                            if ( strLine.Contains(" Warning:") )
                            {
                                SPSO12Log.Warning("SharePoint Import Warning: {0}", strLine);
                            }
                            else if ( strLine.Contains(" Error:") )
                            {
                                sbErrCache = new StringBuilder(512);
                                sbErrCache.Append(strLine);
                            }
                        }
                        else
                        {
                            if (null != sbErrCache)
                            {
                                sbErrCache.Append(strLine);
                            }
                        }
                    }

                    if (null != sbErrCache)
                    {
                        // flush
                        SPSO12Log.Error("SharePoint Import Error: {0}", sbErrCache.ToString());
                        sbErrCache = null;
                    }
                }
            }
            catch (Exception exp)
            {
                SPSO12Log.Error("Read SharePoint import log failed. Exception Message: {0} Stack Trace: {1}", 
                                exp.Message, exp.StackTrace);
            }
        }

        private void ExportProgressUpdate(object sender, ExportEventArg arg)
        {
            SPSO12Log.Debug("GranularRestoreManager.ExportProgressUpdate(...) " +
                            "Processed Objects: {0}, Status: {1}", arg.ObjectProcessed, arg.Status);
        }

        private void ImportProgressUpdate(object sender, SPDeploymentEventArgs args)
        {
            SPSO12Log.Debug("GranularRestoreManager.ImportProgressUpdate(...) " +
                            "Processed Objects: {0}, Status: {1}", args.ObjectsProcessed, args.Status);
        }

        /// <summary>
        /// Handles the import's Started event, when the root objects are known but not yet
        /// imported. For the original location it hands object identity to SPSUtil. Otherwise each
        /// root object that is not a dependency gets a new TargetParentUrl, computed from the
        /// destination node's relative URL.
        /// </summary>
        void OnImportStart(object sender, SPDeploymentEventArgs args)
        {
            // update the target url when restore to an alternative location
            SPImportSettings settings = (sender as SPImport).Settings;
            string dstSiteUrl = settings.SiteUrl;

            // The destination SPSite is opened only for this handler and disposed by the using
            // block.
            using (SPSite site = new SPSite(dstSiteUrl))
            {
                if ( m_restoreParams.RestoreToOriginalLocation )
                {
                    SPSUtil.ProcObjIdentityOnImportToOriginalLoc(site, args.RootObjects, settings);

                    SPSO12Log.Debug("SPImportSettings.RetainObjectIdentity set to: {0}",
                                    settings.RetainObjectIdentity);
                }
                else
                {
                    // Restore to an alternative location, change parent url
                    string parenturl;

                    foreach (SPImportObject importObj in args.RootObjects)
                    {
                        if (false == importObj.IsDependency)
                        {
                            // Calculate the new parent url
                            parenturl = SPSUtil.CalculateParentUrlOnImport(site, importObj, m_restoreParams.DestNode.ObjectRelativeUrl);
                            SPSO12Log.Debug("GranularRestoreManager.OnImportStart(...) Change parent url. "
                                            + "SoureUrl: {0} ParentUr: {1} NewParentUrl: {2}",
                                            importObj.SourceUrl, importObj.TargetParentUrl, parenturl);

                            importObj.TargetParentUrl = parenturl;
                        }
                    }
                }
            } // using
        }

        /// <summary>
        /// Export counts the node in progress as half done, import as fully done. With 4 nodes
        /// while node 2 is in progress, export gives (2 - 1 + 0.5) / 4 = 37.5%, which
        /// Convert.ToInt32 rounds to even, giving 38; import gives 2 / 4 = 50. The dump restore
        /// reports 0 and Finished reports 100.
        /// </summary>
        private int CaculatePercent()
        {
            switch( m_GRPhase )
            {
                case GRPhaseType.NotStart:
                    return 0;

                case GRPhaseType.RestoreDBDump:
                    return 0;

                case GRPhaseType.DocLevelExport:
                case GRPhaseType.DoclevelImport:
                    {
                        // A zero or negative total would divide by zero or give a negative
                        // percent, so it is logged and reported as 0.
                        if ( 0 >= m_totalGranularRestoreNodeCount )
                        {
                            SPSO12Log.Error("Total restore node count is wrong: {0}", m_totalGranularRestoreNodeCount);
                            return 0;
                        }

                        double percent = 0;
                        if ( GRPhaseType.DocLevelExport == m_GRPhase )
                        {
                            // Since Doc level exoprt is time consuming, count the current node as half done
                            percent = ((double)(m_granularRestoredNodeCount - 1 + 0.5)) / m_totalGranularRestoreNodeCount;
                        }
                        else
                        {
                            percent = ((double)m_granularRestoredNodeCount) / m_totalGranularRestoreNodeCount;
                        }
                        
                        percent = percent * 100;

                        return Convert.ToInt32(percent);
                    }

                case GRPhaseType.Finished:
                    return 100;

                default:
                    // Reached only if m_GRPhase holds a value outside the enum; GetRestoreStatus
                    // catches the exception.
                    throw new DLException(string.Format("Invalid phyase: {0}", m_GRPhase));
            }
        }

        void LogUserAbort(string functionName)
        {
           SPSO12Log.Debug("{0} User Abort", functionName);
        }
        #region IGranularRestoreManager interface
        /// <summary>
        /// Creates the package folder that both exporters write node folders into; an existing
        /// folder is kept. Failures are returned in the call result, not thrown.
        /// </summary>
        public ISPSO12CallResultInformation PrepareForRestore()
        {
            string functionName = ClassName + ".PrepareForRestore()";

            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                if (!Directory.Exists(m_docLevelDumpFolder))
                {
                    Directory.CreateDirectory(m_docLevelDumpFolder);
                }
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);

            return callResult;
        }

        public ISPSO12CallResultInformation CheckRestorePrerequisite()
        {
            string functionName = ClassName + ".CheckRestorePrerequisite()";

            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Any exception from CheckParam for this content database ends up as a message in
                // the returned result.
                m_restoreParams.CheckParam(m_contentDBId);

                // Check restore type compatibiliyt
                if ( !m_restoreParams.RestoreToOriginalLocation )
                {
                    // For an alternate location, compatibility messages between source and
                    // destination types are copied into the result. The result is then set to OK
                    // whatever messages were added.
                    SPSO12MessageList msgList = m_restoreParams.CheckSrcAndDstDetailTypeCompatibility();
                    for (int i = 0; i < msgList.Count; i++)
                    {
                        callResult.AddMessage(msgList[i]);
                    }

                    callResult.CallResult = SPSO12MessageId.SPSO12_MSG_ID_OK;
                }
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);

            return callResult;
        }

        public ISPSO12CallResultInformation RunRestore()
        {
            string functionName = ClassName + ".RunRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Starts the worker thread and returns at once, so the result only reflects a
                // failure to start the thread. The outcome is read later through GetRestoreStatus,
                // IsRestoreCompleted and RestoreResult, all fed by m_restoreResult and m_GRPhase.
                ThreadStart restoreThreadStart = new ThreadStart(ThreadProcRestore);

                Thread restoreThread = new Thread(restoreThreadStart);
                restoreThread.Start();
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);

            return callResult;
        }

        /// <summary>
        /// No post-restore work is done; an empty result is returned.
        /// </summary>
        public ISPSO12CallResultInformation PostRestore()
        {
            string functionName = ClassName + ".PostRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            ExitFunctionVerbose(functionName);

            return callResult;
        }

        public ISPSO12CallResultInformation CleanUpForRestore(bool lastRestore)
        {
            string functionName = ClassName + ".CleanUpForRestore()";

            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Delete doc level dump files
                if (Directory.Exists(m_docLevelDumpFolder))
                {
                    // Packages are deleted by default; only an IsPurgeData value of 0 keeps them.
                    // A missing key gives null and a missing value gives the default 1, and both
                    // keep deletion on. A failed registry read is logged as a warning, and
                    // deletion still goes ahead.
                    bool bDeleteDump = true;
                    try
                    {
                        // Read registry
                        object value = Registry.GetValue(InternalKeyName, 
                                       InternalPurgeDataValueName, 1);
                        if ( value != null )
                        {
                            int iValue = Convert.ToInt32(value);
                            bDeleteDump = ( 0 == iValue ) ? false : true;
                        }
                    }
                    catch ( Exception exp )
                    {
                        SPSO12Log.Warning("Get internal registry key failed: {0}", exp.Message);
                    }

                    if ( bDeleteDump )
                    {
                        // The recursive delete removes every node package folder together with its
                        // export and import logs.
                        Directory.Delete(m_docLevelDumpFolder, true);
                    }
                }
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);

            return callResult;
        }

        public ISPSO12CallResultInformation GetRestoreStatus(ref ISPSO12BackupRestoreStatus backupStatus)
        {
            string functionName = ClassName + ".GetRestoreStatus(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // The percent is computed from the shared phase and counters at the moment of the
                // call. Both the status and the returned result come from m_restoreResult, so the
                // caller sees the worker's messages. A failure computing the percent goes into a
                // fresh local result instead.
                int percent = CaculatePercent();
                GranularRestoreStatus status = new GranularRestoreStatus(percent, m_restoreResult.MessageList);
                backupStatus = status;
                callResult = m_restoreResult;
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);
            return callResult;
        }

        public ISPSO12CallResultInformation Abort()
        {
            string functionName = ClassName + ".Abort()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Only sets the flag. The worker stops at its next check in ThreadProcRestore or
                // GranularRestore, and the phase still reaches Finished.
                m_isAbort = true;
                LogUserAbort(functionName);
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);
            return callResult;
        }

        #endregion

        #region ISPSO12RestoreManager interface

        public void RunDispose()
        {
            string functionName = ClassName + ".RunDispose()";
            EnterFunctionVerbose(functionName);

            try
            {
                // Each tracked object is disposed, and then the list is cleared. An exception
                // stops the loop, is logged, and leaves the list uncleared.
                foreach (object o in m_disposeObjects)
                {
                    SPSO12Log.Debug("Dispose object: {0}", o.GetType());
                    (o as IDisposable).Dispose();
                }

                m_disposeObjects.Clear();
            }
            catch (SPSO12Exception ex)
            {
                OnException(null, ex);
            }
            catch (Exception ex)
            {
                OnException(null, ex);
            }
            // When you don't call Dispose, you should decrement the refence count to SPSCH. see #48074, #48191.
            SPSO12Manager.runSametimeMutex.WaitOne();
            SPSO12Manager.nMutexInstance = 0;
            SPSO12Manager.runSametimeMutex.ReleaseMutex();
            ExitFunctionVerbose(functionName);
        }

        #endregion
        #region get only property
        public bool IsRestoreCompleted
        {
            get
            {
                // True once the worker's finally block has run, whatever the outcome.
                return (m_GRPhase == GRPhaseType.Finished);
            }
        }

        public bool RestoreResult
        {
            get
            {
                return m_restoreResult.IsSucceed;
            }
        }

        public bool IsAbort
        {
            get
            {
                return m_isAbort;
            }
        }
        #endregion

        public ISPSO12CallResultInformation SetRestoreOptions(int includeVersion, int includeSecurity,
                                                              int updateVersion, int userInfoDateTime)
        {
            string functionName = ClassName + ".SetRestoreOptions(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // The ints are cast to the DL enums by number, with no range check. ExportO14 and
                // Import later cast the same numbers into SharePoint's enums, so each value must
                // mean the same in both.
                m_restoreParams.Options.IncludeVersions = (DLIncludeVersions)includeVersion;
                m_restoreParams.Options.IncludeSecurity = (DLIncludeSecurity)includeSecurity;
                m_restoreParams.Options.UpdateVersions = (DLUpdateVersions)updateVersion;
                m_restoreParams.Options.UserInfoDateTime = (DLImportUserInfoDateTimeOption)userInfoDateTime;
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);
            return callResult;
        }

        public ISPSO12CallResultInformation SetSqlInstance(string dataFileLocation, string sqlInstance, 
            string userName, string password)
        {
            string functionName = ClassName + ".SetSqlInstance(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // The connection carries no database name; RestoreDBDump and the exporters clone
                // it with the temporary database name. A backslash is appended to the data file
                // location, so D:\Data becomes D:\Data\.
                m_restoreParams.SqlConnInfo = new SqlConnInfo(sqlInstance, null, userName, password);
                m_restoreParams.SqlDataFileLocation = dataFileLocation + @"\";
            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);
            return callResult;

        }

        public ISPSO12CallResultInformation SetDestinationNodePath(string nodePath)
        {
            string functionName = ClassName + ".SetDestinationNodePath(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                // Reads a backslash-separated path. The segment after the first backslash is a
                // GUID opened with SPSite(Guid). With no further backslash, the root web of that
                // site becomes DestNode. Otherwise the text after the second backslash is resolved
                // by the catalog's GetObject into a web, list or list item.
                if (!string.IsNullOrEmpty(nodePath))
                {
                    SPSecurity.CodeToRunElevated ceRuner = null;

                    // The node path may be "SPSI\dbguid" here
                    int posEndDB = nodePath.IndexOf('\\');
                    if (-1 != posEndDB)
                    {
                        if (null == ceRuner)
                        {
                            ceRuner = new SPSecurity.CodeToRunElevated(
                                delegate()
                                {
                                    int posEndSiteColl = nodePath.IndexOf('\\', posEndDB + 1);
                                    if (-1 == posEndSiteColl)
                                    {
                                        Guid dbId = new Guid(nodePath.Substring(posEndDB + 1));
                                        using (SPSite hRootSite = new SPSite(dbId))
                                        {
                                            m_restoreParams.DestNode =
                                                new GranularRestoreParam.DestinationNode(hRootSite, hRootSite.RootWeb);
                                        }//using(SPSite hRootSite = new SPSite(dbId))
                                    }
                                    else
                                    {
                                        // With posEndDB 1 and posEndSiteColl 38, the start is 2
                                        // and the length is 38 - 1 - 1 = 36, which is exactly the
                                        // GUID between the two backslashes.
                                        Guid dbId = new Guid(nodePath.Substring(posEndDB + 1, posEndSiteColl - posEndDB - 1));
                                        using (SPSite hSiteColl = new SPSite(dbId))
                                        {
                                            object objNode;
                                            objNode = DocLevel.Catalog.DstBrowseForPellaRa.GetObject(
                                                        hSiteColl, nodePath.Substring(posEndSiteColl + 1));

                                            // The web is disposed once DestNode has been built
                                            // from it; lists and items are not disposed here.
                                            if (objNode is SPWeb)
                                            {
                                                // Site
                                                m_restoreParams.DestNode =
                                                    new GranularRestoreParam.DestinationNode(hSiteColl, objNode as SPWeb);
                                                (objNode as SPWeb).Dispose();
                                            }
                                            else if (objNode is SPList)
                                            {
                                                // List
                                                m_restoreParams.DestNode =
                                                     new GranularRestoreParam.DestinationNode(hSiteColl, objNode as SPList);
                                            }
                                            else if (objNode is SPListItem)
                                            {
                                                //list item
                                                m_restoreParams.DestNode =
                                                    new GranularRestoreParam.DestinationNode(hSiteColl, objNode as SPListItem);
                                            }
                                            else
                                            {
                                                // Any other object type is rejected. The exception
                                                // leaves the elevated call and is caught below into
                                                // the result.
                                                throw new SPSO12InvalidParameterException(functionName, nodePath);
                                            }
                                        }
                                    } // else
                                } // delegate
                            );  // ceRunner = new SPSecurity.CodeToRunElevated...
                        } // if ( null == ceRuner )

                        // The parsing runs with elevated privileges, and exceptions from the
                        // delegate surface here.
                        SPSecurity.RunWithElevatedPrivileges(ceRuner);
                    }
                    else
                    {
                        // A path with no backslash leaves DestNode unchanged and only produces
                        // this warning.
                        SPSO12Log.Warning("Input nodepath only contain DB GUID: {0}", nodePath);
                    } // else
                }
                else
                {
                    SPSO12Log.Warning("{0} input nodePath is null or empty!", functionName);
                } // else

            }
            catch (SPSO12Exception ex)
            {
                OnException(callResult, ex);
            }
            catch (Exception ex)
            {
                OnException(callResult, ex);
            }

            ExitFunctionVerbose(functionName);
            return callResult;
        }
    }
}
