/*
 * Writes and maintains a directory of XML catalog files, one per object id, each holding the
 * database id, the site, the object's own id, name, parent id and type, and a typed element with a
 * property element followed by entries for its direct children. A full pass starts at Serialize,
 * which walks the object tree depth-first with an explicit stack, polls the abort event before
 * each object and caches site URLs for that pass. Change handlers then keep the files consistent:
 * SerrializeOneXMLFile writes a new object's file and links it into its parent's file, while
 * DeleteXMLFile, UpdateOneXMLFile, RenameOneXMLFile and MoveIntoXMLFile edit existing files in
 * place. UpdateFileVersionXMLFile rebuilds the version entries of a file's catalog file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using ObmeLix.Agent.SPSO12.DocLevel.Catalog;

namespace ObmeLix.Agent.SPSO12.DocLevel.ConsistentCatalog
{
    /// <summary>
    /// Xml serialize provider.
    /// </summary>
    public class XmlSerializerProvider : ISerializerProvider
    {
        /// <summary>
        /// Output folder for every catalog file. The constructor makes sure it ends with a
        /// backslash, so every path in this class is built by plain concatenation of this folder,
        /// an id and the catalog extension, with no separator added.
        /// </summary>
        private string m_strSaveDirectory;
        /// <summary>
        /// dbId of the ObmeLix.Agent.SPSO12.DocLevel.Catalog repository.
        /// </summary>
        private string m_dbId;

        /// <summary>
        /// Cache from site id to full site URL, filled by SerializeOneCtlObject. A site whose URL
        /// was found once is not looked up again in the same pass. Serialize clears it after each
        /// walk, so entries do not carry over from one pass to the next.
        /// </summary>
        private Dictionary<Guid, string> m_siteURLMap;
        /// <summary>
        /// Set to true only when SerializeInternal finds the abort event signalled. Nothing in this
        /// class sets it back to false, so once a pass on this instance has been aborted,
        /// IsAbortSerializer keeps returning true.
        /// </summary>
        private bool m_bAbortSerializer;
        /// <summary>
        /// Event owned by the caller. This class only polls it with a zero timeout and never sets
        /// or resets it.
        /// </summary>
        private ManualResetEvent m_abortSerializerEvent;
        /// <summary>
        /// Stores the save directory, the database id string and the abort event. A directory given
        /// as "out" is stored as "out\", while "out\" is kept unchanged. A null directory throws at
        /// the EndsWith call. The id is kept as a string and written into every file. When a site
        /// URL has to be resolved by relative URL, it is also parsed with new Guid, so by then it
        /// must be in a Guid format.
        /// </summary>
        public XmlSerializerProvider(string strSaveDirectory, string strDBId, ManualResetEvent abortSerializerEvent)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.XmlSerializerProvider() Entered");

            m_strSaveDirectory = strSaveDirectory;

            if (m_strSaveDirectory.EndsWith("\\") == false)
            {
                m_strSaveDirectory += "\\";
            }
            m_dbId = strDBId;

            m_siteURLMap   = new Dictionary<Guid, string>();
            m_bAbortSerializer = false;
            m_abortSerializerEvent = abortSerializerEvent;

            SPSO12Log.Verbose("XmlSerializerProvider.XmlSerializerProvider() Exited");
        }

        /// <summary>
        /// Serialize CtlObject and it children recursively to external devices.
        /// </summary>
        /// <param name="ctlObject">the CtlObject to be serialize.</param>
        /// <param name="arg">This argument will be passed to CtlObject.Serialize as a parameter</param>
        public void Serialize(CtlObject ctlObject, object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.Serialize() Entered");

            // The root gets this provider as its SerializerProvider here, and SerializeInternal
            // does the same for every child it pushes, so every object reached in the walk points
            // back at this instance while it is written. The site URL cache is cleared once the
            // walk returns, including after an abort. An exception thrown during the walk skips
            // the clear.
            ctlObject.SerializerProvider = this;

            SerializeInternal(ctlObject, arg);
            m_siteURLMap.Clear();

            SPSO12Log.Verbose("XmlSerializerProvider.Serialize() Exited");
        }

        /// <summary>
        /// Walks the tree depth-first without recursion. Each popped object is written by
        /// SerializeOneCtlObject, and its children are pushed only when that call returns true, so
        /// a site whose URL cannot be resolved cuts off its whole subtree. The stack is last-in
        /// first-out, so the children of one object are written in reverse list order. Called
        /// directly, unlike through Serialize, it neither sets the root's SerializerProvider nor
        /// clears the site URL cache.
        /// </summary>
        public void SerializeInternal(CtlObject ctlObject, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeInternal() Entered");

            Stack serializeStack = new Stack();
            serializeStack.Push(new SerializeIterator(ctlObject));

            while (serializeStack.Count > 0)
            {
                SerializeIterator serializeIter = serializeStack.Pop() as SerializeIterator;
                CtlObject tmpCtlObject = serializeIter.ctlObject;

                // WaitAll with a zero timeout only polls the event and never blocks. When the
                // event is signalled, the loop stops, the objects still on the stack stay
                // unwritten, and the flag records the abort for IsAbortSerializer. Files already
                // written remain on disk.
                ManualResetEvent[] eventArray = new ManualResetEvent[1] { m_abortSerializerEvent};
                if (ManualResetEvent.WaitAll(eventArray, 0, false))
                {
                    SPSO12Log.Verbose("Generating initialized catalog is aborted by agent");
                    m_bAbortSerializer = true;
                    break;
                }

                // Serialize current object
                if (SerializeOneCtlObject(tmpCtlObject, arg))
                {
                    List<CtlObject> children = tmpCtlObject.Children;
                    if(ctlObject.GetType().Equals(typeof(CtlFileVersion)) == false)
                    {
                        foreach (CtlObject child in children)
                        {
                            // Each child gets the provider before it is pushed, so it is already
                            // set by the time the child is popped and written.
                            child.SerializerProvider = this;
                            serializeStack.Push(new SerializeIterator(child));
                        }
                    }
                }
                else
                {
                    // A false result means the object's partial file has already been deleted, so
                    // no child of that object is queued.
                    continue;
                }
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeInternal() Exited");
        }

        /// <returns>true->succeed</returns>
        private bool SerializeOneCtlObject(CtlObject ctlObject, Object arg)
        {
            // Writes one object's catalog file. Returns false only when the parent site's URL
            // cannot be resolved, after deleting the partly written file. Structural problems
            // throw instead, such as a non-database object without a parent site or an
            // unrecognised type. CtlFileVersion objects return true without creating a file,
            // because their ids and sizes are written as entries inside the owning file's XML by
            // SerializeOneCtlFile.
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlObject() Entered");

            Guid id = ctlObject.Id;
            string idStr = id.ToString();

            // full file name = full directory + id value
            string strFileName = m_strSaveDirectory + ctlObject.Id;
            string strOriFileName = strFileName;
            int iTry = 0;
            // This check comes before any disk access, so a file version never causes a name probe
            // or a write in the directory.
            if(ctlObject.GetType().Equals(typeof(CtlFileVersion)))
            {
                return true;
            }

            // Picks a free file name. For id G, the first pass tests folder+G+extension. If a
            // regular file exists there, the base becomes folder+G_1 and the next pass tests
            // folder+G_1+extension, then folder+G_2+extension, and so on with no upper bound. The
            // loop also stops when the candidate exists as a directory. The extension is appended
            // inside the loop, which is why each retry rebuilds the name from strOriFileName
            // instead of extending the previous candidate.
            while (true)
            {
                iTry++;
                strFileName += CatalogXmlDefinition.CatalogfileExtension;
                if (File.Exists(strFileName) == false && Directory.Exists(strFileName) == false)
                {
                    break;
                }
                else
                {
                    // File.GetAttributes reports directories as well as files, so this test
                    // separates a directory at that path from an existing catalog file.
                    FileAttributes attr = File.GetAttributes(strFileName);
                    if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        break;
                    }
                    else
                    {
                        // The file has been created.
                        SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlObject() - xml file {0} has existed!!! Try another name", strFileName);
                        strFileName = "";
                        strFileName = strOriFileName + "_" + iTry.ToString();
                        SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlObject() - Try {0}", strFileName);
                        continue;
                    }
                }
            }
            // From here on strOriFileName holds the chosen path with its extension. It is used
            // both to create the writer and to delete the file if the site lookup fails.
            strOriFileName = strFileName;
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlObject() - Final name {0}", strOriFileName);


            // Every catalog file in this class is written with these settings: UTF-16 encoding, no
            // indentation, and CheckCharacters turned off so the writer does not reject characters
            // that XML does not allow. Files edited later through XmlDocument are files written
            // with these settings.
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.CheckCharacters = false;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = Encoding.Unicode;

            // Layout shared with the change handlers: the Content root holds DBID, the optional
            // SiteID and site URL, ObjectId, ObjectName, Size, ParentId and Type, then one element
            // named after the type. That element starts with Property, followed by one entry per
            // child whose first child is the child's ObjectId. DeleteXMLFile, MoveIntoXMLFile and
            // UpdateFlagsinAllChild depend on this order when they walk the siblings after
            // Property.
            using (XmlWriter xmlWriter = XmlWriter.Create(strOriFileName, xmlSettings))
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogContent);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);

                // site id. if ctlObject itself is a ctlsite then ctlObject.ParentSite is null.
                // but we also need to add siteid node for it when rename a site.
                CtlSite parentSite = ctlObject.ParentSite;
                if (null != parentSite)
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteID, parentSite.Id.ToString());
                    string siteFullUrl = null;

                    // Get siteFullUrl from cache firstly
                    bool bNeedGetUrlFromSP = true;
                    // The cache is checked first, and only a miss leads to a lookup through
                    // SPSUtil.
                    if (m_siteURLMap.ContainsKey(parentSite.Id))
                    {
                        if (m_siteURLMap.TryGetValue(parentSite.Id, out siteFullUrl))
                        {
                            bNeedGetUrlFromSP = false;
                        }
                    }

                    // Get siteFullUrl from sharepoint
                    if (bNeedGetUrlFromSP)
                    {
                        // The lookup by site id is tried first. When it returns null, the site's
                        // server-relative URL is tried together with m_dbId parsed as a Guid. That
                        // parse throws if m_dbId is not in Guid form.
                        siteFullUrl = SPSUtil.GetSiteFullUrl(parentSite.Id);
                        if (null == siteFullUrl )
                        {
                            siteFullUrl = SPSUtil.GetSiteFullUrl(parentSite.ServerRelativeUrl, new Guid(m_dbId));
                        }

                        if (null != siteFullUrl)
                        {
                            // update m_siteURLMap
                            if (m_siteURLMap.ContainsKey(parentSite.Id))
                            {
                                // Removing before adding keeps one entry per site id, because
                                // Dictionary.Add throws when the key already exists.
                                m_siteURLMap.Remove(parentSite.Id);
                            }
                            m_siteURLMap.Add(parentSite.Id, siteFullUrl);
                        }
                        else
                        {
                            // site collection is invalid, most likely be deleted.
                            // return false. backup notify mechanism will handle it, or not backup this site collection this time.
                            SPSO12Log.Warning("Site collection {0} is invalid", parentSite.Id);
                            // The writer is closed before the delete so the file handle is
                            // released and the delete can succeed. The using block then disposes a
                            // writer that is already closed. Returning false makes
                            // SerializeInternal skip this object's children.
                            xmlWriter.Close();
                            if (File.Exists(strOriFileName))
                            {
                                File.Delete(strOriFileName);
                            }
                            return false;
                        }
                    }
                    // Reached with a URL from either the cache or a successful lookup, because the
                    // null case has already returned.
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, siteFullUrl);
                }
                else if(ctlObject.CtlType != CatalogItemType.ctlDatabase)
                {
                    // Only a database object may lack a parent site. For any other type this
                    // exception ends the whole pass, since SerializeInternal does not catch it.
                    SPSO12Log.Warning("ParentSite is invalid and catalogType is {0}", ctlObject.CtlType.ToString());
                    throw new Exception();
                }

                // object id.
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, idStr);
                
                // object name.
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectName, ctlObject.Name.ToString());

                // object size.
                xmlWriter.WriteElementString("Size", ctlObject.Size.ToString());
                // Others parameter
                if (null != ctlObject.Parent)
                {
                    // Objects with a Parent record its id. Objects without one get the all-zero
                    // Guid below, which is the exact value DeleteXMLFile looks for before it
                    // leaves all parent files alone.
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, ctlObject.Parent.Id.ToString());
                }
                else
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, "00000000-0000-0000-0000-000000000000");
                }

                
                // Type dispatch compares exact runtime types, so an instance of a subclass of any
                // of these classes matches no branch and reaches the throwing else. Each branch
                // writes the numeric CatalogItemType, opens the matching element, lets the
                // per-type writer fill it and then closes it.
                if (ctlObject.GetType().Equals(typeof(CtlDatabase)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlDatabase).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogDB);
                    SerializeOneCtlDatabase(ctlObject as CtlDatabase, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else if (ctlObject.GetType().Equals(typeof(CtlSite)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlSite).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogSite);
                    SerializeOneCtlSite(ctlObject as CtlSite, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else if (ctlObject.GetType().Equals(typeof(CtlWeb)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlWeb).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogWeb);
                    SerializeOneCtlWeb(ctlObject as CtlWeb, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else if (ctlObject.GetType().Equals(typeof(CtlList)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlList).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogList);
                    SerializeOneCtlList(ctlObject as CtlList, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else if (ctlObject.GetType().Equals(typeof(CtlFolder)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlFolder).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFolder);
                    SerializeOneCtlFolder(ctlObject as CtlFolder, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else if (ctlObject.GetType().Equals(typeof(CtlFile)))
                {
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlFile).ToString());
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFile);
                    SerializeOneCtlFile(ctlObject as CtlFile, xmlWriter, arg);
                    xmlWriter.WriteEndElement();
                }
                else
                {
                    SPSO12Log.Warning("Internal error, don't exist this ctlObject type {0}", ctlObject.GetType().ToString());
                    throw new Exception();
                }

                // Closes Content. Flush pushes the buffered output to the file before the using
                // block disposes the writer.
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
            }

            
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlObject() Exited");
            return true;
        }

        /// <summary>
        /// The database's Property element is empty. Its child entries list only sites whose full
        /// URL can still be resolved, using the same two-step lookup as SerializeOneCtlObject but
        /// with the database's own id, not m_dbId, and without the cache. The foreach casts every
        /// child to CtlSite, so a child of any other type throws InvalidCastException.
        /// </summary>
        private void SerializeOneCtlDatabase(CtlDatabase ctlDatabase, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlDatabase() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
            xmlWriter.WriteEndElement();

            List<CtlObject> children = ctlDatabase.Children;
            foreach (CtlSite site in children)
            {
                string siteFullUrl = null;
                siteFullUrl = SPSUtil.GetSiteFullUrl(site.Id);
                if (null == siteFullUrl)
                {
                    siteFullUrl = SPSUtil.GetSiteFullUrl(site.ServerRelativeUrl, ctlDatabase.Id);
                }
                if (null == siteFullUrl)
                {
                    // A site whose URL cannot be resolved is logged and left out of the database
                    // file's child entries.
                    SPSO12Log.Warning("site collection {0} should not in db xml", site.Id.ToString());
                    continue;
                }

                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogSite);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, site.Id.ToString());
                xmlWriter.WriteEndElement();
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlDatabase() Exited");
        }

        /// <summary>
        /// The site's Property element carries only its server-relative URL. The foreach casts
        /// every child to CtlWeb, and each web is listed by id only, since each web gets its own
        /// file during the walk.
        /// </summary>
        private void SerializeOneCtlSite(CtlSite ctlSite, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlSite() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, ctlSite.ServerRelativeUrl);
            xmlWriter.WriteEndElement();

            List<CtlObject> children = ctlSite.Children;
            foreach (CtlWeb childWeb in children)
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogWeb);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, childWeb.Id.ToString());
                xmlWriter.WriteEndElement();
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlSite() Existed");
        }

        private void SerializeOneCtlWeb(CtlWeb ctlWeb, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlWeb() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, ctlWeb.ServerRelativeUrl);
                // check weather it is root web
                Guid parentId = ctlWeb.Parent.Id;
                if (Guid.Equals(parentId, ctlWeb.ParentSite.Id))
                {
                    xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeIsRootWeb, "1");
                }
                else
                {
                    xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeIsRootWeb, "0");
                }

                // Each web's property records the template of its site's root web next to its own
                // template.
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeRootWebTemplate, ctlWeb.RootWeb.WebTemplate.ToString());
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeWebTemplate, ctlWeb.WebTemplate.ToString());
                // Every writer in this class writes NameModified as "0", and UpdateOneXMLFile
                // resets it to "0".
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
            xmlWriter.WriteEndElement();

            List<CtlObject> ctlobjChildren = ctlWeb.Children;
            // Only subwebs and lists are listed as child entries. Children of any other type are
            // skipped without a log message.
            foreach (CtlObject child in ctlobjChildren)
            {
                if (child.GetType().Equals(typeof(CtlWeb)))
                {
                    CtlWeb subWeb = child as CtlWeb;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogWeb);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, subWeb.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
                else if (child.GetType().Equals(typeof(CtlList)))
                {
                    CtlList list = child as CtlList;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogList);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, list.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlWeb() Existed");
        }

        /// <summary>
        /// The list's Property element holds its URL, flags and the parent web's template. Parent
        /// must be a CtlWeb: otherwise the as-cast yields null, and reading WebTemplate from it
        /// throws NullReferenceException.
        /// </summary>
        private void SerializeOneCtlList(CtlList ctlList, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlList() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, ctlList.ServerRelativeUrl);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttrrbuteFlages, ctlList.Flags.ToString());
                CtlWeb parentweb = ctlList.Parent as CtlWeb;
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeWebTemplate, parentweb.WebTemplate.ToString());
            xmlWriter.WriteEndElement();

            List<CtlObject> children = ctlList.Children;
            // Folders and files are listed by id. Children of any other type are skipped.
            foreach (CtlObject child in children)
            {
                if (child.GetType().Equals(typeof(CtlFolder)))
                {
                    CtlFolder folder = child as CtlFolder;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFolder);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, folder.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
                else if (child.GetType().Equals(typeof(CtlFile)))
                {
                    CtlFile file = child as CtlFile;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFile);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, file.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlList() Existed");
        }

        /// <summary>
        /// The folder's Property element copies the base type and server template of the owning
        /// list, reached through ParentList. Child entries follow the list's pattern: subfolders
        /// and files by id, anything else skipped.
        /// </summary>
        private void SerializeOneCtlFolder(CtlFolder ctlFolder, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlFolder() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, ctlFolder.ServerRelativeUrl);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListBasedType, ctlFolder.ParentList.BaseType.ToString());
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListServerTemplate, ctlFolder.ParentList.TemplateType.ToString());
            xmlWriter.WriteEndElement();

            List<CtlObject> children = ctlFolder.Children;
            foreach (CtlObject child in children)
            {
                if (child.GetType().Equals(typeof(CtlFolder)))
                {
                    CtlFolder folder = child as CtlFolder;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFolder);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, folder.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
                else if (child.GetType().Equals(typeof(CtlFile)))
                {
                    CtlFile file = child as CtlFile;
                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFile);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, file.Id.ToString());
                    xmlWriter.WriteEndElement();
                }
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlFolder() Existed");
        }


        /// <summary>
        /// The file's Property element holds URL, UI version string, flags and the owning list's
        /// base type and template. Its child entries are version entries, not separate files.
        /// </summary>
        private void SerializeOneCtlFile(CtlFile ctlFile, XmlWriter xmlWriter, Object arg)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlFile() Entered");

            xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, ctlFile.ServerRelativeUrl);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeVersion, ctlFile.UIVersionString);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");

                // The flags attribute starts at the fixed value 4014 and takes the parent list's
                // Flags whenever the file has a parent list.
                UInt64 flags = 4014;
                CtlDoc file = ctlFile;
                CtlList list = file.ParentList;
                if (null != list)
                {
                    flags = list.Flags;
                }
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttrrbuteFlages, flags.ToString());
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListBasedType, ctlFile.ParentList.BaseType.ToString());
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListServerTemplate, ctlFile.ParentList.TemplateType.ToString());
            xmlWriter.WriteEndElement();

            List<CtlObject> children = ctlFile.Children;
            foreach (CtlObject child in children)
            {
                // Each child is treated as a CtlFileVersion. The as-cast gives null for any other
                // type, which then throws when its Id is read.
                CtlFileVersion childVersion = child as CtlFileVersion;
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFileVersion);
                // A version entry's id joins the version object's id and its UI version string
                // with an underscore, so id G with version string V becomes "G_V".
                // UpdateFileVersionXMLFile builds entries in the same id_version form from change
                // data.
                string strObjectId = childVersion.Id.ToString() + "_" + childVersion.UIVersionString;
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, strObjectId);
                xmlWriter.WriteElementString("Size", childVersion.Size.ToString());
                xmlWriter.WriteEndElement();
            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerializeOneCtlFile() Existed");
        }

        #region consistent serialize relative functions

        /// <summary>
        /// serialize one Xml file
        /// </summary>
        public void SerrializeOneXMLFile(SPChangeInfoForXml objChangeInfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerrializeOneXMLFile() Entered");

            // Casts the integer Type to SPEventObjectType and routes the created object to the
            // writer for its kind. Each handler casts the change info with as, so the object must
            // be the subclass that matches Type, or the handler throws on first use. List items,
            // files and folders share one handler, which decides between file and folder from
            // ItemType. Unknown types are only logged.
            switch ((SPEventChange.SPEventObjectType)objChangeInfo.Type)
            {
                case SPEventChange.SPEventObjectType.Site:
                    internalSerializeOneSiteXMLFile(objChangeInfo as SPSiteChangeInfoForXml);
                    break;
                case SPEventChange.SPEventObjectType.Web:
                    internalSerializeOneWebXMLFile(objChangeInfo as SPWebChangeInfoForXml);
                    break;
                case SPEventChange.SPEventObjectType.List:
                    internalSerializeOneListXMLFile(objChangeInfo as SPListChangeInfoForXml);
                    break;

                case SPEventChange.SPEventObjectType.ListItem:
                case SPEventChange.SPEventObjectType.File:
                case SPEventChange.SPEventObjectType.Folder:
                    internalSerializeOneListItemXMLFile(objChangeInfo as SPListItemChangeInfoForXml);
                    break;
                default:
                    SPSO12Log.Warning("can not handle this type {0} in SerrializeOneXMLFile", objChangeInfo.Type);
                    break;

            }

            SPSO12Log.Verbose("XmlSerializerProvider.SerrializeOneXMLFile() Exited");
        }

        private void internalSerializeOneSiteXMLFile(SPSiteChangeInfoForXml objSiteChangeinfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.SerrializeOneXMLFile() Entered");

            // An existing file for the same id is deleted first, and bRepeatSerialize then tells
            // internalAddChildtoParentFile to check for an existing entry before adding one to the
            // parent. The parent file is updated before this file is written, so a missing parent
            // file raises an exception and no file is left for this id.
            bool bRepeatSerialize = false;
            string strFileName = m_strSaveDirectory + objSiteChangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if (File.Exists(strFileName))
            {
                bRepeatSerialize = true;
                File.Delete(strFileName);
                SPSO12Log.Warning("Site {0} is already exist, siteId is {1} (filename: {2})", objSiteChangeinfo.FullUrl, objSiteChangeinfo.ID, strFileName);
            }

            // update this xml's parentsite's xml file
            string strSiteURL = "";
            // For a site, the returned URL is always empty, because its parent database file holds
            // no site URL. The site's own URL is looked up below through SPSUtil by SiteID.
            internalAddChildtoParentFile(objSiteChangeinfo.ParentID, objSiteChangeinfo.ID,
                                                            CatalogItemType.ctlSite, bRepeatSerialize, out strSiteURL);


            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.CheckCharacters = false;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = Encoding.Unicode;

            using (XmlWriter xmlWriter = XmlWriter.Create(strFileName, xmlSettings))
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogContent);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteID, objSiteChangeinfo.SiteID.ToString());
                // Here only the lookup by site id is used: there is no relative-URL fallback and
                // no cache, unlike SerializeOneCtlObject.
                string siteFullUrl = SPSUtil.GetSiteFullUrl(objSiteChangeinfo.SiteID);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, siteFullUrl);

                // The new file has no Size element, and its Site element holds only Property.
                // Child entries are added to it later, by internalAddChildtoParentFile, as
                // children are created.
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, objSiteChangeinfo.ID);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectName, objSiteChangeinfo.Name);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, objSiteChangeinfo.ParentID);
                xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlSite).ToString());


                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogSite);
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, objSiteChangeinfo.FullUrl);
                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogProperty

                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogSite
                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogContent
                xmlWriter.Flush();
            }
            SPSO12Log.Verbose("XmlSerializerProvider.SerrializeOneXMLFile() Exited");
        }

        private void internalSerializeOneWebXMLFile(SPWebChangeInfoForXml objWebChangeinfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneWebXMLFile() Entered");

            // Same delete-and-relink order as the site handler. Here the site URL comes from the
            // parent file's SiteAbsolutedURL through the out parameter, so the parent must have
            // been written with one.
            bool bRepeatSerialize = false;
            string strFileName = m_strSaveDirectory + objWebChangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if (File.Exists(strFileName))
            {
                bRepeatSerialize = true;
                File.Delete(strFileName);
                SPSO12Log.Warning("Web {0} is already exist, WebId is {1} (filename: {2})", objWebChangeinfo.FullUrl, objWebChangeinfo.ID, strFileName);
            }

            // update this xml's parentsite's xml file
            string strAbsolutedUrl = "";
            internalAddChildtoParentFile(objWebChangeinfo.ParentID, objWebChangeinfo.ID,
                                            CatalogItemType.ctlWeb, bRepeatSerialize, out strAbsolutedUrl);


            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.CheckCharacters = false;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = Encoding.Unicode;

            using (XmlWriter xmlWriter = XmlWriter.Create(strFileName, xmlSettings))
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogContent);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteID, objWebChangeinfo.SiteID.ToString());
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, strAbsolutedUrl);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, objWebChangeinfo.ID);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectName, objWebChangeinfo.Name);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, objWebChangeinfo.ParentID);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlWeb).ToString());

                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogWeb);
                        xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, objWebChangeinfo.FullUrl);
                            // IsRootWeb is written as "1" or "0" through Convert.ToInt32. These
                            // are the same values the full serializer writes and the ones
                            // UpdateOneXMLFile compares.
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeIsRootWeb, Convert.ToInt32(objWebChangeinfo.IsRootWeb).ToString());
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeRootWebTemplate, objWebChangeinfo.RootWebTemplate.ToString());
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeWebTemplate, objWebChangeinfo.WebTemplate.ToString());
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
                        xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogProperty
                    xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition_Web

                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogContent
                xmlWriter.Flush();
            }
            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneWebXMLFile() Exited");
        }

        private void internalSerializeOneListXMLFile(SPListChangeInfoForXml objListChangeinfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneListXMLFile() Entered");

            // Same delete, relink and write sequence as for webs, with the list-specific Property
            // attributes.
            bool bRepeatSerialize = false;
            string strFileName = m_strSaveDirectory + objListChangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if (File.Exists(strFileName))
            {
                bRepeatSerialize = true;
                File.Delete(strFileName);
                SPSO12Log.Warning("List {0} is already exist, ListId is {1} (filename: {2})", objListChangeinfo.FullUrl, objListChangeinfo.ID, strFileName);
            }

            // update this xml's parentsite's xml file
            string strAbsolutedUrl = "";
            internalAddChildtoParentFile(objListChangeinfo.ParentID, objListChangeinfo.ID,
                                            CatalogItemType.ctlList, bRepeatSerialize, out strAbsolutedUrl);


            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.CheckCharacters = false;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = Encoding.Unicode;

            using (XmlWriter xmlWriter = XmlWriter.Create(strFileName, xmlSettings))
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogContent);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteID, objListChangeinfo.SiteID.ToString());
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, strAbsolutedUrl);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, objListChangeinfo.ID);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectName, objListChangeinfo.Name);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, objListChangeinfo.ParentID);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlList).ToString());

                    xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogList);
                        xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, objListChangeinfo.FullUrl);
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttrrbuteFlages, objListChangeinfo.Flags.ToString());
                            // The parent web's template is taken from the change info, not read
                            // from the parent file.
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeWebTemplate, objListChangeinfo.ParentWebTemplate.ToString());
                        xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogProperty

                    xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogList

                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogContent
                xmlWriter.Flush();
            }
            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneListXMLFile() Exited");
        }

        private void internalSerializeOneListItemXMLFile(SPListItemChangeInfoForXml objListItemChangeinfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneListItemXMLFile() Entered");

            bool bRepeatSerialize = false;
            // Same delete, relink and write sequence, shared by list items, files and folders.
            string strFileName = m_strSaveDirectory + objListItemChangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if (File.Exists(strFileName))
            {
                bRepeatSerialize = true;
                File.Delete(strFileName);
                SPSO12Log.Warning("ListItem {0} is already exist, ListItemId is {1} (filename: {2})", objListItemChangeinfo.FullUrl, objListItemChangeinfo.ID, strFileName);
            }

            // update this xml's parentsite's xml file
            string strAbsolutedUrl = "";

            // ItemType 0 means a file, and any other value means a folder, both here and in the
            // writing below. For example, ItemType 1 gives a Folder element, no Flags attribute
            // and no version rebuild afterwards.
            CatalogItemType catType = CatalogItemType.ctlFile;
            if (objListItemChangeinfo.ItemType != 0)
            {
                catType = CatalogItemType.ctlFolder;
            }
            internalAddChildtoParentFile(objListItemChangeinfo.ParentID, objListItemChangeinfo.ID, catType,
                                         bRepeatSerialize, out strAbsolutedUrl);


            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.CheckCharacters = false;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = Encoding.Unicode;

            using (XmlWriter xmlWriter = XmlWriter.Create(strFileName, xmlSettings))
            {
                xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogContent);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogDBID, m_dbId);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteID, objListItemChangeinfo.SiteID.ToString());
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogSiteAbsolutedURL, strAbsolutedUrl);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectId, objListItemChangeinfo.ID);
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogObjectName, objListItemChangeinfo.Name);
                    // object size.
                    xmlWriter.WriteElementString("Size", objListItemChangeinfo.Size.ToString());
                    xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogParentId, objListItemChangeinfo.ParentID);
                    if (objListItemChangeinfo.ItemType == 0)
                    {
                        xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlFile).ToString());
                        xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFile);
                    }
                    else
                    {
                        xmlWriter.WriteElementString(CatalogXmlDefinition.CatalogType, Convert.ToInt32(CatalogItemType.ctlFolder).ToString());
                        xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogFolder);
                    }
                        xmlWriter.WriteStartElement(CatalogXmlDefinition.CatalogProperty);
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeURLFullPath, objListItemChangeinfo.FullUrl);
                            // Version is written for folders as well, unlike the full serializer's
                            // folder property. This matters because UpdateOneXMLFile only updates
                            // objects whose Property carries a Version attribute.
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeVersion, objListItemChangeinfo.VersionString);
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeNameModified, "0");
                            if (objListItemChangeinfo.ItemType == 0)
                            {
                                // Only files get Flags. UpdateFlagsinAllChild later rewrites this
                                // attribute when a list's flags change.
                                xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttrrbuteFlages, objListItemChangeinfo.list_flag.ToString());
                            }
                            
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListBasedType, objListItemChangeinfo.ListBasedType.ToString());
                            xmlWriter.WriteAttributeString(CatalogXmlDefinition.AttributeListServerTemplate, objListItemChangeinfo.ServerTemplate.ToString());
                        xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogProperty
                    xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogFile or CatalogXmlDefinition.CatalogFolder
                xmlWriter.WriteEndElement(); // end of CatalogXmlDefinition.CatalogContent
                xmlWriter.Flush();
            }

            // need add versions info in xml
            if (objListItemChangeinfo.ItemType == 0)
            {
                // Version entries are added in a second step: UpdateFileVersionXMLFile reloads the
                // file just written and inserts them after Property.
                UpdateFileVersionXMLFile(objListItemChangeinfo);
            }

            SPSO12Log.Verbose("XmlSerializerProvider.internalSerializeOneListItemXMLFile() Exited");
        }

        public void DeleteXMLFile(SPChangeInfoForXml objChangeInfo)
        {
            // Removes an object's entry from its parent's file, finding the parent through the
            // ParentId stored in the object's own file. The object's own file is read but not
            // deleted here. A missing own file or a root-level parent id only logs and returns. A
            // missing parent file or a missing entry throws.
            SPSO12Log.Verbose("XmlSerializerProvider.DeleteXMLFile() Entered");

            string strSelfXMLFile = m_strSaveDirectory + objChangeInfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if( !File.Exists( strSelfXMLFile ))
            {
                SPSO12Log.Warning("Delete file {0} don't exist", strSelfXMLFile);
                return;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strSelfXMLFile);

            XmlNode xmlnodeParentId = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/" +
                                                                CatalogXmlDefinition.CatalogParentId);
            // SelectSingleNode returns null when the file has no ParentId element, and reading
            // InnerText from that throws NullReferenceException.
            string strParentXMLFile = xmlnodeParentId.InnerText;
            if (0 == strParentXMLFile.CompareTo("00000000-0000-0000-0000-000000000000"))
            {
                SPSO12Log.Warning("The ParentId is 00000000-0000-0000-0000-000000000000, SelfId is {0}",  objChangeInfo.ID );
                return;
            }
            string strParentFile = m_strSaveDirectory + strParentXMLFile + CatalogXmlDefinition.CatalogfileExtension;
            if (!File.Exists(strParentFile))
            {
                SPSO12Log.Warning("Parent xml file {0} isn't exist, objectID {1}", strParentFile, objChangeInfo.ID);
                XmlFileNoExistedException ex = new XmlFileNoExistedException(strParentFile);
                throw ex;
            }
            xmldoc.Load(strParentFile);

            bool bAddNewNode = true;
            XmlNode xmlCurrentNode = xmldoc.SelectSingleNode("//" + 
                                                                CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                     CatalogXmlDefinition.CatalogProperty);
            while (null != (xmlCurrentNode = xmlCurrentNode.NextSibling))
            {
                if ((xmlCurrentNode.FirstChild.InnerText.ToUpper()).Equals(objChangeInfo.ID.ToUpper()))
                {
                    XmlNode xmlnodeFolder = xmlCurrentNode.ParentNode;
                    xmlnodeFolder.RemoveChild(xmlCurrentNode);
                    bAddNewNode = false;
                    break;
                }
            }

            // cannot find the object in xml file
            if (true == bAddNewNode)
            {
                String strError = String.Format("object {0} isn't occur in parent xml file", objChangeInfo.ID);
                SPSO12Log.Warning(strError);
                XmlFileContentErrException ex = new XmlFileContentErrException(strParentFile, strError);
                throw ex;
            }

            // The parent file is saved only after an entry was removed, because the not-found case
            // has already thrown.
            xmldoc.Save(strParentFile);

            SPSO12Log.Verbose("XmlSerializerProvider.DeleteXMLFile() Exited");
        }


        public void UpdateFileVersionXMLFile(SPListItemChangeInfoForXml itemchangeinfo)
        {
            // Rebuilds the version entries in a file's catalog file from FileVersionAndSize: all
            // existing FileVersion entries are removed and one new entry is inserted per
            // dictionary key. A missing file throws. A file without a File element, which is what
            // a folder's file has, returns without saving.
            SPSO12Log.Verbose("XmlSerializerProvider.UpdateFileVersionXMLFile() Entered");

            string strFileFullName = m_strSaveDirectory + itemchangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;
            if (!File.Exists(strFileFullName))
            {
                SPSO12Log.Warning("Parent xml file {0} isn't exist, objectID {1}", strFileFullName, itemchangeinfo.ID);
                XmlFileNoExistedException ex = new XmlFileNoExistedException(strFileFullName);
                throw ex;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strFileFullName);

            XmlNode xmlnodeAbsUrl = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/" +
                                                                CatalogXmlDefinition.CatalogSiteAbsolutedURL);
            string strParentXMLFile = xmlnodeAbsUrl.InnerText;

            XmlNode xmlFileNode = xmldoc.SelectSingleNode("//" +
                                                               CatalogXmlDefinition.CatalogContent + "/" +
                                                               CatalogXmlDefinition.CatalogFile);
            if (xmlFileNode == null)
            {
                SPSO12Log.Debug("[T5R3022] xmlFileNode == NULL, return immediately. strParentFileName:{0},objectID {1}.",
                                             strFileFullName, itemchangeinfo.ID);
                return;
            }
            // Matching nodes are collected first and removed in a second loop, because removing
            // children while enumerating ChildNodes would change the live list being enumerated.
            List<XmlNode> oldFileNode = new List<XmlNode>();
            foreach (XmlNode node in xmlFileNode.ChildNodes)
            {
                if (node.Name.Equals(CatalogXmlDefinition.CatalogFileVersion))
                {
                    string strvid = node.FirstChild.InnerText;
                    oldFileNode.Add(node);
                }
            }
            
            foreach (XmlNode node in oldFileNode)
            {
                xmlFileNode.RemoveChild(node);
            }

            
            
            XmlNode xmlCurrentNode = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/" +
                                                                CatalogXmlDefinition.CatalogFile + "/" +
                                                                CatalogXmlDefinition.CatalogProperty);

            // Each new entry goes directly after Property, so the last key enumerated ends up
            // first: keys A then B give Property, then the B entry, then the A entry, then any
            // other entries. Each entry's id is the item id and the key joined by an underscore,
            // and its Size is the dictionary value.
            foreach (string strvid in itemchangeinfo.FileVersionAndSize.Keys)
            {
                XmlElement xmlnodeVersions = xmldoc.CreateElement(CatalogXmlDefinition.CatalogFileVersion);
                XmlElement xmlnodeVersion_ID = xmldoc.CreateElement(CatalogXmlDefinition.CatalogObjectId);
                xmlnodeVersion_ID.InnerText = itemchangeinfo.ID + "_" + strvid;
                xmlnodeVersions.AppendChild(xmlnodeVersion_ID);
                XmlElement _xmlnodeVersion_ID = xmldoc.CreateElement("Size");
                _xmlnodeVersion_ID.InnerText = itemchangeinfo.FileVersionAndSize[strvid].ToString();
                xmlnodeVersions.AppendChild(_xmlnodeVersion_ID);
                XmlNode xmlnodefileFoend = xmlCurrentNode.ParentNode;
                xmlnodefileFoend.InsertAfter(xmlnodeVersions, xmlCurrentNode);
                
            }
            

            xmldoc.Save(strFileFullName);

            SPSO12Log.Verbose("XmlSerializerProvider.UpdateFileVersionXMLFile() Exited");
        }

        public void UpdateOneXMLFile(SPChangeInfoForXml objChangeinfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.UpdateOneXMLFile() Entered");

            string strSelfXMLFile = m_strSaveDirectory + objChangeinfo.ID + CatalogXmlDefinition.CatalogfileExtension;

            // Waits for the object's file: up to 30 checks, sleeping 10 seconds after each of the
            // first 29 misses. A file that never appears makes the method return with only a
            // warning after about 290 seconds of sleep. The calling thread is blocked the whole
            // time.
            int iCountTest = 0;
            while (true)
            {
                if (File.Exists(strSelfXMLFile))
                {
                    break;
                }
                else
                {
                    iCountTest++;
                    if(iCountTest >= 30)
                    {
                        SPSO12Log.Warning("UpdateOneXMLFile doesn't exist, file {0}", strSelfXMLFile);
                        return;
                    }

                    Thread.Sleep(10000);
                }
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strSelfXMLFile);

            XmlNode xmlnodeObjName = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/" +
                                                                CatalogXmlDefinition.CatalogObjectName);
            // The new name is set in memory for every type but reaches disk only in branches that
            // save: the Site branch saves nothing, and the list item branch saves only when
            // Version is present.
            xmlnodeObjName.InnerText = objChangeinfo.Name;

            XmlNode xmlnodeFlag;
            switch ((SPEventChange.SPEventObjectType)objChangeinfo.Type)
            {
                case SPEventChange.SPEventObjectType.Web:
                    SPWebChangeInfoForXml objWebChangeinfo = objChangeinfo as SPWebChangeInfoForXml;

                    XmlNode xmlnodeProperty = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                CatalogXmlDefinition.CatalogProperty);

                    xmlnodeFlag = xmlnodeProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeURLFullPath);

                    xmlnodeFlag = xmlnodeProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeIsRootWeb);
                    // A stored IsRootWeb that differs from the change info throws. A file without
                    // the attribute passes this check.
                    if (null != xmlnodeFlag && 
                        Convert.ToInt32(xmlnodeFlag.InnerText) != Convert.ToInt32(objWebChangeinfo.IsRootWeb))
                    {
                        string strError = String.Format("The file isn't consistent with db : web {0} IsRootWeb", objWebChangeinfo.ID);
                        SPSO12Log.Warning(strError);
                        XmlFileContentErrException ex = new XmlFileContentErrException(strSelfXMLFile, strError);
                        throw ex;
                    }

                    // The web's property must carry NameModified, since the result is used without
                    // a null check.
                    xmlnodeFlag = xmlnodeProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeNameModified);
                    xmlnodeFlag.InnerText = "0";
                    xmldoc.Save(strSelfXMLFile);

                    if (objWebChangeinfo.IsRootWeb)
                    {
                        // For a root web, the parent file gets its ObjectName set to the web's
                        // FullUrl and its NameModified reset when present. The web's own file has
                        // already been saved, so a missing parent file makes Load throw with that
                        // save already done.
                        string strParentFileName = m_strSaveDirectory + objWebChangeinfo.ParentID + CatalogXmlDefinition.CatalogfileExtension;
                        xmldoc.Load(strParentFileName);

                        XmlNode xmlnodeWebName = xmldoc.SelectSingleNode("//" +
                                                            CatalogXmlDefinition.CatalogContent + "/" +
                                                            CatalogXmlDefinition.CatalogObjectName);
                        xmlnodeWebName.InnerText = objWebChangeinfo.FullUrl;

                        XmlNode xmlnodeWebProperty = xmldoc.SelectSingleNode("//" +
                            CatalogXmlDefinition.CatalogContent + "/*/" +
                            CatalogXmlDefinition.CatalogProperty);

                        XmlNode xmlnodeWebChild = xmlnodeWebProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeNameModified);
                        if(xmlnodeWebChild != null)
                        {
                            xmlnodeWebChild.InnerText = "0";
                        }
                        xmldoc.Save(strParentFileName);
                    }

                    break;

                case SPEventChange.SPEventObjectType.List:
                    SPListChangeInfoForXml objListChangeinfo = objChangeinfo as SPListChangeInfoForXml;
                    XmlNode xmlnodeListProperty = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                CatalogXmlDefinition.CatalogProperty);
                    // check weather hidden state is changed
                    UInt64 strTempFlags = Convert.ToUInt64(xmlnodeListProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttrrbuteFlages).InnerText);
                    // The old flags are read before the new value is written. For example, old 0
                    // and new 128 differ in the bit tested below, so every child is queued. Old
                    // 128 and new 129 do not, so only the list's own flags change. Children always
                    // receive the full new value, not just that bit.
                    xmlnodeListProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttrrbuteFlages).InnerText = objListChangeinfo.Flags.ToString();
                    Queue<string> pQue = new Queue<string>();
                    if ((strTempFlags & 128UL) != (objListChangeinfo.Flags & 128UL))
                    {
                        // Only direct child entries are collected here, from the siblings after
                        // Property. UpdateFlagsinAllChild descends further from them.
                        XmlNode xmlnodeListCh = xmlnodeListProperty;
                        while ((xmlnodeListCh = xmlnodeListCh.NextSibling) != null)
                        {
                            pQue.Enqueue(xmlnodeListCh.FirstChild.InnerText);
                        }
                    }
                    xmldoc.Save(strSelfXMLFile);
                    // The list file is saved before its children are processed, so a failure in a
                    // child file leaves the list already updated on disk.
                    UpdateFlagsinAllChild(pQue, objListChangeinfo.Flags);

                    break;

                case SPEventChange.SPEventObjectType.ListItem:
                case SPEventChange.SPEventObjectType.File:
                case SPEventChange.SPEventObjectType.Folder:
                    SPListItemChangeInfoForXml objListItemChangeinfo = objChangeinfo as SPListItemChangeInfoForXml;
                    XmlNode xmlnodeFileProperty = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                CatalogXmlDefinition.CatalogProperty);

                    // Only objects whose Property carries a Version attribute are updated here:
                    // the attribute is set, the file is saved and the version entries are rebuilt.
                    // Otherwise nothing in this branch is written to disk.
                    XmlNode upNode = xmlnodeFileProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeVersion);
                    if (upNode != null)
                    {
                            upNode.InnerText = objListItemChangeinfo.VersionString;

                            xmlnodeFlag = xmlnodeFileProperty.Attributes.GetNamedItem(
                                                                CatalogXmlDefinition.AttributeNameModified);

                            xmldoc.Save(strSelfXMLFile);
                            // The save has to come first, because UpdateFileVersionXMLFile reloads
                            // the file from disk instead of using this in-memory document.
                            UpdateFileVersionXMLFile(objListItemChangeinfo);
                    }
                    break;
                
                case SPEventChange.SPEventObjectType.Site:
                    // Site changes write nothing, including the name set above.
                    break;
            }

            SPSO12Log.Verbose("XmlSerializerProvider.UpdateOneXMLFile() Exited");
        }

        public void RenameOneXMLFile(string strID, string strName, string StrNewURL)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.RenameOneXMLFile() Entered");

            // Uses the same wait of up to 30 checks with 10-second sleeps as UpdateOneXMLFile. It
            // then sets ObjectName to strName and the URL attribute to StrNewURL in the object's
            // own file only. Parent files and NameModified are left as they are.
            string strSelfXMLFile = m_strSaveDirectory + strID + CatalogXmlDefinition.CatalogfileExtension;

            int iCountTest = 0;
            while (true)
            {
                if (File.Exists(strSelfXMLFile))
                {
                    break;
                }
                else
                {
                    iCountTest++;
                    if (iCountTest >= 30)
                    {
                        SPSO12Log.Warning("RenameOneXMLFile doesn't exist, file {0}", strSelfXMLFile);
                        return;
                    }

                    Thread.Sleep(10000);
                }
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strSelfXMLFile);

            XmlNode xmlnodeObjName = xmldoc.SelectSingleNode("//" +
                                                                CatalogXmlDefinition.CatalogContent + "/" +
                                                                CatalogXmlDefinition.CatalogObjectName);
            xmlnodeObjName.InnerText = strName;

            XmlNode xmlnodeFileProperty = xmldoc.SelectSingleNode("//" +
                                                           CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                CatalogXmlDefinition.CatalogProperty);

            XmlNode upNode = xmlnodeFileProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeNameModified);

            XmlNode xmlnodeUR = xmlnodeFileProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeURLFullPath);
            // The property must carry the URL attribute, since GetNamedItem's result is used
            // without a null check.
            xmlnodeUR.InnerText = StrNewURL;

            xmldoc.Save(strSelfXMLFile);

            SPSO12Log.Verbose("XmlSerializerProvider.RenameOneXMLFile() Exited");
        }

        public void MoveIntoXMLFile(SPListItemChangeInfoForXml objChangeInfo)
        {
            SPSO12Log.Verbose("XmlSerializerProvider.MoveIntoXMLFile() Entered");

            // Moves a list item between parents in three separately saved steps: the item's own
            // file gets the new ParentId, name and URL; its entry is removed from the old parent's
            // file; a new entry is added to the new parent's file. The version entries are then
            // rebuilt. It uses the same wait for a missing file as UpdateOneXMLFile.
            string strParentIdFromChangeInfo = objChangeInfo.ParentID.ToString();

            string strSelfXMLFile = m_strSaveDirectory + objChangeInfo.ID + CatalogXmlDefinition.CatalogfileExtension;

            int iCountTest = 0;
            while (true)
            {
                if (File.Exists(strSelfXMLFile))
                {
                    break;
                }
                else
                {
                    iCountTest++;
                    if (iCountTest >= 30)
                    {
                        SPSO12Log.Warning("MoveIntoXMLFile doesn't exist, file {0}", strSelfXMLFile);
                        return;
                    }

                    Thread.Sleep(10000);
                }
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strSelfXMLFile);

            //update ParentID
            XmlNode xmlnodeParentId = xmldoc.SelectSingleNode("//" + 
                                                               CatalogXmlDefinition.CatalogContent + "/" +
                                                               CatalogXmlDefinition.CatalogParentId);
            // The old parent id is read before being overwritten, because it is the only record of
            // which parent file still lists this item.
            string strOldParentId = xmlnodeParentId.InnerText;
            xmlnodeParentId.InnerText = strParentIdFromChangeInfo;

            // update SelfName
            XmlNode xmlnodeSelfName = xmldoc.SelectSingleNode("//" + 
                                                               CatalogXmlDefinition.CatalogContent + "/" +
                                                               CatalogXmlDefinition.CatalogObjectName);
            xmlnodeSelfName.InnerText = objChangeInfo.Name;

            XmlNode xmlnodeSelfType = xmldoc.SelectSingleNode("//" +
                                                               CatalogXmlDefinition.CatalogContent + "/" +
                                                               CatalogXmlDefinition.CatalogType);
            CatalogItemType catType = (CatalogItemType)Convert.ToInt32(xmlnodeSelfType.InnerText);

            string strInternalPath = "//" + CatalogXmlDefinition.CatalogContent + "/*/" + CatalogXmlDefinition.CatalogProperty;
            XmlNode xmlnodeListProperty = xmldoc.SelectSingleNode(strInternalPath);
            XmlNode xmlnodeUR = xmlnodeListProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeURLFullPath);
            xmlnodeUR.InnerText = objChangeInfo.FullUrl;

            XmlNode xmlnodeflags = xmlnodeListProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttributeNameModified);

            xmldoc.Save(strSelfXMLFile);

            string strOldParentFile = m_strSaveDirectory + strOldParentId + CatalogXmlDefinition.CatalogfileExtension;
            // The item's own file has already been saved here, so this exception leaves it
            // pointing at the new parent while the old parent still lists it.
            if (!File.Exists(strOldParentFile))
            {
                SPSO12Log.Warning("Parent xml file {0} isn't exist, objectID {1}", strOldParentFile, objChangeInfo.ID);
                XmlFileNoExistedException ex = new XmlFileNoExistedException(strOldParentFile);
                throw ex;
            }
            xmldoc.Load(strOldParentFile);
            XmlNode xmlCurrentNode = xmldoc.SelectSingleNode("//" +
                                                               CatalogXmlDefinition.CatalogContent + "/*/" +
                                                               CatalogXmlDefinition.CatalogProperty);
            // Unlike DeleteXMLFile, an item missing from the old parent is not an error, and the
            // old parent file is saved either way.
            while (null != (xmlCurrentNode = xmlCurrentNode.NextSibling))
            {
                if ((xmlCurrentNode.FirstChild.InnerText.ToUpper()).Equals(objChangeInfo.ID.ToUpper()))
                {
                    XmlNode xmlnodeFolder = xmlCurrentNode.ParentNode;
                    xmlnodeFolder.RemoveChild(xmlCurrentNode);
                    
                    break;
                }
            }

            xmldoc.Save(strOldParentFile);


            string strParentFile = m_strSaveDirectory + strParentIdFromChangeInfo + CatalogXmlDefinition.CatalogfileExtension;
            if (!File.Exists(strParentFile))
            {
                SPSO12Log.Warning("Parent xml file {0} isn't exist, objectID {1}",strParentFile, objChangeInfo.ID);
                XmlFileNoExistedException ex = new XmlFileNoExistedException(strParentFile); 
                throw ex;
            }
            xmldoc.Load(strParentFile);

            XmlElement xmlnodeListItem = null;
            // ItemType 0 gives a File entry and any other value a Folder entry, the same rule used
            // when the item was first written.
            if (objChangeInfo.ItemType == 0)
            {
                xmlnodeListItem = xmldoc.CreateElement(CatalogXmlDefinition.CatalogFile);
            }
            else
            {
                xmlnodeListItem = xmldoc.CreateElement(CatalogXmlDefinition.CatalogFolder);
            }

            XmlElement xml_ID = xmldoc.CreateElement(CatalogXmlDefinition.CatalogObjectId);
            xml_ID.InnerText = objChangeInfo.ID;
            xmlnodeListItem.AppendChild(xml_ID);

            xmlCurrentNode = xmldoc.SelectSingleNode("//" +
                CatalogXmlDefinition.CatalogContent + "/*/" +
                CatalogXmlDefinition.CatalogProperty);
            XmlNode xmlnodeprivios = xmlCurrentNode.ParentNode;
            // The new entry is inserted right after Property, so it becomes the first child entry
            // of the new parent.
            xmlnodeprivios.InsertAfter(xmlnodeListItem, xmlCurrentNode);

            xmldoc.Save(strParentFile);

            // For a folder this call returns early, because a folder's file has no File element.
            UpdateFileVersionXMLFile(objChangeInfo);

            SPSO12Log.Verbose("XmlSerializerProvider.MoveIntoXMLFile() Exited");
        }



        private void internalAddChildtoParentFile(string strParentID, string strChildId, CatalogItemType itemType, bool bNeedCheckExist, out string strAbsolutedUrl)
        {
            // Adds a child's id entry to its parent's file and returns the parent's site URL
            // through strAbsolutedUrl. The parent file must already exist, otherwise
            // XmlFileNoExistedException is thrown before anything is written.
            SPSO12Log.Verbose("XmlSerializerProvider.internalAddChildtoParentFile() Entered");

            string strParentFileName = m_strSaveDirectory + strParentID + CatalogXmlDefinition.CatalogfileExtension;
            if (!File.Exists(strParentFileName))
            {
                SPSO12Log.Warning("Parent xml file {0} isn't exist, objectID {1}", strParentFileName, strChildId);
                XmlFileNoExistedException ex = new XmlFileNoExistedException(strParentFileName);
                throw ex;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(strParentFileName);

            strAbsolutedUrl = string.Empty;
            // A site's parent is a database file, which SerializeOneCtlObject writes without a
            // site URL, so for sites the lookup is skipped and the out value stays empty. For any
            // other child, a parent file without the URL element throws.
            if (itemType != CatalogItemType.ctlSite)
            {
                XmlNode absolutedUrlNode = xmldoc.SelectSingleNode("//" +
                    CatalogXmlDefinition.CatalogContent + "//" +
                    CatalogXmlDefinition.CatalogSiteAbsolutedURL);

                if (absolutedUrlNode == null)
                {
                    SPSO12Log.Warning("Internal error, absolutedUrl isn't existed. Filename {0}.", strParentFileName);
                    throw new Exception();
                }

                strAbsolutedUrl = absolutedUrlNode.InnerText;
            }

            // site , web , list , folder , file
            string nodeName;
            // Maps the item type to the element name used for its entry in the parent. Any type
            // other than these five throws.
            switch (itemType)
            {
                case CatalogItemType.ctlSite:
                    nodeName = CatalogXmlDefinition.CatalogSite;
                    break;
                case CatalogItemType.ctlWeb:
                    nodeName = CatalogXmlDefinition.CatalogWeb;
                    break;
                case CatalogItemType.ctlList:
                    nodeName = CatalogXmlDefinition.CatalogList;
                    break;
                case CatalogItemType.ctlFolder:
                    nodeName = CatalogXmlDefinition.CatalogFolder;
                    break;
                case CatalogItemType.ctlFile:
                    nodeName = CatalogXmlDefinition.CatalogFile;
                    break;
                default:
                    throw new Exception();
            }

            bool bAddNewNode = false;
            // The duplicate check runs only when the caller deleted an existing file for this id.
            // It compares the first child of each entry with the same element name as an exact,
            // case-sensitive string, unlike the upper-cased comparison in DeleteXMLFile. A match
            // sets bAddNewNode to true, which here means the entry already exists, so nothing is
            // inserted.
            if (bNeedCheckExist)
            {
                var otherNodes = xmldoc.SelectNodes("//" +
                                                        CatalogXmlDefinition.CatalogContent + "/*/" +
                                                        nodeName);

                foreach (XmlNode tmpNode in otherNodes)
                {
                    // node existed already. No need process it.
                    if (tmpNode.FirstChild.InnerText == strChildId)
                    {
                        bAddNewNode = true;
                        break;
                    }
                }
            }

            
            if (false == bAddNewNode)
            {
                // add site node.
                XmlElement xmlnodeSite = xmldoc.CreateElement(nodeName);

                XmlElement xmlnodeSite_ID = xmldoc.CreateElement(CatalogXmlDefinition.CatalogObjectId);
                xmlnodeSite_ID.InnerText = strChildId;
                xmlnodeSite.AppendChild(xmlnodeSite_ID);

                XmlNode xmlnodeCurrentNode = xmldoc.SelectSingleNode("//" +
                                                                        CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                            CatalogXmlDefinition.CatalogProperty);
                XmlNode xmlnodepreNode = xmlnodeCurrentNode.ParentNode;

                // Inserting after Property makes the new entry the first child entry, as in
                // MoveIntoXMLFile.
                xmlnodepreNode.InsertAfter(xmlnodeSite, xmlnodeCurrentNode);
            }

            // The parent file is saved even when nothing was inserted.
            xmldoc.Save(strParentFileName);
            SPSO12Log.Verbose("XmlSerializerProvider.internalAddChildtoParentFile() Exited");
        }

        /// <summary>
        /// Breadth-first walk over the catalog files named by the queued ids. File entries get
        /// Flags set to newflags, and any other type adds its own child entries to the queue. Every
        /// visited file is saved, changed or not. A missing file makes Load throw, leaving earlier
        /// files updated. Example: a list with folder F and file A queues [F, A]; F adds its
        /// children, and A gets the new flags.
        /// </summary>
        private void UpdateFlagsinAllChild(Queue<string> strChildrenQ, UInt64 newflags)
        {
            while (true)
            {
                if (strChildrenQ.Count == 0)
                {
                    break;
                }
                else
                {
                    string strChildid = strChildrenQ.Dequeue();
                    string strFileFullName = m_strSaveDirectory + strChildid + CatalogXmlDefinition.CatalogfileExtension;
                    XmlDocument xmlchildofSelf = new XmlDocument();
                    xmlchildofSelf.Load(strFileFullName);

                    XmlNode xmlnodeTp = xmlchildofSelf.SelectSingleNode("//" + CatalogXmlDefinition.CatalogContent + "/" + CatalogXmlDefinition.CatalogType);


                    // check type of this file
                    CatalogItemType itemType = (CatalogItemType)Convert.ToInt32(xmlnodeTp.InnerText);
                    // A file's version entries are not queued, because only the non-file branch
                    // walks the siblings after Property.
                    if (itemType == CatalogItemType.ctlFile)
                    {
                        // update File flags 
                        XmlNode xmlnodeFileProperty = xmlchildofSelf.SelectSingleNode("//" +
                                                                            CatalogXmlDefinition.CatalogContent + "/" +
                                                                            CatalogXmlDefinition.CatalogFile + "/" +
                                                                            CatalogXmlDefinition.CatalogProperty);
                        XmlNode xmlnodeFileFlags = xmlnodeFileProperty.Attributes.GetNamedItem(CatalogXmlDefinition.AttrrbuteFlages);
                        xmlnodeFileFlags.InnerText = newflags.ToString();
                    }
                    else
                    {
                        XmlNode xmlnodeselfProperty = xmlchildofSelf.SelectSingleNode("//" +
                                                                            CatalogXmlDefinition.CatalogContent + "/*/" +
                                                                            CatalogXmlDefinition.CatalogProperty);
                        XmlNode xmlnodeselfChildren = xmlnodeselfProperty;
                        while ((xmlnodeselfChildren = xmlnodeselfChildren.NextSibling) != null)
                        {
                            strChildrenQ.Enqueue(xmlnodeselfChildren.FirstChild.InnerText);
                        }

                    }
                    xmlchildofSelf.Save(strFileFullName);

                }
            }
        }

        #endregion
        /// <summary>
        /// Reports whether a pass on this instance was stopped by the abort event. Once true, it
        /// stays true for the life of the instance.
        /// </summary>
        public bool IsAbortSerializer
        {
            get
            {
                return m_bAbortSerializer;
            }
        }
    }
}
