/*
 * Searches the SharePoint content of a recovery point for items whose names contain a search term,
 * and adds the matches to a list the caller supplies. The search goes down through three
 * overloads. The first goes from a server node over every web service's web applications. The
 * second goes from each web application over its content databases and their top-level folders.
 * The third goes from each folder down through its subfolders, one level per call. Before each web
 * application, top-level folder and subfolder is visited, the cancel delegate is polled with the
 * current results, and a true answer ends that loop.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using Alvovio.GIR.MessageObjectProcessor;
using Alvovio.GIR.GIRObjects;
using Alvovio.GIR.UIControl;
using Alvovio.ELNETEC.SharePoint;
using Alvovio.GIR.SharePointControl;

namespace Alvovio.GIR.SharePointControl
{
    internal sealed class SharePointSearchEngine
    {
        /// <summary>
        /// Walks up the Parent chain recursively until it reaches a SharePointServerNode, then
        /// returns that node's recovery point.
        /// </summary>
        static RecoveryPoint GetRecoveryPoint(TreeNode node)
        {
            if (!(node is SharePointServerNode))
            {
                return GetRecoveryPoint(node.Parent);
            }
            SharePointServerNode spsNode = node as SharePointServerNode;
            return spsNode.NodeRecoveryPoint;
        }

        internal static void SearchFiles(CheckForCancelDelegate cancelCheck, SharePointServerNode node, string searchTerm, ref List<SharePointFileEntry> searchResult)
        {
            RecoveryPoint recoveryPoint = node.NodeRecoveryPoint;
            try
            {
                SPSInfo spsInfo = recoveryPoint.GetSpsInfo();
                if (spsInfo == null) 
                {
                    return;
                }
                // If the server info reports neither 2007 nor 2010, the enum's default value is
                // passed on to every WebApplicationNode.
                SharePointVersion spVersion = default(SharePointVersion);
                if (spsInfo.IsSPS2007)
                {
                    spVersion = SharePointVersion.SharePoint2007;
                }
                else if (spsInfo.IsSPS2010)
                {
                    spVersion = SharePointVersion.SharePoint2010;
                }
                foreach (SPSWebService spsWebService in spsInfo.WebSvcList)
                {
                    foreach (SPSWebApplication spsWebApp in spsWebService.WebAppList)
                    {
                        if (cancelCheck(searchResult))
                        {
                            return;
                        }
                        WebApplicationNode webAppNode = new WebApplicationNode(node, spsWebApp, spVersion);

                        SearchFiles(recoveryPoint, cancelCheck, webAppNode, searchTerm, ref searchResult);
                    }
                }

            }
            catch (OutOfDrivesException)
            {
                ErrorDlg.ShowErrorDlg(ErrorList.Out_Of_Space_On_Recovery_Drive);
            } 
            catch(Exception exp)
            {
                ErrBox.Show(exp.ToString());
                DebugController.OutputDebugInfo(exp.ToString());
            }           
        }

        internal static void SearchFiles(RecoveryPoint recoveryPoint, CheckForCancelDelegate cancelCheck, WebApplicationNode node, string searchTerm, ref List<SharePointFileEntry> searchResult)
        {
            SPSWebApplication webApp = node.WebApplication;
            try
            {
                foreach (SPSContentDBInfo contentDBInfo in webApp.ContentDBList)
                {
                    // Both files in BackupInformationFolder are deleted before each content
                    // database is opened, so a manager never finds the copies left there by the
                    // previous database. A successful delete is only logged.
                    if (Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "AllDocs.mem")))
                        DebugController.OutputDebugInfo("File AllDocs.mem deleted");
                    if (Win32Manager.DeleteFile(Path.Combine(recoveryPoint.BackupInformationFolder, "DirCache.mem")))
                        DebugController.OutputDebugInfo("File DirCache.mem deleted");

                    // Trailing spaces are trimmed from the MDF file name before MapPath resolves
                    // it against the recovery point.
                    SharePointManager sharepointManager = new SharePointManager(
                        contentDBInfo.Name,
                        recoveryPoint.MapPath(contentDBInfo.MDFInfo.FileName.TrimEnd(' ')),
                        recoveryPoint.BackupInformationFolder,
                        contentDBInfo.MetaDataFileName,
                        node.SPVersion);
                    
                    // One manager is built per content database and handed to every top-level
                    // folder node created from it.
                    IEnumerable<SharePointFolder> folderList = sharepointManager.GetFolders(new object());

                    foreach (SharePointFolder folder in folderList)
                    {
                        if (cancelCheck(searchResult))
                        {
                            return;
                        }
                        SharePointFolderNode folderNode = new SharePointFolderNode(node, folder, sharepointManager);
                        SearchFiles(cancelCheck, folderNode, searchTerm, ref searchResult);
                    }
                } 
            }
            catch (PathMappingException pathMapExp)
            {
                foreach (DictionaryEntry item in pathMapExp.Data)
                {
                    if (item.Key.Equals("volume"))
                    {
                        ErrBox.Show(pathMapExp.ToString());
                        DebugController.OutputDebugInfo(pathMapExp.ToString() + " - " + item.Value);
                        break;
                    }
                }
            }
            catch (Exception exp)
            {
                ErrBox.Show(exp.ToString());
                DebugController.OutputDebugInfo(exp.ToString());
            }
        }

        internal static void SearchFiles(CheckForCancelDelegate cancelCheck, SharePointFolderNode node, string searchTerm, ref List<SharePointFileEntry> searchResult)
        {
            // Listing uses the SharePointManager held by the folder node, which at the top level
            // is the one built for its content database.
            foreach (ManagedSharePointObject spObject in node.SharePointManager.GetSharePointObjects(node.CurrentFolderPath))
            {
                // With a null cancelCheck, folders skip this branch and are name-tested like files
                // instead of being descended into.
                if (spObject.IsFolder && cancelCheck!=null)
                {                    
                    if (cancelCheck(searchResult))
                    {
                        return;
                    }
                    SharePointFolderNode folderNode = new SharePointFolderNode(node, new SharePointFolder(spObject.SharePointObject));

                    SearchFiles(cancelCheck, folderNode, searchTerm, ref searchResult);
                }
                else if(spObject.Name.ToLower().Contains(searchTerm))
                {
                    // Each hit is stored with the display path of the folder that holds it.
                    searchResult.Add(new SharePointFileEntry(new SharePointFile(spObject.SharePointObject), node.DisplayPath));
                }
            }
        }
    }
}
