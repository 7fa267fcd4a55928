/*
 * Keeps the agent's backup history in memory and mirrors it to one XML file in the agent home
 * directory. A caller loads the file with DeserializeXML, then adds, queries or removes records,
 * and calls SerializeXML to persist the list. The removal methods change only memory, except that
 * they delete the file once the list is empty. Methods that return a call result catch their
 * exceptions and report them there instead of throwing. All instances share one file path, so two
 * instances that save in turn overwrite each other's records.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;

namespace ObmeLix.Agent.SPSO12
{
    [Serializable]
    internal class BackupHistoryXml : IBackupHistoryXml
    {
        #region private member
        /// <summary>
        /// In-memory records in insertion order; saving writes them in this order and loading
        /// appends them in file order.
        /// </summary>
        private List<IBackupHistoryData> m_backuphistorydatalist;
        #endregion

        /// <summary>
        /// Computed once per process by the static constructor, so every instance reads and writes
        /// the same file.
        /// </summary>
        internal static readonly string m_sBackuphistoryfileName;

        static BackupHistoryXml()
        {
            m_sBackuphistoryfileName = Path.Combine(SPSO12Log.getAgentHomePath(), @"BackupDumpOnDiskInUse.xml");
        }

        internal BackupHistoryXml()
        {
            m_backuphistorydatalist = new List<IBackupHistoryData>();
        }
        #region private methods
        /// <summary>
        /// Returns null when the attribute is absent, so a record without that attribute loads with
        /// the field set to null instead of failing.
        /// </summary>
        private string GetAttributeValue(XmlNode node, string attrName)
        {
            XmlAttribute xmlAttr = node.Attributes[attrName];
            if(xmlAttr == null)
                return null;

            return xmlAttr.Value;
        }
        #endregion

        #region IBackupHistoryXml methods

        /// <summary>
        /// Only checks that the file is present; an empty or malformed file is reported later by
        /// DeserializeXML through its call result.
        /// </summary>
        public void IsHistoryFileExist(ref bool bExistFile)
        {
            bExistFile = File.Exists(m_sBackuphistoryfileName);
        }

        public void AddBackupHistoryData(IBackupHistoryData historydata)
        {
            m_backuphistorydatalist.Add(historydata);
        }

        /// <summary>
        /// Loading appends to the current list without clearing it, so calling it twice on one
        /// instance yields each record twice. A missing or unreadable file, or a Backup element
        /// that lacks one of its six child elements, is logged and added to the result. Records
        /// parsed before the failure stay in the list.
        /// </summary>
        public ISPSO12CallResultInformation DeserializeXML()
        {
            SPSO12Log.Verbose("BackupHistoryXml.DeserializeXML() Entered");

            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(m_sBackuphistoryfileName);

                // Builds "//BackupHistory//Backup", which matches Backup elements at any depth
                // under any BackupHistory element, not only direct children of the root.
                string strPath = "//" + SPSO12BackupHistoryDefinition.BackupHistory + "//" + SPSO12BackupHistoryDefinition.Backup;
                XmlNodeList nodelist = document.DocumentElement.SelectNodes(strPath);
                foreach (XmlNode childnode in nodelist)
                {
                    BackupHistoryData data = new BackupHistoryData();
                    data.m_BackupMethod = GetAttributeValue(childnode, SPSO12BackupHistoryDefinition.BackupMothed);
                    data.m_BackupID = GetAttributeValue(childnode, SPSO12BackupHistoryDefinition.BackupID);
                    data.m_BackupParentID = GetAttributeValue(childnode, SPSO12BackupHistoryDefinition.BackupParentID);
                    data.m_BackupTime = GetAttributeValue(childnode, SPSO12BackupHistoryDefinition.BackupTime);
                    data.m_SessionRoot = GetAttributeValue(childnode, SPSO12BackupHistoryDefinition.SessionRoot);
                    XmlNode item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.PellaRar);
                    data.m_PellaRar = item.InnerText;
                    item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.DumpOption);
                    // DumpOption is stored as decimal text, so "3" reads back as 3. Non-numeric
                    // text throws FormatException, which stops the load at this record.
                    data.m_DumpOption = Convert.ToInt32(item.InnerText);
                    item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.OtherServerName);
                    data.m_OtherServerName = item.InnerText;
                    item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.ShareName);
                    data.m_ShareName = item.InnerText;
                    item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.PhysicalPath);
                    data.m_PhysicalPath = item.InnerText;
                    item = childnode.SelectSingleNode(SPSO12BackupHistoryDefinition.BackupFolderName);
                    data.m_BackupFolderName = item.InnerText;
                    this.AddBackupHistoryData(data);
                }
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.DeserializeXML() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.DeserializeXML() Exited");
            return callResult;
        }

        /// <summary>
        /// Rewrites the whole file from the in-memory list, replacing whatever was there. An empty
        /// list still produces a file holding only an empty BackupHistory element.
        /// </summary>
        public ISPSO12CallResultInformation SerializeXML()
        {
            SPSO12Log.Verbose("BackupHistoryXml.SerializeXML() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = false;

                using (XmlWriter writer = XmlWriter.Create(m_sBackuphistoryfileName , settings))
                {
                    writer.WriteStartElement(SPSO12BackupHistoryDefinition.BackupHistory);

                    // The loop casts each item to BackupHistoryData to reach its internal fields.
                    // Any other implementation of IBackupHistoryData in the list raises
                    // InvalidCastException, which is caught and reported in the call result.
                    foreach (BackupHistoryData data in m_backuphistorydatalist)
                    {
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.Backup);
                        // The method, id, parent id, time and session root are written as
                        // attributes, under the same names DeserializeXML reads with
                        // GetAttributeValue.
                        writer.WriteAttributeString(SPSO12BackupHistoryDefinition.BackupMothed, data.m_BackupMethod);
                        writer.WriteAttributeString(SPSO12BackupHistoryDefinition.BackupID, data.m_BackupID);
                        writer.WriteAttributeString(SPSO12BackupHistoryDefinition.BackupParentID, data.m_BackupParentID);
                        writer.WriteAttributeString(SPSO12BackupHistoryDefinition.BackupTime, data.m_BackupTime);
                        writer.WriteAttributeString(SPSO12BackupHistoryDefinition.SessionRoot, data.m_SessionRoot);
                        // Location values are wrapped in CDATA, so ampersands or angle brackets in
                        // paths and server names need no escaping. DumpOption alone is written as
                        // plain element text.
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.PellaRar);
                        writer.WriteCData(data.m_PellaRar);
                        writer.WriteEndElement();
                        writer.WriteElementString(SPSO12BackupHistoryDefinition.DumpOption, data.m_DumpOption.ToString());
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.OtherServerName);
                        writer.WriteCData(data.m_OtherServerName);
                        writer.WriteEndElement();
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.ShareName);
                        writer.WriteCData(data.m_ShareName);
                        writer.WriteEndElement();
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.PhysicalPath);
                        writer.WriteCData(data.m_PhysicalPath);
                        writer.WriteEndElement();
                        writer.WriteStartElement(SPSO12BackupHistoryDefinition.BackupFolderName);
                        writer.WriteCData(data.m_BackupFolderName);
                        writer.WriteEndElement();
                        // Closes the Backup element opened at the top of the loop; each inner
                        // element was closed right after its content.
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    writer.Flush();
                }
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.SerializeXML() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.SerializeXML() Exited");

            return callResult;
        }

        /// <summary>
        /// Collects every record whose method matches the argument (ordinal, case-sensitive) into a
        /// new list that shares the record objects with this instance. dataList is assigned only
        /// after the loop, so if a record has a null method, the exception leaves the caller's
        /// reference unchanged.
        /// </summary>
        public ISPSO12CallResultInformation QueryByBackupMethod(string backupMethod, ref IBackupHistoryDataList dataList)
        {
            SPSO12Log.Verbose("BackupHistoryXml.QueryByBackupMethod() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();

            try
            {
                BackupHistoryDataList resultDataList = new BackupHistoryDataList();
                foreach (IBackupHistoryData singleData in m_backuphistorydatalist)
                {
                    if (singleData.BackupMethod.Equals(backupMethod, StringComparison.Ordinal))
                    {
                        resultDataList.Add(singleData);
                    }
                }
                dataList = resultDataList; 
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.QueryByBackupMethod() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.QueryByBackupMethod() Exited");
            return callResult;
        }

        /// <summary>
        /// Removes matching records from memory only; the file keeps them until SerializeXML runs,
        /// except that an emptied list deletes the file at once.
        /// </summary>
        public ISPSO12CallResultInformation RemoveItemByBackupMethod(string backupMethod)
        {
            SPSO12Log.Verbose("BackupHistoryXml.RemoveItemByBackupMethod() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            try
            {
                m_backuphistorydatalist.RemoveAll(delegate(IBackupHistoryData data)
                {
                    return data.BackupMethod.Equals(backupMethod, StringComparison.Ordinal);
                });

                if (m_backuphistorydatalist.Count == 0)
                {
                    // The call result from DeleteHistoryFile is not merged into this method's
                    // result, so a failed delete is logged there but not reported to this caller.
                    DeleteHistoryFile();
                }
            }
            catch(Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.RemoveItemByBackupMethod() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.RemoveItemByBackupMethod() Exited");
            return callResult;
        }

        /// <summary>
        /// Same scan as QueryByBackupMethod, but the id comparison ignores case, so "abc" matches
        /// "ABC".
        /// </summary>
        public ISPSO12CallResultInformation QueryByBackupId(string backupId, ref IBackupHistoryDataList dataList)
        {
            SPSO12Log.Verbose("BackupHistoryXml.QueryByBackupId() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            BackupHistoryDataList queriedDataList = new BackupHistoryDataList();
            try
            {
                foreach (IBackupHistoryData singleData in m_backuphistorydatalist)
                {
                    if (singleData.BackupID.Equals(backupId, StringComparison.OrdinalIgnoreCase))
                    {
                        queriedDataList.Add(singleData);
                    }
                }
                dataList = queriedDataList;
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.QueryByBackupId() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.QueryByBackupId() Exited");
            return callResult;
        }

        /// <summary>
        /// Removes records whose id matches, ignoring case. As with RemoveItemByBackupMethod, only
        /// memory changes unless the list becomes empty and the file is deleted.
        /// </summary>
        public ISPSO12CallResultInformation RemoveItemByBackupId(string backupId)
        {
            SPSO12Log.Verbose("BackupHistoryXml.RemoveItemByBackupId() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            try
            {
                m_backuphistorydatalist.RemoveAll(delegate(IBackupHistoryData data)
                {
                    return data.BackupID.Equals(backupId, StringComparison.OrdinalIgnoreCase);
                });

                if (m_backuphistorydatalist.Count == 0)
                {
                    DeleteHistoryFile();
                }
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.RemoveItemByBackupId() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.RemoveItemByBackupId() Exited");
            return callResult;
        }

        public ISPSO12CallResultInformation DeleteHistoryFile()
        {
            SPSO12Log.Verbose("BackupHistoryXml.DeleteFile() Entered");
            SPSO12CallResultInformation callResult = new SPSO12CallResultInformation();
            try
            {
                // File.Delete does not throw when the file is already absent, so deleting twice is
                // harmless. A locked file or a missing permission ends up in the call result.
                File.Delete(m_sBackuphistoryfileName);
            }
            catch (Exception exp)
            {
                BackupHistoryXmlToolsMgr.OnException(callResult, exp, "BackupHistoryXml.DeleteFile() {0}", exp.ToString());
            }

            SPSO12Log.Verbose("BackupHistoryXml.DeleteFile() Exited");
            return callResult;
        }

        /// <summary>
        /// Counts the records in memory, which can differ from the file until SerializeXML is
        /// called.
        /// </summary>
        public int GetItemCount()
        {
            return m_backuphistorydatalist.Count;
        }
        #endregion
    }
}
