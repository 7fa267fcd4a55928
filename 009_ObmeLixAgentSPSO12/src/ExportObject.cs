/*
 * Mutable holder for one object moving through export. It carries the object's identity and
 * location, a deletion flag, content type data, an ordinal, an optional DataSet row and change-log
 * information. It also holds two results filled in by the object helpers, Type and SPObject. Every
 * property is a plain get/set over its field, with no checks.
 */
namespace ObmeLix.Agent.SPSO12
{
    using System;
    using System.Data;

    using ObmeLix.Agent.SPSO12.DocLevel.Export;

    class ExportObject
    {
        Guid m_id;
        string m_url;
        Guid m_parentId;
        bool m_isDeleted;
        DLContentTypeId m_contentTypeId;
        SPObjectType m_typeEnum;
        int m_ordinal;
        string m_parentWebUrl;
        Guid m_parentWebId;
        
        /// <summary>
        /// m_dataSetRow only has meaning together with m_dataSet; until they are set, they are null
        /// and 0.
        /// </summary>
        DataSet m_dataSet;
        int m_dataSetRow;
        Guid m_contentTypeListId;
        bool m_ignoreForExport;

        /// <summary>
        /// RoleAssignmentXExport binds these two as SQL parameters; both hold their type defaults
        /// until set.
        /// </summary>
        private DateTime m_eventTime;
        private long m_changeLogId;
        /// <summary>
        /// Holds the loaded platform object and is null until something sets it; WebObjectHelper
        /// fills it for webs that are not deleted.
        /// </summary>
        private object m_object;
        /// <summary>
        /// Each helper's RetrieveData sets this, whether or not the object is deleted, to
        /// DLContentType, DLRWeb or DLRDeploymentWebStructure.
        /// </summary>
        private Type m_type;

        public string Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Gets or sets parent web id
        /// </summary>
        public Guid ParentWebId
        {
            get { return m_parentWebId; }
            set { m_parentWebId = value; }
        }

        /// <summary>
        /// Gets or sets content type list ID
        /// </summary>
        public Guid ContentTypeListId
        {
            get { return m_contentTypeListId; }
            set { m_contentTypeListId = value; }
        }

        public Guid ParentId
        {
            get { return m_parentId; }
            set { m_parentId = value; }
        }

        /// <summary>
        /// Gets or sets whether or not is deleted
        /// </summary>
        public bool IsDeleted
        {
            get { return m_isDeleted; }
            set { m_isDeleted = value; }
        }

        public DLContentTypeId ContentTypeId
        {
            get { return m_contentTypeId; }
            set { m_contentTypeId = value; }
        }

        public SPObjectType TypeEnum
        {
            get { return m_typeEnum; }
            set { m_typeEnum = value; }
        }

        public int Ordinal
        {
            get { return m_ordinal; }
            set { m_ordinal = value; }
        }

        /// <summary>
        /// Get or set parent web url
        /// </summary>
        public string ParentWebUrl
        {
            get { return m_parentWebUrl; }
            set { m_parentWebUrl = value; }
        }

        public DataSet DataSet
        {
            get { return m_dataSet; }
            set { m_dataSet = value; }
        }

        public int DataSetRow
        {
            get { return m_dataSetRow; }
            set { m_dataSetRow = value; }
        }

        public bool IgnoreForExport
        {
            get { return m_ignoreForExport; }
            set { m_ignoreForExport = value; }
        }

        public Type Type
        {
            get { return m_type; }
            set { m_type = value; }
        }

        public DateTime EventTime
        {
            get { return m_eventTime; }
            set { m_eventTime = value; }
        }

        public long ChangeLogId
        {
            get { return m_changeLogId; }
            set { m_changeLogId = value; }
        }

        public object SPObject
        {
            get { return m_object; }
            set { m_object = value; }
        }
    }
}
