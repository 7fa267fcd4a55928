/*
 * Serializes one exported file from a preloaded DataSet row into SerializationInfo values.
 * GetObjectData reads row DataSetRow of table 0 and marks two kinds of row as ignored: level-1
 * list-item rows without a setup path, and attachment folders. For the rest it writes identity and
 * timestamp values. It then takes one of two paths: a version list built from the
 * FileVersionRelation and FileDocsRelation child rows, or a single content copy through SaveFile
 * plus author, editor and properties from the meta-info blob. Web parts, personalizations, links
 * and event receivers are then added from further child relations.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.IO;
using System.Collections;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	internal class FileSerializer : ExportSerializer
	{
		public FileSerializer(ExportContext cont):base(cont)
		{			
		}

		/// <summary>
		/// Returns true only for paths ending in Attachments/&lt;number&gt;, compared
		/// case-sensitively. Example: "Lists/Tasks/Attachments/12" splits off "12", which parses,
		/// then "Attachments", which matches. "Attachments/12" fails at the IndexOf &gt; 0 test
		/// because the word starts at index 0.
		/// </summary>
		private bool IsAttachment(string dirName)
		{
			if(!string.IsNullOrEmpty(dirName) && dirName.Length >= ("Attachments".Length + 2) && (dirName.IndexOf("Attachments") > 0))
			{
				// last part of the directory name can be an itemId and not an guid as older versions of SPS has stored attachments in directories named /attachments/<itemid>.
				// to ensure that we check for this we do an extra check to validate that string after the last "/" is an Int and the second last part
				// is attachments.

				int slash = dirName.LastIndexOf("/");
				int itemId;
				if(slash > 0)
				{
					string lastToken = dirName.Substring(slash + 1);
					dirName = dirName.Substring(0, slash);
                    // NumberStyles.None rejects signs and spaces, so "-1" or " 12" do not count as
                    // item ids.
                    if(Int32.TryParse(lastToken, NumberStyles.None, CultureInfo.InvariantCulture, out itemId))
					{
						slash = dirName.LastIndexOf("/");
						// A slash at index 0 gives no parent token. Example: "/Attachments/12" is
						// cut to "/Attachments", whose last slash is at 0, so the result is false.
						if(slash > 0)
						{
							lastToken = dirName.Substring(slash +1);
							dirName = dirName.Substring(0, slash);
							return lastToken.Equals("Attachments");
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;
					}
				}
				else
				{
					return false;
				}					
			}
			return false;
		}

		/// <summary>
		/// Builds the Versions list only when version and docs child rows together number more than
		/// one. With All, history rows are copied in order, and the first docs row is inserted
		/// once, just before the first history row whose version is above the current Version. A
		/// second docs row always goes last. Example: current 512, history 256 and 768, and two
		/// docs rows give 256, docs[0], 768, docs[1].
		/// </summary>
		private void GetFileVersionsFromDataSet(DataRow fileMetaData, SerializationInfo info)
		{
			DataRow[] versions = fileMetaData.GetChildRows("FileVersionRelation");
            DataRow[] docInfo = fileMetaData.GetChildRows("FileDocsRelation");
            int count = versions.Length + docInfo.Length;
            
            if(count > 1)
            {
                ArrayList EnumeratedVersions = new ArrayList(count);
                // quirk records that docs[0] was already placed inside the history; it stops a
                // second insertion here and the append below.
                bool quirk = false;
                int CurVer = (int)fileMetaData.ItemArray[(int)OrdExportFiles.Version];
                if((int)m_context.ExportSettings.IncludeVersions == (int)DLIncludeVersions.All)
                {
                    foreach(DataRow Ver in versions)
                    {
                        if(!quirk)
                        {
                            int VerVer = (int)Ver.ItemArray[(int)OrdExportFileVersion.Version];
                            if(CurVer < VerVer)
                            {
                                EnumeratedVersions.Add(docInfo[0]);             // account for disconnect in version table. sigh
                                quirk = true;
                            }
                        }
                        EnumeratedVersions.Add(Ver);
                    }
                }
                if(((int)m_context.ExportSettings.IncludeVersions != (int)DLIncludeVersions.CurrentVersion)
                    && !quirk)
                {
                    EnumeratedVersions.Add(docInfo[0]);             // very bad, unable to include version
                }
                if(docInfo.Length > 1)
                {
                    EnumeratedVersions.Add(docInfo[1]);
                }
                // With CurrentVersion and only one docs row the list stays empty, and then no
                // Versions value is added.
                if(EnumeratedVersions.Count > 0)
                {
                    info.AddValue("Versions", EnumeratedVersions, typeof(DLRFileVersionCollection));
                }
            }
		}

		public override void GetObjectData(object obj, SerializationInfo info)
		{
			ExportObject exportObj = obj as ExportObject;
			// Only table 0 is read; DataSetRow indexes its rows.
			int dataSetRow = exportObj.DataSetRow;
			int CSTab = 0;
			int tabSize = exportObj.DataSet.Tables[CSTab].Rows.Count;
			DataRow dr = exportObj.DataSet.Tables[CSTab].Rows[dataSetRow];
			
			// A CurrentVersion value of 1 drives the list-item filter below and marks the file as
			// ghosted for SaveFile.
			int level = (int)dr.ItemArray[(int)OrdExportFiles.CurrentVersion];
			// Size stays 0 when the column is null, so SaveFile then stores an empty byte array
			// instead of reading content.
			int size = 0;
            if(!dr.IsNull((int)OrdExportFiles.Size))
            {
                size = (int)dr.ItemArray[(int)OrdExportFiles.Size];
            }

			// Filter out the attachments that sneak into the current site.
			byte metaInfoTag = (byte) dr.ItemArray[(int) OrdExportFiles.MetaInfoTag];
			// A DBNull value is not null, but its ToString also gives an empty string, so
			// setupPath stays empty either way.
			object attributes = dr.ItemArray[(int) OrdExportFiles.SetupPath];
			string setupPath = string.Empty;
			string setupUser = string.Empty;
			byte setupPathVersion = (byte)0;
			if (attributes != null)
			{
				setupPath = attributes.ToString();
			}

			// Level-1 rows without a setup path that belong to a list item are dropped before any
			// value is written.
			if(level == 1 && string.IsNullOrEmpty(setupPath) && dr.ItemArray[(int)OrdExportFiles.ListItemIntId] != DBNull.Value)
			{
				exportObj.IgnoreForExport = true;
				return;
			}

			if(IsAttachment(dr.ItemArray[(int)OrdExportFiles.DirName].ToString()))
			{
				exportObj.IgnoreForExport = true;
				return;
			}

			// Null columns leave an empty user and version 0. In SaveFile, version 0 fails the
			// 2-or-3 check and is only logged.
			if (!dr.IsNull((int) OrdExportFiles.SetupPathUser))
			{
				setupUser = dr.ItemArray[(int) OrdExportFiles.SetupPathUser].ToString();
			}

			if (!dr.IsNull((int) OrdExportFiles.SetupPathVersion))
			{
				setupPathVersion = (byte)dr.ItemArray[(int) OrdExportFiles.SetupPathVersion];
			}

			// fullUrl is also passed to SaveFile to locate the stored content.
			string fullUrl = Util.ConvertToServiceRelUrl(exportObj.Url, exportObj.ParentWebUrl);
			info.AddValue("Url", fullUrl);			
			info.AddValue("Id", exportObj.Id);
			info.AddValue("ParentWebId", exportObj.ParentWebId);
			info.AddValue("ParentWebUrl", exportObj.ParentWebUrl);			
			info.AddValue("Name", dr.ItemArray[(int) OrdExportFiles.LeafName]);			
			info.AddValue("ListItemIntId", dr.ItemArray[(int)OrdExportFiles.ListItemIntId]);

			// ListId is written only when the column is not DBNull, and is parsed from its text
			// form into a Guid.
			if(!(dr.ItemArray[(int)OrdExportFiles.ListId] is System.DBNull))
			{
				Guid listId = new Guid(dr.ItemArray[(int)OrdExportFiles.ListId].ToString());
				info.AddValue("ListId", listId);
			}
			
			info.AddValue("ParentId", dr.ItemArray[(int)OrdExportFiles.ParentId]);
			info.AddValue("TimeCreated", dr.ItemArray[(int)OrdExportFiles.TimeCreated]);
			info.AddValue("TimeLastModified", dr.ItemArray[(int)OrdExportFiles.TimeLastModified]);
			string verString = dr.ItemArray[(int)OrdExportFiles.Version].ToString();
			info.AddValue("Version", verString);
			info.AddValue("CheckinComment", dr.ItemArray[(int)OrdExportFiles.CheckinComment]);
			
			// Note that if we can save the different versions of the file in site definition mode we already
			// have the file test for it and dont have to do another call to get the version table data.
			DataRow[] versions = dr.GetChildRows("FileVersionRelation");
			DataRow[] smallestVersion = dr.GetChildRows("FileDocsRelation");
            int count = versions.Length + smallestVersion.Length;
			// SaveFile runs in three cases: the setting is CurrentVersion with exactly one docs
			// row, the setting is LastMajor, or only one version-or-docs row exists. Every other
			// case serializes the version list, and then no FileValue, Author, ModifiedBy or
			// Properties are added here. Example: All with one history row and one docs row (count
			// 2) takes the list path; All with only the docs row (count 1) saves the single file.
			if(!((m_context.ExportSettings.IncludeVersions == DLIncludeVersions.CurrentVersion) && (smallestVersion.Length == 1))
				&& !((m_context.ExportSettings.IncludeVersions == DLIncludeVersions.LastMajor) || count == 1))
			{
                GetFileVersionsFromDataSet(dr, info);
			}
            else
            {
                bool ghosted = level == 1? true : false;
                SaveFile(exportObj.Id, info, ghosted, setupPath, setupUser, setupPathVersion, exportObj.ParentWebUrl, fullUrl, size, metaInfoTag);
                HandleMetaInfo(dr.ItemArray[(int)OrdExportFiles.Properties], info, m_context);
            }

			// These four run on both paths, and each adds its value only when matching child rows
			// exist.
			GetWebPartDataFromDataSet(dr, info);	
			GetPersonalizationsDataFromDataSet(dr, info);
			GetLinksFromDataSet(dr, info);	
			GetEventReceiversFromDataSet(dr, info);	
		}

		private static void GetEventReceiversFromDataSet(DataRow fileMetaData, SerializationInfo info)
		{
			DataRow[] evtReceiversRows = fileMetaData.GetChildRows("EventReceiversRelation");			
			if (evtReceiversRows.Length > 0)
			{				
				info.AddValue("EventReceivers", evtReceiversRows, typeof(DLREventReceiverDefinitionCollection));
			}
		}

		/// <summary>
		/// The Links value holds the child DataRow objects themselves, typed as DLRLinkCollection.
		/// </summary>
		private void GetLinksFromDataSet(DataRow fileMetaData, SerializationInfo info)
		{			
			DataRow[] links = fileMetaData.GetChildRows("FileLinksRelation");
			ArrayList linkElements = null;
			if (links.Length > 0)
			{
				linkElements = new ArrayList();                
				foreach(DataRow row in links)
				{
					linkElements.Add(row);
				}

				if (linkElements.Count > 0)
				{
					info.AddValue("Links", linkElements, typeof(DLRLinkCollection));
				}
			}			
		}

		private void GetPersonalizationsDataFromDataSet(DataRow fileMetaData, SerializationInfo info)
		{			
			DataRow[] personalizations = fileMetaData.GetChildRows("PersonalizationsRelation");
			
			if (personalizations.Length > 0)
			{
				ArrayList persElements = new ArrayList();                
				foreach(DataRow row in personalizations)
				{
					persElements.Add(row);
				}

				if (persElements.Count > 0)
				{
					info.AddValue("Personalizations", persElements, typeof(DLRPersonalizationCollection));
				}
			}						
		}	

		private void GetWebPartDataFromDataSet(DataRow fileMetaData, SerializationInfo info)
		{			
			DataRow[] webParts = fileMetaData.GetChildRows("WebPartRelation");
			ArrayList webPartElements = null;
			if (webParts.Length > 0)
			{
				webPartElements = new ArrayList();
				foreach(DataRow row in webParts)
				{
					webPartElements.Add(row);
				}

				if (webPartElements.Count > 0)
				{
					info.AddValue("WebParts", webPartElements, typeof(DLRDeploymentWebPartCollection));
				}
			}		
		}		
		
		/// <summary>
		/// Does nothing for DBNull. Otherwise Author and ModifiedBy are resolved through AddUser
		/// first, then ScrubClean and ToDictionary build the Properties table, which is added only
		/// when it is non-empty.
		/// </summary>
		internal static void HandleMetaInfo(object metaInfoObject, SerializationInfo info, ExportContext context)
		{			
			MetaInfoHandler metaInfoHandler = null;

			if (!(metaInfoObject is DBNull))
			{
				metaInfoHandler = new MetaInfoHandler(metaInfoObject);
				#region Author, ModifiedBy            
				if (metaInfoHandler.Contains("vti_author"))
				{
					MetaInfoProperty miAuthor = metaInfoHandler["vti_author"];
					if (miAuthor != null)
					{
						string author = (string)miAuthor.Value;
						if (author.IndexOf("\\\\") >= 0)
						{
							author = author.Replace("\\\\","\\");
						}
						AddUser(author, "Author", info, context);
					}
				}

				if (metaInfoHandler.Contains("vti_modifiedby"))
				{
					MetaInfoProperty miModifiedBy = metaInfoHandler["vti_modifiedby"];
					if (miModifiedBy != null)
					{
						string modifiedBy = (string)miModifiedBy.Value;
						if (modifiedBy.IndexOf("\\\\") >= 0)
						{
							modifiedBy = modifiedBy.Replace("\\\\","\\");
						}
						AddUser(modifiedBy, "ModifiedBy", info, context);
					}
				}
				#endregion

				metaInfoHandler.ScrubClean();
				Hashtable properties = metaInfoHandler.ToDictionary();
				if ( (properties != null) && (properties.Count > 0) )
				{
					info.AddValue("Properties", properties, typeof(Hashtable));
				}
			}
		}

		/// <summary>
		/// An unghosted file may have a SetupPath with the Author Alias appended to it with
		/// a "|".  This proc will split that path into SetupPath and separate out the author alias.
		/// This is for compatability with 2003 format which would append the part of the path
		/// after the "sitelevel/mysite/" when it was already ghosted or the alias when it was not.
		/// We save off the alias to write into the Exported XML as
		/// SetupPathUser for later deployment into SPS3 site.
		/// </summary>
		/// <param name="setupPath">Path to be truncated (will have | and everything after it removed)</param>
		/// <param name="author">User that checked in file</param>
		private void SplitPathAuthor(ref string setupPath, out string author)
		{
			// Example: "sub/page.aspx|alias" gives setupPath "sub/page.aspx" and author "alias".
			// Without a pipe the path is unchanged and author is empty, and text after a second
			// pipe is dropped. Split always returns at least one element.
			string[] authorComponents = setupPath.Split('|');
			if (authorComponents.Length > 0)
			{
				setupPath = authorComponents[0];
			}
			if (authorComponents.Length > 1)
			{
				author = authorComponents[1];
			}
			else
			{
				author = String.Empty;
			}
		}

		/// <summary>
		/// Writes attributeName only when a user id is found. A name that parses as an integer is
		/// stored as that number directly, and any other name is resolved through the context's
		/// data cache. An unknown, null or empty name adds nothing.
		/// </summary>
		internal static void AddUser(string username, string attributeName, SerializationInfo info, ExportContext context)
		{
			if (!string.IsNullOrEmpty(username))
			{
				// some rare metainfo properties have users with numeric ids.
				int id;
				if (!Int32.TryParse(username, out id))
				{
					DLRUser user = context.DataCache.GetUser(username);

					if (user != null)
					{
						info.AddValue(attributeName, user.ID);
					}
				}
				else
				{
					info.AddValue(attributeName, id);
				}
			}
		}

		/// <summary>
		/// Records ghost and setup-path values, then loads content according to size and passes it
		/// to the data file manager, storing the returned string as FileValue. The last parameter
		/// receives the row's MetaInfoTag and is handed on to the SQL content readers.
		/// </summary>
		private void SaveFile(Guid objId, SerializationInfo info,
																	bool isGhosted, string setupPath, string setupPathUser, byte setupPathVersion,
                                                                    string webUrl, string webRelativeFileUrl, int size, byte level)
		{
			byte[] fileContent = null;
			Stream fileContentStream = null;
			if (isGhosted)
			{
				info.AddValue("IsGhosted", true);
			}
                        
            string dirName;            
            string leafName;

			string authorAlias;

            if (!string.IsNullOrEmpty(setupPath)) 
            {
				SplitPathAuthor(ref setupPath, out authorAlias);
                info.AddValue("SetupPath", setupPath);
				// Only setup path versions 2 and 3 are written. Any other value is only logged,
				// and version 2 logs a second warning as well.
				if (setupPathVersion != 2 && setupPathVersion != 3)
				{
					DLLog.Warning("Unsupported SetupPath Version: {0}, {1}", setupPathVersion, setupPath);
				}
				else
				{
					info.AddValue("SetupPathVersion", setupPathVersion);
				}
				if (setupPathVersion == 2)
				{
					DLLog.Warning("Ghosted File Not Upgraded: {0}, {1}", setupPathVersion, setupPath);
				}
				// A SetupPathUser taken from the row wins; the alias split off the path is used
				// only when it is empty.
				if (String.IsNullOrEmpty(setupPathUser))
				{
					setupPathUser = authorAlias;
				}
				AddUser(setupPathUser, "SetupPathUser", info, m_context);
            }
            // A negative size loads no content, so no FileValue is written; a size of zero stores
            // an empty array.
            if (size <= 0)
            {
                if(size == 0)
                {
				    fileContent = new byte[0];
                }
            }
            else
            {
                // 2 * 1048576 is 2,097,152 bytes, so a file of exactly that size already takes the
                // stream path.
                if(size >= 2 * 1048576)             // 2 MB or larger is read as a stream
                {
                    string webRelUrl = webUrl + "/" + webRelativeFileUrl;
                    // Leading slashes are stripped. Example: web URL "/" and file URL "/doc.aspx"
                    // give "///doc.aspx", then "doc.aspx".
                    while (webRelUrl.StartsWith("/"))
                    {
                        webRelUrl = webRelUrl.Remove(0,1);
                    }

                    if (!m_context.TemplateManager.IsFileBlocked(webRelUrl))
                    {
                        Util.GetDirAndLeafName(webRelUrl, out dirName, out leafName);
                        fileContentStream = m_context.SqlSession.GetFileContAsStream(m_context.Site.ID, dirName, leafName, level);

                        // For ghosted files with no stored stream, the template file named by the
                        // trimmed setup path is read into a byte array instead, which the code
                        // below accepts in place of a stream.
                        if (isGhosted && (null == fileContentStream))
                        {
                            fileContent = m_context.TemplateManager.ReadGhostFileAsByteArray(setupPath);
                        }
                    }
                    else
                    {
                        // A blocked file records only a FailureMessage; no content is read and no
                        // FileValue follows.
                        info.AddValue("FailureMessage", "The file you are attempting to save or retrieve has been blocked from this Web site by the server administrators.");
                    }
                }
                else
                {
                    // deal with smaller file ... as byte stream
                    string webRelUrl = webUrl + "/" + webRelativeFileUrl;
                    while(webRelUrl.StartsWith("/"))
                    {
                        webRelUrl = webRelUrl.Remove(0,1);
                    }

                    // Same blocking check and ghost fallback as the stream branch, but the content
                    // is read fully into memory.
                    if (!m_context.TemplateManager.IsFileBlocked(webRelUrl))
                    {
                        Util.GetDirAndLeafName(webRelUrl, out dirName, out leafName);
                        fileContent = m_context.SqlSession.GetFileContAsByteArray(m_context.Site.ID, dirName, leafName, level);

                        if (isGhosted && (null == fileContent))
                        {
                            fileContent = m_context.TemplateManager.ReadGhostFileAsByteArray(setupPath);
                        }
                    }
                    else
                    {
                        info.AddValue("FailureMessage", "The file you are attempting to save or retrieve has been blocked from this Web site by the server administrators.");
                    }
                }
            }

			string value = null;
            try
            {
			    // As set above, the stream and the byte array are never both non-null; the stream
			    // is checked first.
			    if (fileContent != null || fileContentStream != null)
			    {
                    if (fileContentStream != null)
                    {
                        value = m_context.DataFileManager.AddFile(fileContentStream);
                    }
                    else
                    {
				        value = m_context.DataFileManager.AddFile(fileContent);
                    }

				    if (!string.IsNullOrEmpty(value))
				    {
					    info.AddValue("FileValue", value);				
				    }
                }
			}
            finally
            {
                // The stream is closed here even when AddFile throws.
                if (fileContentStream != null)
                {
                    fileContentStream.Close();
                }
            }
		}
	}
}
