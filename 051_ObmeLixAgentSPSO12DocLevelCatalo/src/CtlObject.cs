/*
 * Models a catalog tree whose nodes mirror SharePoint objects: services, service instances, webs,
 * folders, files and file versions, under an abstract base node. Each node stores its id, display
 * name, server-relative URL, parent link, an ICtlProvider and a serializer provider. Children and
 * properties are fetched from the ICtlProvider on first access and then cached in fields, so the
 * provider decides where tree data comes from. Lookups such as ParentList, ParentWeb, Site and
 * ParentSite walk the parent chain upward. CanBeParent encodes which node types may contain which,
 * and reflushChildren drops the cached children so the next read queries the provider again.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint.Administration;


namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    /// <summary>
    /// 目录树中展示的某个节点对象
    /// </summary>
    public abstract class CtlObject // catalog object
    {

        // 节点ID
        protected Guid m_id;
        // 节点名称（要显示出来的名称）
        protected string m_name;
        // 节点对应的ServerRelativeUrl属性
        protected string m_serverRelativeUrl;
        // 节点的属性
        protected CtlProperty m_prop;
        // 节点的孩子列表（延迟加载）
        protected List<CtlObject> m_children;
        // 节点的父亲
        protected CtlObject m_parent;
        // 该节点所属的目录树服务提供程序（决定怎么获取自己孩子列表、属性）
        protected ICtlProvider m_ctlProvider;
        // 序列化服务提供程序
        protected ISerializerProvider m_serializerProvider;
        // 传入参数（其对象视具体模式而定）
        protected object m_arg;

        /// <summary>
        /// 创建一个目录树对象
        /// </summary>
        /// <param name="id">每个目录树对象的Id，都应该与SP中一一对应。目录树操作底层会依据目录树对象的ID信息操作SP</param>
        /// <param name="name">放入树型控件中，要显示的名称</param>
        /// <param name="serverRelativeUrl">目录树对象自身信息。指出节点的URL，其规则依目录树对象类型而定，同SP中一一对应的路径</param>
        /// <param name="parent">节点父亲对象，视树的具体结构而定，期望形成一棵树，比较合理</param>
        /// <param name="ctlProvider">目录树服务提供程序，支持不同的传方式</param>
        /// <param name="serializerProvider">序列化服务提供程序</param>
        /// <param name="arg">传入参数（以上参数不能包含的数据，均放入这个参数中），不同类型的目录树对象，这个参数视情况而定</param>
        public CtlObject(Guid id, String name, String serverRelativeUrl,
            CtlObject parent, ICtlProvider ctlProvider, ISerializerProvider serializerProvider, object arg)
        {
            // Arguments are stored as given; m_children and m_prop stay null here and are filled
            // on the first Children or Property read.
            m_id = id;
            m_name = name;
            m_serverRelativeUrl = serverRelativeUrl;
            m_parent = parent;
            m_ctlProvider = ctlProvider;
            m_serializerProvider = serializerProvider;
            m_arg = arg;
        }

        public Guid Id
        {
            get { return m_id; }
        }

        /// <summary>
        /// 目录树对象是否有孩子节点
        /// </summary>
        public virtual bool HasChild
        {
            // Reading HasChild loads Children, so the first call on a node triggers a provider
            // query, and later calls reuse the cached list.
            get { return this.Children.Count > 0; }
        }

        /// <summary>
        /// 目录树对象的孩子节点（延迟加载）
        /// </summary>
        public abstract List<CtlObject> Children
        { get; }

        /// <summary>
        /// 目录树节目显示的名称
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// 目录树对象的属性（延迟加载）
        /// </summary>
        public abstract CtlProperty Property
        { get; }

        /// <summary>
        /// 目录树对象的ServerRelativeUrl（含义参考SP）
        /// </summary>
        public string ServerRelativeUrl
        {
            get { return m_serverRelativeUrl; }
        }

        /// <summary>
        /// 目录树对象的数据体大小（这个属性，目前只对文件对象有效）
        /// </summary>
        public virtual UInt64 Size
        {
            // Only CtlFile and its subclass override this, so every other node kind reports zero.
            get { return 0; }
        }

        /// <summary>
        /// 目录树对象的类型（具体与系统包含的2种类型有关系）
        /// </summary>
        public abstract CatalogItemType CtlType
        { get; }

        /// <summary>
        /// 判断某个目录树对象是否可以成为某个目录树的父亲对象
        /// </summary>
        /// <param name="son">孩子对象</param>
        /// <param name="parent">父亲对象</param>
        /// <returns>可以为true，不可以为false</returns>
        public static bool CanBeParent(CtlObject son, CtlObject parent)
        {
            // Parent type decides the rule. An Application takes only a Site, a Site only a Web,
            // and a Web takes a Web or a List. A List or Folder takes only CtlDoc nodes with
            // compatible lists, and any other parent type gets false. A null parent throws here.
            CatalogItemType parentType = parent.CtlType;

            switch (parentType)
            {
                case CatalogItemType.Application:
                    return son.CtlType == CatalogItemType.Site;
                case CatalogItemType.Site:
                    return son.CtlType == CatalogItemType.Web;
                case CatalogItemType.Web:
                    return ((son.CtlType == CatalogItemType.Web) ||
                            (son.CtlType == CatalogItemType.List));
                case CatalogItemType.List:
                case CatalogItemType.Folder:
                    // Non-doc nodes, such as a Web, can never sit under a List or Folder.
                    if (son is CtlDoc)
                    {
                        CtlList sonList = (son as CtlDoc).ParentList;
                        // A List parent is compared as itself, and a Folder parent by its owning
                        // list. Both ParentList reads throw if no CtlList ancestor exists.
                        // Example: a file from a generic list with template type 100 may go under
                        // a folder only if that folder's list also has template 100, unless both
                        // lists are document libraries.
                        CtlList parentList = (parent is CtlList) ? (parent as CtlList) : (parent as CtlFolder).ParentList;
                       
                        // 如果都是FileLibrary（文档库，或称文件夹集合基础模板），那么则可以，
                        // 因为文档库的所有Doc数据是放在Docs表中的
                        if(sonList.BaseType == ListBaseType.DocumentLibrary &&
                            parentList.BaseType == ListBaseType.DocumentLibrary)
                            return true;

                        // 否则，必须二者的模板类型一致
                        return (sonList.TemplateType == parentList.TemplateType);
                    }
                    return false;
            }
            // File, FileVersion, Service, ServiceInstance and any other parent type fall through
            // here and reject every child.
            return false;
        }
        /// <summary>
        /// 目录树对象的父亲对象
        /// </summary>
        public CtlObject Parent
        {
            get { return m_parent; }
        }
        /// <summary>
        /// 目录树对象的父亲站点对象
        /// </summary>
        public CtlSite ParentSite
        {
            get
            {
                // The walk starts at this node, so a CtlSite returns itself. Unlike ParentList and
                // ParentWeb, it returns null instead of throwing when no site ancestor exists.
                CtlObject counter = this;
                while (counter != null && !(counter is CtlSite))
                    counter = counter.Parent;
                if (counter == null)
                    return null;
                return counter as CtlSite;
            }
        }
        // 目录树对象所属的目录树结构服务提供程序
        public ICtlProvider CtlProvider
        {
            // Replacing the provider affects only this node's later lazy loads. Children already
            // cached keep the provider they were constructed with.
            set { m_ctlProvider = value; }
            get { return m_ctlProvider; }
        }
        // 目录树对象所属的序列化服务提供程序
        public ISerializerProvider SerializerProvider
        {
            set { m_serializerProvider = value; }
            get { return m_serializerProvider; }
        }

        /// <summary>
        /// Only the children cache is cleared; a cached m_prop survives and is not reloaded.
        /// </summary>
        public void reflushChildren()
        {
            m_children = null;
        }
    }

    /// <summary>
    /// 表示SP系统中的一个服务实例
    /// </summary>
    public class CtlServiceInstance : CtlObject
    {
        /// <summary>
        /// The serializer provider is taken from the parent, so this constructor needs a non-null
        /// parent.
        /// </summary>
        public CtlServiceInstance(Guid id, String name, String serverRelativeUrl,
            CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        { }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.ServiceInstance; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                // The provider is asked once; an empty list is cached too, so it is not re-queried
                // until reflushChildren.
                if (m_children == null)
                    m_children = CtlProvider.GetServiceInstanceChilds(this, m_arg);
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetServiceInstanceProperty(this, m_arg);
                return m_prop;
            }
        }
    }

    /// <summary>
    /// 某个Doc目录树对象的基类
    /// </summary>
    public abstract class CtlDoc : CtlObject
    {
        internal const int InvalidDoclibRowId = -1;
        internal const int FolderUIVersion = 512;
        internal const int ListItemUIVersion = 512;

        // 其父目录信息
        private string m_dirName;
        // 其对应名称信息
        private string m_leafName;
        // 其UI版本信息
        private int m_uiVersion;

        /// <summary>
        /// DirName and LeafName are not passed in; they are split from serverRelativeUrl on first
        /// use.
        /// </summary>
        public CtlDoc(Guid id, String name, int uiVersion, String serverRelativeUrl,
                        CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        {
            m_uiVersion = uiVersion;
        }


        public CtlList ParentList
        {
            get
            {
                // The search starts at the parent, not at this node. It throws a plain Exception
                // when the chain has no CtlList, so doc nodes must be built under a list.
                for (CtlObject p = m_parent; p != null; p = p.Parent)
                {
                    if (p is CtlList)
                        return (p as CtlList);
                }
                throw new Exception(
                    String.Format("Not found parent list. Current Type: {0}",
                    this.CtlType));
            }
        }

        public CtlWeb ParentWeb
        {
            get
            {
                for (CtlObject p = m_parent; p != null; p = p.Parent)
                {
                    if (p is CtlWeb)
                        return (p as CtlWeb);
                }
                throw new Exception(
                    String.Format("Not found parent web. Curretn Type: {0}",
                    this.CtlType));
            }
        }

        /// <summary>
        /// 目录树对象对应的SP内部的DirName属性
        /// </summary>
        public string DirName
        {
            get
            {
                // One split fills both m_dirName and m_leafName, so reading either property also
                // caches the other.
                if (null == m_dirName)
                    UrlUtil.GetDirAndLeafName(m_serverRelativeUrl, out m_dirName, out m_leafName);
                return m_dirName;
            }
        }

        /// <summary>
        /// 目录树对象对应的SP内部的LeafName属性
        /// </summary>
        public string LeafName
        {
            get
            {
                if (null == m_leafName)
                    UrlUtil.GetDirAndLeafName(m_serverRelativeUrl, out m_dirName, out m_leafName);
                return m_leafName;
            }
        }

        /// <summary>
        /// 目录树对象对应的SP内部的UIVersionString信息
        /// </summary>
        public string UIVersionString
        {
            // This value is recomputed from m_uiVersion on every read and not cached.
            get { return ContentDBUtil.ToUIVersionString(m_uiVersion); }
        }
        /// <summary>
        /// 目录树对象的UIVersion信息
        /// </summary>
        public int UIVersion
        {
            get { return m_uiVersion; }
        }

        /// <summary>
        /// 对表示Form的Item名称做特别处理（暂时不进行额外处理）
        /// </summary>
        /// <param name="sqlSess"></param>
        public void ResetNameFromFieldsTitle(SqlSession sqlSess)
        {
            // Document library items and folders keep the name they were built with. Only
            // non-folder items of other list types get their name replaced.
            if (this.ParentList.BaseType == ListBaseType.DocumentLibrary)
                return;

            if (this.CtlType == CatalogItemType.Folder)
                return;

            // 取出列表的名字
            CtlWeb pWeb = this.ParentWeb;
            // The new name is looked up by site id, web id and the split URL parts. ParentWeb
            // throws if the node has no CtlWeb ancestor.
            m_name = ListItemFieldsHelper.GetListItemNameO14(
                pWeb.Site.Id, pWeb.Id, this.DirName, this.LeafName);
        }
    }

    /// <summary>
    /// 某个文件的目录树对象类型
    /// </summary>
    public class CtlFile : CtlDoc
    {

        // 文件的大小属性
        private UInt64 m_size;

        public CtlFile(Guid id, String name, int uiVersion, UInt64 size, String serverRelativeUrl,
                        CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, uiVersion, serverRelativeUrl, parent, ctlProvider, arg)
        {
            m_size = size;
        }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.File; }
        }

        /// <summary>
        /// Children of a file are its versions, so this loads the version list through
        /// GetFileChilds on first call.
        /// </summary>
        public override bool HasChild
        {
            get { return this.Children.Count > 0; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                    m_children = m_ctlProvider.GetFileChilds(this, m_arg);
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetFileProperty(this, m_arg);
                return m_prop;
            }
        }

        public override UInt64 Size
        {
            get { return m_size; }
        }

    }

    /// <summary>
    /// 某个文件的某个版本的目录树对象类型
    /// </summary>
    public class CtlFileVersion : CtlFile
    {
        /// <summary>
        /// The version number is stored as the UI version, so UIVersionString names this particular
        /// version.
        /// </summary>
        public CtlFileVersion(Guid id, String name, int version, UInt64 size, String serverRelativeUrl,
                               CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, version, size, serverRelativeUrl, parent, ctlProvider, arg)
        {
            // 空
        }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.FileVersion; }
        }

        /// <summary>
        /// This hides rather than overrides. Through a CtlFile or CtlObject reference the inherited
        /// HasChild runs, and it still yields false because Children below is always empty.
        /// </summary>
        public new bool HasChild
        {
            get { return false; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                // Versions have no children; an empty list is created without asking the provider.
                if (m_children == null)
                    m_children = new List<CtlObject>();
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetFileProperty(this, m_arg);
                return m_prop;
            }
        }
    }

    /// <summary>
    /// 表示服务对象（仅具有存储功能、与服务实例无任何关系，会作为某个节点的父亲对象存在）的目录对象类型
    /// </summary>
    public class CtlService : CtlObject
    {

        /// <summary>
        /// The serializer provider comes from the parent, so a null parent throws here.
        /// </summary>
        public CtlService(Guid id, String name, String serverRelativeUrl,
            CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        { }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Service; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                    m_children = m_ctlProvider.GetServiceChilds(this, m_arg);
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetServiceProperty(this, m_arg);
                return m_prop;
            }
        }
    }

    /// <summary>
    /// Web对象类型
    /// </summary>
    public class CtlWeb : CtlObject
    {
        private int m_webTemplate;

        /// <summary>
        /// The web template number is kept as given and exposed unchanged by WebTemplate.
        /// </summary>
        public CtlWeb(Guid id, String name, String serverRelativeUrl, int webTemplate,
            CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, serverRelativeUrl, parent, ctlProvider, parent.SerializerProvider, arg)
        {
            m_webTemplate = webTemplate;
        }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Web; }
        }

        public int WebTemplate
        {
            get { return m_webTemplate; }
        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                    m_children = CtlProvider.GetWebChilds(this, m_arg);

                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetWebProperty(this, m_arg);
                return m_prop;
            }
        }

        /// <summary>
        /// The search starts at the parent and throws DLException when no CtlSite is found above
        /// this web.
        /// </summary>
        public CtlSite Site
        {
            get
            {
                for (CtlObject p = m_parent; p != null; p = p.Parent)
                {
                    if (p is CtlSite)
                        return (p as CtlSite);
                }
                throw new DLException("Catalog Object is invalid");
            }
        }

        public CtlWeb RootWeb
        {
            // This relies on the site's first child being its root web. Reading it loads the
            // site's children if needed, throws if the site has none, and yields null if index 0
            // is not a CtlWeb.
            get { return this.Site.Children[0] as CtlWeb; }
        }
    }

    /// <summary>
    /// 某个Folder对象类型
    /// </summary>
    public class CtlFolder : CtlDoc
    {
        /// <summary>
        /// The serializer provider comes from the parent (via CtlDoc), and children are loaded
        /// through GetFolderChilds on first access.
        /// </summary>
        public CtlFolder(Guid id, String name, int uiVersion, String serverRelativeUrl,
            CtlObject parent, ICtlProvider ctlProvider, object arg)
            : base(id, name, uiVersion, serverRelativeUrl, parent, ctlProvider, arg)
        { }

        public override CatalogItemType CtlType
        {
            get { return CatalogItemType.Folder; }

        }

        public override List<CtlObject> Children
        {
            get
            {
                if (m_children == null)
                    m_children = CtlProvider.GetFolderChilds(this, m_arg);
                return m_children;
            }
        }

        public override CtlProperty Property
        {
            get
            {
                if (m_prop == null)
                    m_prop = m_ctlProvider.GetFolderProperty(this, m_arg);
                return m_prop;
            }
        }
    }
}
