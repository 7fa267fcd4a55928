/*
 * Restores chosen SharePoint objects from a content database backup, from a single item up to a
 * whole site collection. RunRestore starts a worker thread that first restores the database-level
 * dump into a new temporary SQL database. For each selected source node the worker then exports
 * that node from the temporary copy into its own package folder, prepares the destination, and
 * imports the package with the SharePoint deployment API. The worker and the polling callers share
 * the phase, the node counters, the abort flag and the run result, so GetRestoreStatus can report
 * a percentage while the thread runs. The setters, PrepareForRestore and CheckRestorePrerequisite
 * fill in and check the parameters before the run; CleanUpForRestore and RunDispose remove the
 * export folder and release objects afterwards.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Threading;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint.Deployment;

using System.Xml;
using CAAgentCommon;
using System.Globalization;
using System.Data;
using System.Collections.Generic;


namespace ObmeLix.Agent.SPSO12
{
    /// <summary>
    /// Drives one granular restore for a single content database. It holds the parsed restore
    /// parameters, the two dump folders, and the progress state that the worker thread writes and
    /// the status members read. The methods that return a call result catch every exception and
    /// report it as a message in that result rather than throwing.
    /// </summary>
    [Serializable]
    internal class GranularRestoreManager : IGranularRestoreManager, ISPSO12RestoreManager
    {
        /// <summary>
        /// Phases the worker moves through: RestoreDBDump, then DocLevelExport and DoclevelImport
        /// once per node in turn, then Finished. CaculatePercent maps each phase to a percentage,
        /// and IsRestoreCompleted is true only at Finished.
        /// </summary>
        private enum GRPhaseType
        {
            NotStart = 0, 
            RestoreDBDump,
            DocLevelExport,
            DoclevelImport,
            Finished    
        }

        /// <summary>
        /// Registry key that holds the purge switch read by CleanUpForRestore; only the value named
        /// below is read from it.
        /// </summary>
        private const string InternalKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\SPS12Adp\Internal";
        /// <summary>
        /// Under that key, a value of zero keeps the doc-level dump folder after cleanup; any other
        /// value, an absent value or an absent key deletes it.
        /// </summary>
        private const string InternalPurgeDataValueName = "IsPurgeData";        

        /// <summary>
        /// Prefix of the temporary database name built in RestoreDBDump; a fresh GUID follows it,
        /// so each run gets a distinct database.
        /// </summary>
        private const string TempDBPrefix = "CA_Temp_";

        private const string ClassName = "GranularRestoreManager";

        /// <summary>
        /// Parsed restore request; the setters can replace its SQL connection, options and
        /// destination node, and the worker reads them during the run.
        /// </summary>
        private GranularRestoreParam m_restoreParams;                       
        /// <summary>
        /// Folder holding the database-level dump given by the caller; the temporary database is
        /// restored from it, and the doc-level folder is placed inside it.
        /// </summary>
        private string m_dbLevelDumpFolder;                                 
        /// <summary>
        /// Per-instance folder for exported packages, with one subfolder per source object id;
        /// PrepareForRestore creates it and CleanUpForRestore may delete it.
        /// </summary>
        private string m_docLevelDumpFolder;                                
        /// <summary>
        /// Content database whose source nodes this manager restores; it selects the entry in
        /// DBIdToSource and is passed to CheckParam.
        /// </summary>
        private Guid m_contentDBId;                                        
        
        /// <summary>
        /// Written by the worker thread and read from other threads by GetRestoreStatus and
        /// IsRestoreCompleted.
        /// </summary>
        private GRPhaseType m_GRPhase;                                     
        /// <summary>
        /// One-based index of the node in progress; GranularRestore sets it to 1 and adds one after
        /// each successful import.
        /// </summary>
        private int m_granularRestoredNodeCount;                            
        /// <summary>
        /// Number of source nodes in this database's source set, read before the dump restore; it
        /// is the divisor for progress.
        /// </summary>
        private int m_totalGranularRestoreNodeCount;                       

        /// <summary>
        /// Set by Abort and checked by the worker only between steps, so a dump restore, export or
        /// import already under way runs to its end first.
        /// </summary>
        private bool m_isAbort;

        /// <summary>
        /// Created signaled so the first run can take it. The worker takes it without waiting and
        /// signals it again when done, so a second run on this instance fails at once instead of
        /// queueing.
        /// </summary>
        private AutoResetEvent m_restoreEvent;                              
        /// <summary>
        /// Outcome of the background run; the worker adds its errors here, and GetRestoreStatus
        /// returns this same object.
        /// </summary>
        private SPSO12CallResultInformation m_restoreResult;                

        /// <summary>
        /// Objects that RunDispose disposes later; each entry is cast to IDisposable there, and
        /// RestoreDBDump adds its database restorer.
        /// </summary>
        private ArrayList m_disposeObjects;

        /// <summary>
        /// Name of the SharePoint import log written into each package folder and parsed after the
        /// import by ReadSharePointImportError.
        /// </summary>
        private const string ImportLogFileName = "import.log";

        /// <summary>
        /// Only stores the inputs and builds paths; the doc-level folder is not created until
        /// PrepareForRestore.
        /// </summary>
        internal GranularRestoreManager(string restoreParams, Guid contentDBId, string dbLevelDumpFolder, bool isRestoreToOriginalLoc)
        {
            SPSO12Log.Verbose(@"GranularRestoreManager.GranularRestoreManager() Entered"  );

            this.m_contentDBId = contentDBId;

            this.m_GRPhase = GRPhaseType.NotStart;

            this.m_restoreEvent = new AutoResetEvent(true);

            this.m_disposeObjects = new ArrayList();

            this.m_GRPhase = GRPhaseType.NotStart;
            this.m_restoreResult = new SPSO12CallResultInformation();
            this.m_isAbort = false;

            //Init sharepoint doc-level dump location
            string folderName = "CA_TEMP_DL_" + Guid.NewGuid().ToString();
            // Gives <dbLevelDumpFolder>\CA_TEMP_DL_<guid>, so several instances sharing one dump
            // folder each export into a folder of their own.
            m_docLevelDumpFolder = Path.Combine(dbLevelDumpFolder, folderName);
            
            this.m_restoreParams = new GranularRestoreParam(restoreParams, isRestoreToOriginalLoc);
            this.m_dbLevelDumpFolder = dbLevelDumpFolder;

            SPSO12Log.Verbose(@"GranularRestoreManager.GranularRestoreManager() Exited"  );
        }

        /// <summary>
        /// Turns an exception into a message for a call result. An SPSO12Exception keeps its own
        /// message id, and a DLException wrapping an SPSO12Exception is unwrapped to the inner one.
        /// Anything else becomes an error-severity message built from the exception. The exception
        /// text and stack trace are then logged through the overload below.
        /// </summary>
        private void OnException(SPSO12CallResultInformation callResult, Exception exp)
        {
            string content = "Message: {0} Stack Trace: {1}";
            SPSO12Message spsoMessage;

            if (exp is SPSO12Exception)
            {
                spsoMessage = new SPSO12Message(exp as SPSO12Exception);
            }
            else if (exp is DLException)    
            {
                if (exp.InnerException is SPSO12Exception)
                {
                    spsoMessage = new SPSO12Message(exp.InnerException as SPSO12Exception);
                }
                else
                {
                    spsoMessage = new SPSO12Message(exp, SPSO12MessageSeverity.Error);
                }
            }
            else
            {
                spsoMessage = new SPSO12Message(exp, SPSO12MessageSeverity.Error);
            }

            OnException(callResult, spsoMessage, 
                        content, exp.Message, exp.StackTrace);
        }

        // Log the error message and the SPSO12CallResult info
        // the content is a formated string
        private void OnException(SPSO12CallResultInformation callResult, SPSO12Message message,
                           string content, params object[] parameters)
        {
            // Logs once tied to the structured message and once as plain formatted text. The
            // message is attached to the result only when a result is given, which is why
            // RunDispose passes null to log without a result.
            SPSO12Log.Error(message as ISPSO12Message, content, parameters);
            
            SPSO12Log.Error(content, parameters);
            if (callResult != null)
                callResult.AddMessage(message);
        }

        private void EnterFunctionVerbose(string functionName)
        {
            SPSO12Log.Verbose(functionName + " Entered");
        }

        private void ExitFunctionVerbose(string functionName)
        {
            SPSO12Log.Verbose(functionName + " Exited");
        }

        #region Private methods
        /// <summary>
        /// Worker body started by RunRestore. It claims the run event, restores the dump into a
        /// temporary database, and then restores each node from it unless aborted. Any failure is
        /// recorded in m_restoreResult instead of escaping the thread.
        /// </summary>
        private void ThreadProcRestore()
        {
            string functionName = ClassName + ".ThreadProcRestore()";
            EnterFunctionVerbose(functionName);

            try
            {
                //Check whether there is other restore operations in process
                bool result = m_restoreEvent.WaitOne(0, false);
                // WaitOne with a zero timeout tests the event without blocking. An AutoResetEvent
                // resets itself when a wait succeeds, so a call made while another run holds it
                // gets false here.
                if (false == result)
                {
                    throw new DLException("One restore operation is on process");
                }
            }
            catch (Exception e)
            {
                // This return comes before the second try block, so its finally does not run: the
                // phase and the event stay as the active run left them.
                OnException(m_restoreResult, e);
                return;
            }

            try
            {
                //Restore dump db   
                GranularRestoreParam.SourceInOneDB sourceNodesInDB = 
                                m_restoreParams.DBIdToSource[m_contentDBId] as GranularRestoreParam.SourceInOneDB;

                // The total is taken before any work starts, so the export and import phases can
                // compute a percentage against it.
                m_totalGranularRestoreNodeCount = sourceNodesInDB.TotalSourceNodeCount;

                // Returns the temporary database name, which every export then connects to.
                string NewDBName = RestoreDBDump(sourceNodesInDB.DBId);

                // Abort is checked only after the whole dump restore returns, so an abort raised
                // during it still waits for that restore to finish.
                if (!m_isAbort)
                    GranularRestore(NewDBName, sourceNodesInDB);
            }
            catch (Exception e)
            {
                OnException(m_restoreResult, e);
            }
            finally
            {
                // Runs after success, failure or abort alike, so IsRestoreCompleted becomes true
                // and the percentage reads 100 in every case; success is reported separately
                // through RestoreResult.
                m_GRPhase = GRPhaseType.Finished;
                m_restoreEvent.Set();
            }

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Restores the dump of dbId from m_dbLevelDumpFolder into a newly named database. It uses
        /// the SQL connection and data file location held in m_restoreParams, which SetSqlInstance
        /// can replace beforehand.
        /// </summary>
        private string RestoreDBDump(Guid dbId)
        {
            string functionName = ClassName + ".RestoreDBDump()";
            m_GRPhase = GRPhaseType.RestoreDBDump;
            EnterFunctionVerbose(functionName);

            DocLevel.DBDumpRestore.DBRestore pellaraRestore = new DocLevel.DBDumpRestore.DBRestore(m_restoreParams.SqlConnInfo,
                                                                    m_dbLevelDumpFolder, m_restoreParams.SqlDataFileLocation);
            // The restorer is registered before Restore runs, so RunDispose still releases it when
            // Restore throws.
            m_disposeObjects.Add(pellaraRestore);

            string NewDBName = TempDBPrefix + Guid.NewGuid().ToString();
            // Guid.ToString gives 8-4-4-4-12 hex groups joined by dashes; after the replace the
            // name is CA_Temp_ followed by those groups joined by underscores.
            NewDBName = NewDBName.Replace('-', '_');

            SPSO12Log.Debug("{0}: Content DB Guid: {1} New temp database name: {2}", functionName, dbId, NewDBName);

            pellaraRestore.Restore(dbId, NewDBName);

            ExitFunctionVerbose(functionName);

            return NewDBName;
        }

        /// <summary>
        /// Walks every site in the source set and every node in each site, running export, prepare
        /// and import for one node at a time against the temporary database. An exception in any
        /// step leaves both loops, so no later node is attempted.
        /// </summary>
        private void GranularRestore(string newDBName, GranularRestoreParam.SourceInOneDB srcInDB)
        {
            string functionName = ClassName + ".GranularRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12Log.Debug("{0} {1} sites' nodes need restore", functionName, srcInDB.Count);

            // Starting at 1 makes the first node's export report a half step, e.g. with four nodes
            // (1 - 1 + 0.5) / 4 = 0.125.
            m_granularRestoredNodeCount = 1;

            string dumpLocation;

            foreach (GranularRestoreParam.SourceInOneSite source in srcInDB)
            {
                SPSO12Log.Debug("{0} Begin Restore Sources In Site: {1} Node Count: {2}", functionName, 
                                        source.SiteFullUrl, source.Count);

                foreach(GranularRestoreParam.SourceNode node in source)
                {
                    SPSO12Log.Debug("{0} Begin Restore Node. Id: {1} Type: {2} Object Url: {3}", functionName,
                                            node.ObjectId, node.ObjectType, node.ObjectRelativeUrl);

                    // Break leaves only the inner loop; the next site's first node then meets the
                    // same check and breaks again, so no further node is processed.
                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }
                
                    dumpLocation= Export(newDBName, source, node);
                    SPSO12Log.Debug("{0} Export Succeed. Object Id: {1} Object Type: {2} Object Url: {3}",  functionName,
                                            node.ObjectId, node.ObjectType, node.ObjectRelativeUrl);   

                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }
                    
                    // Preparation comes after export because creating a missing site collection
                    // needs the language id read from the exported package.
                    PrepareImport(source, dumpLocation);
                    SPSO12Log.Debug("{0} Prepare Import Succeed. Object Id: {1} Object Type: {2} Object Url: {3}", functionName,
                                            node.ObjectId, node.ObjectType, node.ObjectRelativeUrl);   

                    if (m_isAbort)
                    {
                        LogUserAbort(functionName);
                        break;
                    }

                    Import(dumpLocation, source);
                    SPSO12Log.Debug("{0} Import Succeed. Object Id: {1} Object Type: {2} Object Url: {3}", functionName,
                                            node.ObjectId, node.ObjectType, node.ObjectRelativeUrl);

                    // Reached only after a successful import; an exception in any step skips it
                    // and ends the run.
                    ++m_granularRestoredNodeCount;
                }

            }

            ExitFunctionVerbose(functionName);
        }


        /// <summary>
        /// Exports one source node from the temporary database into
        /// &lt;docLevelDumpFolder&gt;\&lt;ObjectId&gt; and returns that path. Security and version
        /// settings come from the restore options. The connection is cloned with the temporary
        /// database name, so the export reads the restored copy.
        /// </summary>
        private string ExportO12(string newDBName, GranularRestoreParam.SourceInOneSite srcSite,
                                           GranularRestoreParam.SourceNode srcNode)
        {
            string functionName = ClassName + ".Export(...)";
            // The phase is switched before the work so that status polls during the export use the
            // export half-step formula.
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
            exportSetting.WebVirtualDirRoot = m_restoreParams.GetWebVirtualDir(siteFullUrl);

            // Content-level dump database name will be new name on restore to original
            exportSetting.SqlConnInfo = m_restoreParams.SqlConnInfo.CloneForNewDB(newDBName);

            // Microsoft full restore use this logic to decide whether the restore logic will
            // include the site require properties.It's to help import wizard auto select a 
            // wsp file
            exportSetting.IgnoreWebPartsInRequirement = (null == exportSetting.WebVirtualDirRoot);

            // Wraps the node's id, type, descendants flag and relative URL as the single object of
            // this export.
            ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportObject exportObjetct = new ObmeLix.Agent.SPSO12.DocLevel.Export.DLExportObject(srcNode.ObjectId, 
                                                                             srcNode.ObjectType, srcNode.IncludeDescendants, srcNode.ObjectRelativeUrl);

            // For a file node the version setting is forced to All, whatever option was chosen.
            // After the export, the package is post-processed with the node's version list.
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
            // Runs to completion before returning; the file post-processing and the import that
            // follow read the finished package.
            dlExport.Run();

            if (CatalogItemType.File == srcNode.ObjectCtlType)
            {
                SPSO12Log.Debug("Process for restore single version.");

                ObmeLix.Agent.SPSO12.DocLevel.Export.ExportPostProcess.ProcessForRestoreFileVersions(exportSetting.FileLocation,
                                                                        srcNode.ObjectRelativeUrl,
                                                                        srcNode.Versions);
            }

            ExitFunctionVerbose(functionName);

            // The caller hands this path to PrepareImport and Import, which read Requirements.xml
            // and the package from it.
            return exportSetting.FileLocation;
        }

        private string Export(string newDBName, GranularRestoreParam.SourceInOneSite srcSite,
                                           GranularRestoreParam.SourceNode srcNode)
        {
            // GranularRestore calls this wrapper, which passes straight through to ExportO12.
            return ExportO12(newDBName, srcSite, srcNode);
        }

        /// <summary>
        /// Retrive lcid from Requirements.xml which is the SharePoint exported sites inner file.
        /// if retrive failed, set lcid using the current ui culture lcid.
        /// </summary>
        /// <param name="packagePath"></param>
        /// <returns></returns>
        private uint GetLcidFromRequirementXml(string packagePath)
        {
            string functionName = ClassName + ".GetLcidFromRequirementXml(...)";
            EnterFunctionVerbose(functionName);

            uint lcid = 0;
            // get lcid from source site Requirements.xml language node 
            try
            {
                XmlNode langNode = null;
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external entities or DTDs that the package
                // file refers to.
                doc.XmlResolver = null;
                doc.Load(Path.Combine(packagePath, "Requirements.xml"));
                foreach (XmlNode child in doc.DocumentElement.ChildNodes)
                {
                    if (child.Attributes["Type"].Value.Equals("Language", StringComparison.InvariantCultureIgnoreCase))
                    {
                        langNode = child;
                        break;
                    }
                }
                // Only the first child whose Type is Language, ignoring case, is used. A missing
                // file, a child without attributes, no Language node (langNode stays null) or a
                // non-numeric Id all throw and are caught below, so the method always returns a
                // value.
                lcid = Convert.ToUInt32(langNode.Attributes["Id"].Value);
            }
            catch (Exception e)
            {
                SPSO12Log.Debug("Get lcid from export package failed: {0}", e.Message);
                // Falls back to the current UI culture's LCID, e.g. 1033 when the UI culture is
                // en-US.
                lcid = (uint)System.Globalization.CultureInfo.CurrentUICulture.LCID;
            }

            SPSO12Log.Debug("Get destination site collection lcid: {0}", lcid);

            ExitFunctionVerbose(functionName);

            return lcid;
        }

        /// <summary>
        /// Makes sure the destination is usable before the import. A restore to the original
        /// location requires the source site collection to exist and throws if it does not. A whole
        /// site collection restored elsewhere gets an empty site collection created at the
        /// destination URL when none exists. Any other case needs nothing here.
        /// </summary>
        private void PrepareImport(GranularRestoreParam.SourceInOneSite source, string dumpLocation)
        {
            string functionName = ClassName + ".PrepareImport(...)";
            EnterFunctionVerbose(functionName);

            // This situation has been checked in check restore prerequisite phase,
            // but we will double check here
            if (m_restoreParams.RestoreToOriginalLocation)
            {
                // Sharepoint restore to orginal location is two steps process,we restore 
                // the site collection first,if the site collection alreay exist,restore 
                // will failed with exception save "sitename already exist",so here  we 
                // just check whether the restore src is site collection, It it's not 
                // just throw an exception.
                string destSiteCollectionUrl = source.SiteFullUrl;
                
                if (false == SPSUtil.IsSiteExist(destSiteCollectionUrl))
                {
                    throw new SPSO12Exception(SPSO12MessageId.N_DOC_LEVEL_IMPORT_PREPAIRE_COMMON_ERROR,
                                        SPSO12LocalizedMessageCatalog.DOC_LEVEL_IMPORT_PREPAIRE_COMMON_ERROR,
                                        destSiteCollectionUrl);
                }
            }
            else if (source.IsRestoreSiteCollection)
            {
                // Get the Restore to sitecollection
                GranularRestoreParam.RestoreSiteInfo restoreToSite = 
                        m_restoreParams.FindDestSiteForSourceNode(source.SiteId);

                // The language id is read from the package just exported, so dumpLocation must
                // already hold Requirements.xml; otherwise the current UI culture is used.
                if (false == SPSUtil.IsSiteExist(restoreToSite.DestinationSiteFullUrl))
                {
                    // Get lcid from source site Requirements.xml language node 
                    uint lcid = GetLcidFromRequirementXml(dumpLocation);

                    SPSO12Log.Debug("{0} Begin create site collection: {1} {2}", functionName, 
                            restoreToSite.DestinationSiteFullUrl, lcid);

                    // If it's not exist, Create it at first
                    StsAdmWrapper.CreateEmptySite(restoreToSite.DestinationSiteFullUrl,
                                                 restoreToSite.OwnerEmail,
                                                 restoreToSite.OwnerLogin, lcid);
                }
            }

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Imports the package at dumpLocation into the destination URL resolved for this site,
        /// under elevated privileges. Afterwards it copies the import log's warnings and errors
        /// into the agent log.
        /// </summary>
        private void Import(string dumpLocation, GranularRestoreParam.SourceInOneSite source)
        {
            string functionName = ClassName + ".Import(...)";
            EnterFunctionVerbose(functionName);

            m_GRPhase = GRPhaseType.DoclevelImport;

            SPImportSettings  importSettings = new SPImportSettings();
            importSettings.UpdateVersions = m_restoreParams.Options.UpdateVersions;

            importSettings.SiteUrl = m_restoreParams.GetDstSiteUrlForRestoreSource(source);

            // Microsoft granualar restore set this to the value when exporting
            importSettings.IncludeSecurity = m_restoreParams.Options.IncludeSecurity;

            importSettings.RetainObjectIdentity = false;
            // With compression off, FileLocation is read as a folder of package files, which is
            // how the export left it.
            importSettings.FileCompression = false;
            importSettings.FileLocation = dumpLocation;

            //Set to original user
			// Check whether restore original date owner
			string originalDateOwnerKeyName = 
				@"HKEY_LOCAL_MACHINE\SOFTWARE\EvbeRex\ALROREN PellaRa Backup\SPS12Adp\Configuration";
			string originalDateOwnerValueName = "RestoreOriginalDateOwner";
			bool restoreOriginalDateOwner = false;

			// GetValue returns the default 0 when the value is absent and null when the key is
			// absent; both leave the option off. Only a non-zero value forces ImportAll and
			// overrides the chosen UserInfoDateTime.
			object objr = Microsoft.Win32.Registry.GetValue(originalDateOwnerKeyName, originalDateOwnerValueName, 0);
            if (objr != null)
			{
				int iRestoreOriginalDateOwner = Convert.ToInt32(objr);
				restoreOriginalDateOwner = 0 == iRestoreOriginalDateOwner? false : true;
			}

			if (!restoreOriginalDateOwner)
			{
				importSettings.UserInfoDateTime = m_restoreParams.Options.UserInfoDateTime;
			}
			else
			{
				importSettings.UserInfoDateTime = SPImportUserInfoDateTimeOption.ImportAll;
			}
            
            // The log is written inside the package folder, so purging the doc-level folder in
            // CleanUpForRestore also removes it.
            importSettings.LogFilePath = Path.Combine(dumpLocation, ImportLogFileName);
            // The OnImportStart handler is attached below only for restores beneath site
            // collection level; a whole site collection import keeps the package's own parents.
            SPImport import = new SPImport(importSettings);

            // If it's not restore from site collection, we should change 
            // the parent site of all none dependency object, we  this in the 
            // OnImportStart callback function
            if(false == source.IsRestoreSiteCollection)
            {
                import.Started += new EventHandler<SPDeploymentEventArgs>(OnImportStart);
            }

            SPSO12Log.Debug(@"{0} Import Params:", functionName);
            SPSO12Log.Debug(@"{0} Dest Site Url: {1}", functionName, importSettings.SiteUrl);
            SPSO12Log.Debug(@"{0} Restore Site Collection: {1}", functionName, source.IsRestoreSiteCollection );
            SPSO12Log.Debug(@"{0} Restore To Original Location: {1}", functionName, m_restoreParams.RestoreToOriginalLocation);
            SPSO12Log.Debug(@"{0} Dump Location: {1}", functionName, dumpLocation);
            SPSO12Log.Debug(@"{0} UpdateVersions: {1}", functionName, importSettings.UpdateVersions);
            SPSO12Log.Debug(@"{0} IncludeSecurity: {1}", functionName, importSettings.IncludeSecurity);
            SPSO12Log.Debug(@"{0} UserInfoDateTime: {1}", functionName, importSettings.UserInfoDateTime);
            SPSO12Log.Debug(@"{0} LogFilePath: {1}", functionName, importSettings.LogFilePath);

            // Run returns when the import ends; it executes under the elevated identity that
            // RunWithElevatedPrivileges supplies, and the log is read only after it.
            SPSecurity.RunWithElevatedPrivileges(delegate
            {
                import.Run();
            });

            // Failures while reading the log are caught inside, so this step cannot turn a
            // completed import into a failure.
            ReadSharePointImportError(importSettings.LogFilePath);

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// Copies import log entries into the agent log. A line starting with [ opens a new entry.
        /// If it contains " Warning:" it is logged at once; if it contains " Error:" it starts a
        /// buffer. Later lines without [ are appended to the buffer, with no separator, until the
        /// next entry or the end of the file. For example, "[a] Error: X" followed by "Y" is logged
        /// as one error "[a] Error: XY".
        /// </summary>
        private void ReadSharePointImportError(string importLogFile)
        {
            try
            {
                using (StreamReader sr = new StreamReader(importLogFile))
                {
                    // compatible with w12 to w14 restore, the format should be the same
                    string line = null;
                    StringBuilder errorBuilder = null;

                    while((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("["))
                        {
                            // New category log
                            if (errorBuilder != null)
                            {
                                SPSO12Log.Error("SharePoint Import Error: {0}", errorBuilder.ToString());
                                errorBuilder = null;
                            }

                            // Next line may belong to this error log
                            if (line.Contains(" Warning:"))
                            {
                                SPSO12Log.Warning("SharePoint Import Warning: {0}", line);
                            }
                            else if (line.Contains(" Error:"))
                            {
                                // 512 is only the starting capacity; longer entries grow the
                                // builder.
                                errorBuilder = new StringBuilder(512);
                                errorBuilder.Append(line);
                            }
                        }
                        else
                        {
                            // detailed information
                            if (errorBuilder != null)
                            {
                                errorBuilder.Append(line);
                            }
                        }
                    }

                    // Flushes an error still buffered when the file ends without another [ line.
                    if (errorBuilder != null)
                    {
                        SPSO12Log.Error("SharePoint Import Error: {0}", errorBuilder.ToString());
                        errorBuilder = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing log file, is only logged.
                SPSO12Log.Error("Read SharePoint import log failed. Exception Message: {0} Stack Trace: {1}", 
                                                e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Logs the processed object count and the status carried by an export progress event.
        /// </summary>
        void ExportProgressUpdate(object sender, ObmeLix.Agent.SPSO12.DocLevel.Export.ExportEventArg arg)
        {
            SPSO12Log.Debug("GranularRestoreManager.ExportProgressUpdate(...) Processed Objects: {0}, Status: {1}",
                                arg.ObjectProcessed, arg.Status);
        }

        /// <summary>
        /// Logs the processed object count and the status carried by an import progress event.
        /// </summary>
        void ImportProgressUpdate(object sender, SPDeploymentEventArgs args)
        {
            SPSO12Log.Debug("GranularRestoreManager.ImportProgressUpdate(...) Processed Objects: {0}, Status: {1}",
                                args.ObjectsProcessed, args.Status);
        }

        #region Temporary manual mapping
        /// <summary>
        /// Started handler attached by Import for restores below site collection level; it edits
        /// the import's root objects in place before they are written. For the original location it
        /// hands identity handling to SPSUtil. Otherwise each non-dependency root gets a parent URL
        /// computed under the node set by SetDestinationNodePath. The site opened on the import URL
        /// is disposed when the handler ends.
        /// </summary>
        private void OnImportStart(object sender, SPDeploymentEventArgs args)
        {
            SPImportSettings importSetting = (sender as SPImport).Settings;
            string destWebFullName = importSetting.SiteUrl;

            using (SPSite destSiteCollection = new SPSite(destWebFullName))
            {
                // if restore to original location, then use the temp restore id directly
                if (m_restoreParams.RestoreToOriginalLocation)
                {
                    SPSUtil.ProcObjIdentityOnImportToOriginalLoc(destSiteCollection, args.RootObjects, importSetting);
                    SPSO12Log.Debug(@"SPImportSettings.RetainObjectIdentity set to: {0}", importSetting.RetainObjectIdentity);
                }
                else    // if not restore to original location, we should reset the parent info
                {
                    string parentUrl;
                    foreach (SPImportObject item in args.RootObjects)
                    {
                        // Dependencies keep their recorded parents; only the objects chosen for
                        // restore are moved under the destination node.
                        if (item.IsDependency == false)
                        {
                            // List restore is a very speical situation,which all layers' parent are list and 
                            // only the first layer' doc are list, so we should corectly set the parent
                            parentUrl = SPSUtil.CalculateParentUrlOnImport(destSiteCollection, item, m_restoreParams.DestNode.ObjectRelativeUrl);
                            SPSO12Log.Debug("GranularRestoreManager.OnImportStart(...) Change parent url. SoureUrl: {0} ParentUr: {1}" +
                                            " NewParentUrl: {2}", item.SourceUrl, item.TargetParentUrl, parentUrl);
                            item.TargetParentUrl = parentUrl;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Maps the phase and node counters to 0–100 for GetRestoreStatus. The dump restore counts
        /// as 0, and each node gets an equal share split between export and import. With 4 nodes
        /// and node 3 in progress, export gives (3 - 1 + 0.5) / 4 = 0.625, and import gives 3 / 4 =
        /// 75.
        /// </summary>
        private int CaculatePercent()
        {
            int percent;

            switch (m_GRPhase)
            {
                // Temp databases size only hundreds M, to simplely the progess
                // return 0 of these two phases
                case GRPhaseType.NotStart:
                    return 0;

                case GRPhaseType.RestoreDBDump:
                    return 0;

                //Export and DoclevelImport has equel portion
                case GRPhaseType.DocLevelExport:
                case GRPhaseType.DoclevelImport:
                    // Guards the divisions below; a zero or negative total logs an error and
                    // reports 0 instead of throwing.
                    if (m_totalGranularRestoreNodeCount <= 0)
                    {
                        SPSO12Log.Error("Total restore node count is wrong: {0}", m_totalGranularRestoreNodeCount);
                        return 0;
                    }
                    
                    double p;

                    // Assume the export and import time for every source is averagy,though normally not true,
                    // we just need to guive the user enough feeling of progress, not the exactly value

                    // Export progress status
                    if (m_GRPhase == GRPhaseType.DocLevelExport)
                    {
                        // During export the current node counts as half done: index minus one
                        // finished nodes, plus 0.5.
                        p = (m_granularRestoredNodeCount - 1 + 0.5) / m_totalGranularRestoreNodeCount;
                    }
                    else    // Import progress status
                    {
                        // During import the current node counts as fully done, so the last node's
                        // import already reports 100 before Finished is set.
                        p = (double)m_granularRestoredNodeCount / (double)m_totalGranularRestoreNodeCount;
                    }

                    p = p * 100;
                    // Convert.ToInt32 rounds halves to the even integer, e.g. 62.5 becomes 62 and
                    // 37.5 becomes 38.
                    percent = Convert.ToInt32(p);
                    
                    return percent;

                // finish
                case GRPhaseType.Finished: 
                    return 100;

                default:
                    // An undefined phase value throws; GetRestoreStatus catches it and returns the
                    // error in a fresh result.
                    throw new DLException(string.Format("Invalid phyase: {0}", m_GRPhase));
            }
        }

        private void LogUserAbort(string functionName)
        {
            SPSO12Log.Debug("{0} User Abort", functionName);
        }
        #endregion

        #region ISPSO12RestoreManager Members

        /// <summary>
        /// Creates the doc-level dump folder, including any missing parents, when it does not exist
        /// yet; the exports write into it. Failures come back in the result.
        /// </summary>
        public ISPSO12CallResultInformation PrepareForRestore()
        {
            string functionName = ClassName + ".PrepareForRestore()";
            EnterFunctionVerbose(functionName);
            
            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                // Check whether the doc-level dump location exists
                if (false == Directory.Exists(this.m_docLevelDumpFolder))
                {
                    Directory.CreateDirectory(this.m_docLevelDumpFolder);
                }
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);
            return arg;
        }

        /// <summary>
        /// Validates the parameters for this content database. For a restore to another location it
        /// adds source and destination type incompatibilities as messages but still sets CallResult
        /// to Success, so they are reported without blocking the restore. For the original
        /// location, CallResult keeps the value the new result object starts with, and
        /// PrepareImport checks the site later.
        /// </summary>
        public ISPSO12CallResultInformation CheckRestorePrerequisite()
        {
            string functionName = ClassName + ".CheckRestorePrerequisite()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                m_restoreParams.CheckParam(m_contentDBId);

                // We shall check the src and dst restore compatiblity only if we does not restore 
                // to original location, or we will check this in the restore processing l
                if (false == m_restoreParams.RestoreToOriginalLocation)
                {
                    SPSO12MessageList incompatibleOpMessages = m_restoreParams.CheckSrcAndDstDetailTypeCompatibility();

                    // Always return true, we can exclude it if missing types restore event if document restore
                    // Because we always check whether the restore source and destination is a 
                    // document and folder pair, if the user indeed want to restore document or folder 
                    // to an existing none restorer session, the compatilbity check phrase wil also 
                    // detected it this operation as incopatible. 

                    // Because document-fodler structure are always kept in all granular restore level,
                    // it is much more likety the user will exclude any restore operation that contain
                    // document-folder. 
                    for (int i = 0; i < incompatibleOpMessages.Count; i++)
                    {
                        result.AddMessage(incompatibleOpMessages[i]);
                    }

                    result.CallResult = SPSO12MessageId.Success;
                }
            }
            catch (SPSO12Exception e)
            {
                OnException(result, e);
            }
            catch (Exception e)
            {
                OnException(result, e);
            }

            ExitFunctionVerbose(functionName);

            return result;
        }

        /// <summary>
        /// Starts ThreadProcRestore on a new foreground thread and returns at once. The returned
        /// result reflects only a failure to start the thread; the outcome is read later through
        /// GetRestoreStatus, IsRestoreCompleted and RestoreResult.
        /// </summary>
        public ISPSO12CallResultInformation RunRestore()
        {
            string functionName = ClassName + ".RunRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation result = new SPSO12CallResultInformation();
            try
            {
                Thread proThread = new Thread(new ThreadStart(ThreadProcRestore));
                proThread.Start();
            }
            catch (SPSO12Exception e)
            {
                OnException(result, e);
            }
            catch (Exception e)
            {
                OnException(result, e);
            }

            ExitFunctionVerbose(functionName);

            return result;
        }

        // All nodes restore share the same catalog, we don't implent this operation current
        public ISPSO12CallResultInformation PostRestore()
        {
            string functionName = ClassName + ".PostRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Deletes the doc-level dump folder, with all packages and import logs, unless the
        /// internal registry switch is 0. A failed registry read logs a warning and keeps the purge
        /// default.
        /// </summary>
        public ISPSO12CallResultInformation CleanUpForRestore(bool lastRestore)
        {
            string functionName = ClassName + ".CleanUpForRestore()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                if (Directory.Exists(m_docLevelDumpFolder))
                {
                    bool isPurgeData = true;

                    // Get the internal key to check whether purge doc-level backup session
                    try
                    {
                        // GetValue returns the default 1 when the value is absent and null when
                        // the key is absent; both keep purging on.
                        object objr = Microsoft.Win32.Registry.GetValue(InternalKeyName, InternalPurgeDataValueName, 1);
                        if (objr != null)
                        {
                            int iPurgeData = Convert.ToInt32(objr);
                            isPurgeData = 0 == iPurgeData ? false : true;
                        }
                    }
                    catch (Exception e)
                    {
                        SPSO12Log.Warning("Get internal registry key failed: {0}", e.Message);
                    }

                    if (isPurgeData)
                    {
                        // Delete the doc-level dump folder and all content within it.
                        Directory.Delete(m_docLevelDumpFolder, true);
                    }
                }
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Builds a status from the current percentage and the run's messages, then returns the
        /// shared run result itself, so callers see the errors the worker has recorded so far. If
        /// the percentage cannot be computed, a fresh result carrying that error is returned and
        /// backupStatus is left unchanged.
        /// </summary>
        public ISPSO12CallResultInformation GetRestoreStatus(ref ISPSO12BackupRestoreStatus backupStatus)
        {
            string functionName = ClassName + ".GetRestoreStatus(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                int percent = CaculatePercent();

                GranularRestoreStatus status = new GranularRestoreStatus(percent,
                                                            m_restoreResult.MessageList);
                backupStatus = status;
                arg = m_restoreResult;
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Only raises the flag. The worker stops at its next check between steps, and
        /// IsRestoreCompleted turns true when the thread leaves. No message is added, so
        /// RestoreResult is not changed by the abort itself.
        /// </summary>
        public ISPSO12CallResultInformation Abort()
        {
            string functionName = ClassName + ".Abort()";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                m_isAbort = true;
                LogUserAbort(functionName);
            }
            catch(SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch(Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Disposes every collected object and then clears the list. An exception from one Dispose
        /// skips the remaining objects and the Clear, and is only logged. Afterwards it always
        /// resets SPSO12Manager.nMutexInstance to 0 while holding runSametimeMutex.
        /// </summary>
        public void RunDispose()
        {
            string functionName = ClassName + ".RunDispose()";
            EnterFunctionVerbose(functionName);

            try
            {
                foreach (object obj in m_disposeObjects)
                {
                    SPSO12Log.Debug("Dispose object: {0}", obj.GetType());

                    (obj as IDisposable).Dispose();
                }

                m_disposeObjects.Clear();
            }
            catch (SPSO12Exception e)
            {
                OnException(null, e);
            }
            catch (Exception e)
            {
                OnException(null, e);
            }

            // The write is made between taking and releasing the shared mutex, so it does not
            // interleave with other code that holds the same mutex.
            SPSO12Manager.runSametimeMutex.WaitOne();
            SPSO12Manager.nMutexInstance = 0;
            SPSO12Manager.runSametimeMutex.ReleaseMutex();

            ExitFunctionVerbose(functionName);
        }

        /// <summary>
        /// True once the worker's finally block has run, whether the run succeeded, failed or was
        /// aborted.
        /// </summary>
        public bool IsRestoreCompleted
        {
            get 
            {
                return (m_GRPhase == GRPhaseType.Finished);
            }
        }

        /// <summary>
        /// Reads IsSucceed of the shared run result, which the worker fills as errors arise.
        /// </summary>
        public bool RestoreResult
        {
            get
            {
                return m_restoreResult.IsSucceed;
            }
        }

        public bool IsAbort
        {
            get { return this.m_isAbort; }
        }

        #endregion

        #region IGranularRestoreManager Members
        /// <summary>
        /// Casts the raw integers directly to the option enum types; a C# enum cast accepts any
        /// integer, so out-of-range values are stored without an error. Only export and import
        /// steps that run after the call see the new options.
        /// </summary>
        public ISPSO12CallResultInformation SetRestoreOptions(int includeVersion, int includeSecurity, int updateVersion, int userInfoDateTime)
        {
            string functionName = ClassName + ".SetRestoreOptions(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                m_restoreParams.Options.IncludeVersions = (ObmeLix.Agent.SPSO12.DocLevel.Export.DLIncludeVersions)includeVersion;
                m_restoreParams.Options.IncludeSecurity = (ObmeLix.Agent.SPSO12.DocLevel.Export.DLIncludeSecurity)includeSecurity;
                m_restoreParams.Options.UpdateVersions = (ObmeLix.Agent.SPSO12.DocLevel.Export.DLUpdateVersions)updateVersion;
                m_restoreParams.Options.UserInfoDateTime = (ObmeLix.Agent.SPSO12.DocLevel.Export.DLImportUserInfoDateTimeOption)userInfoDateTime;
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Replaces the SQL connection used for the temporary database, still without a database
        /// name; RestoreDBDump uses it directly and ExportO12 through CloneForNewDB.
        /// </summary>
        public ISPSO12CallResultInformation SetSqlInstance(string dataFileLocation, string sqlInstance, string userName, string password)
        {
            string functionName = ClassName + ".SetSqlInstance(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                m_restoreParams.SqlConnInfo = new SqlConnInfo(sqlInstance, null, userName, password);
                // A backslash is always appended, e.g. D:\Data becomes D:\Data\, and a location
                // that already ends in one gets a second.
                m_restoreParams.SqlDataFileLocation= dataFileLocation + "\\";
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        /// <summary>
        /// Parses a backslash-separated node path. The first segment is the database id and is not
        /// used further, and the second is the site collection id. &lt;db&gt;\&lt;site&gt; selects
        /// the site's root web, while &lt;db&gt;\&lt;site&gt;\&lt;rest&gt; resolves &lt;rest&gt; to
        /// a web, list or list item; any other object is rejected. A null, empty or database-only
        /// path only logs a warning and leaves DestNode unchanged.
        /// </summary>
        public ISPSO12CallResultInformation SetDestinationNodePath(string nodePath)
        {
            string functionName = ClassName + ".SetDestinationNodePath(...)";
            EnterFunctionVerbose(functionName);

            SPSO12CallResultInformation arg = new SPSO12CallResultInformation();
            try
            {
                if (!string.IsNullOrEmpty(nodePath))
                {
                    // Nodepath contains at least db guid
                    int posEndDB = nodePath.IndexOf('\\');
                    if (-1 != posEndDB)
                    {
                        SPSecurity.RunWithElevatedPrivileges(delegate
                        {
                            int posEndSite = nodePath.IndexOf('\\', posEndDB + 1);
                            if (-1 == posEndSite)
                            {
                                // new Guid throws FormatException for a segment that is not a
                                // GUID, and it ends up as an error message in the result.
                                Guid siteId = new Guid(nodePath.Substring(posEndDB + 1));
                                using (SPSite site = new SPSite(siteId))
                                {
                                    m_restoreParams.DestNode = new GranularRestoreParam.DestinationNode(site, site.RootWeb);
                                }
                            }
                            else
                            {
                                // The length posEndSite - posEndDB - 1 takes just the text between
                                // the first and second backslash.
                                Guid siteId = new Guid(nodePath.Substring(posEndDB + 1, posEndSite - posEndDB - 1));

                                using (SPSite site = new SPSite(siteId))
                                {
                                    object ctlObject = DocLevel.Catalog.DstBrowseForPellaRa.GetObject(site, 
                                                       nodePath.Substring(posEndSite + 1));

                                    if (ctlObject is SPWeb)
                                    {
                                        m_restoreParams.DestNode = new GranularRestoreParam.DestinationNode(site, ctlObject as SPWeb);
                                        (ctlObject as SPWeb).Dispose();
                                    }
                                    else if (ctlObject is SPList)
                                    {
                                        m_restoreParams.DestNode = new GranularRestoreParam.DestinationNode(site, ctlObject as SPList);
                                    }
                                    else if (ctlObject is SPListItem)
                                    {
                                        m_restoreParams.DestNode = new GranularRestoreParam.DestinationNode(site, ctlObject as SPListItem);
                                    }
                                    else
                                    {
                                        throw new SPSO12InvalidParameterException(functionName, nodePath);
                                    }
                                }
                            }
                        });
                    }
                    else
                    {
                        SPSO12Log.Warning("Input nodepath only contain DB GUID: {0}", nodePath);
                    }
                }
                else
                {
                    SPSO12Log.Warning("{0} input nodePath is null or empty!", functionName);
                }
            }
            catch (SPSO12Exception e)
            {
                OnException(arg, e);
            }
            catch (Exception e)
            {
                OnException(arg, e);
            }

            ExitFunctionVerbose(functionName);

            return arg;
        }

        #endregion
    }
}
