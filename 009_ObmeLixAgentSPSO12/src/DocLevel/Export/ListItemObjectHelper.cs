/*
 * Loads list item data for export. RetrieveData first points the shared static field helper at the
 * item's list and then has the base class fetch the item's row. Batches come from
 * proc_DeplGetListItemData, with the field helper supplying the @Columns list. Each batch is
 * loaded into a DataSet of nine named tables tied together by relations, and the base class walks
 * its first table using m_currentRow and m_currentRowCount. Because s_FieldHelper is static, every
 * instance shares one current list, and SetNewList must run before a batch query is built.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
    /// <summary>
    /// ListItemObjectHelper
    /// </summary>
    internal class ListItemObjectHelper : ObjectHelper
    {
        private Guid m_listId;
        /// <summary>
        /// Shared by every instance; it is rebuilt only when an item from a different list arrives.
        /// </summary>
        private static ListItemFieldHelper s_FieldHelper;

        /// <summary>
        /// Protected constructor for a derived class
        /// </summary>
        protected ListItemObjectHelper()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ListItemObjectHelper class.
        /// </summary>
        public ListItemObjectHelper(ExportContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Get next batch.
        /// </summary>
        protected override void GetNextBatch()
        {
            SqlCommand cmd = GetNextBatchQuery();
            using (SqlDataReader reader = cmd.ExecuteReader())
            {
                // Names are given to result sets in the order they arrive. The relations below
                // reach tables and columns by position, so the procedure must return its sets and
                // columns in this exact layout.
                string[] tableNames = new string[] {
                    "ObjectMetaData", 
                    "FieldsTable",
                    "MVLFields",
                    "VersionTable",
                    "FieldVersionTable",
                    "MVLFieldVersion", 
                    "LinksTable", 
                    "Attachments",
                    "EventReceivers"};
                m_dataCache = new DataSet();
                m_dataCache.Locale = CultureInfo.InvariantCulture;
                m_dataCache.Load(reader, LoadOption.OverwriteChanges, tableNames);

                // Each relation is added with default constraints, so the parent key column must
                // be unique. Every child key value must also have a matching parent row, or the
                // add throws.
                m_dataCache.Relations.Add("ListItemRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[1].Columns[0]);

                m_dataCache.Relations.Add("ListItemMvlRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[2].Columns[0]);

                m_dataCache.Relations.Add("ListItemVersionRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[3].Columns[0]);

                // Version rows are matched on a two-column key: columns 0 and 8 of VersionTable
                // against columns 0 and 3 of FieldVersionTable, and against columns 0 and 4 of
                // MVLFieldVersion below.
                m_dataCache.Relations.Add("ListItemVersionFieldVersionRelation",
                    new DataColumn[] { m_dataCache.Tables[3].Columns[0], m_dataCache.Tables[3].Columns[8] },
                    new DataColumn[] { m_dataCache.Tables[4].Columns[0], m_dataCache.Tables[4].Columns[3] });

                m_dataCache.Relations.Add("ListItemMvlVersionFieldVersionRelation",
                    new DataColumn[] { m_dataCache.Tables[3].Columns[0], m_dataCache.Tables[3].Columns[8] },
                    new DataColumn[] { m_dataCache.Tables[5].Columns[0], m_dataCache.Tables[5].Columns[4] });

                m_dataCache.Relations.Add("LinksRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[6].Columns[0]);

                m_dataCache.Relations.Add("AttachmentsRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[7].Columns[0]);

                // Event receivers join on column 13 of their table, not on column 0 as the other
                // child tables do.
                m_dataCache.Relations.Add("EventReceiversRelation",
                    m_dataCache.Tables[0].Columns[0],
                    m_dataCache.Tables[8].Columns[13]);

                // Resetting the row cursor tells the base class to walk the new batch from its
                // first row.
                m_currentRowCount = m_dataCache.Tables[0].Rows.Count;
                m_currentRow = 0;
            }
        }

        /// <summary>
        /// get next Batch query
        /// Need to initialize s_FieldHelper before generating this query
        /// </summary>
        protected override SqlCommand GetNextBatchQuery()
        {
            // Reads s_FieldHelper without a null check. RetrieveData calls SetNewList before
            // RetrieveDataFromDatabase so that the helper exists and describes the current list.
            SqlCommand cmd = m_context.SqlSession.CreateSqlCommand();
            cmd.CommandText = "exec proc_DeplGetListItemData @SiteId, @LastOrdinal, @VersionSetting, @ListId, @Columns";

            cmd.Parameters.Add(new SqlParameter("@SiteId", SqlDbType.UniqueIdentifier));
            cmd.Parameters["@SiteId"].Value = m_context.Site.ID;

            cmd.Parameters.Add(new SqlParameter("@LastOrdinal", SqlDbType.Int));
            cmd.Parameters["@LastOrdinal"].Value = m_lastObjectOrdinal;

            cmd.Parameters.Add(new SqlParameter("@VersionSetting", SqlDbType.Int));
            // The export's version setting is sent as its integer enum value.
            cmd.Parameters["@VersionSetting"].Value = (int)m_context.ExportSettings.IncludeVersions;

            cmd.Parameters.Add(new SqlParameter("@ListId", SqlDbType.UniqueIdentifier));
            cmd.Parameters["@ListId"].Value = m_listId;

            // The generated column list is declared as NVarChar with a size of 1700.
            cmd.Parameters.Add(new SqlParameter("@Columns", SqlDbType.NVarChar, 1700));
            cmd.Parameters["@Columns"].Value = s_FieldHelper.GenerateSqlColumnNames();

            return cmd;
        }

        /// <summary>
        /// RetrieveData
        /// </summary>
        public override void RetrieveData(ExportObject exportObject)
        {
            // Deleted items skip the database entirely and only get their type set; every item,
            // deleted or not, is typed DLRListItem.
            if (exportObject == null)
            {
                throw new ArgumentNullException("exportObject");
            }

            if (!exportObject.IsDeleted)
            {
                m_listId = exportObject.ParentId;
                SetNewList(exportObject.ParentWebId, exportObject.ParentId, m_context);
                RetrieveDataFromDatabase(exportObject);
            }
            exportObject.Type = typeof(DLRListItem);
        }

        /// <summary>
        /// Init FieldHelper.
        /// </summary>
        internal static void SetNewList(Guid webId, Guid listId, ExportContext context)
        {
            // Example: items A and B from list L1 followed by C from list L2 reconfigure the
            // helper twice, once for L1 and once for L2. B reuses the L1 setup.
            if (s_FieldHelper == null)
            {
                s_FieldHelper = new ListItemFieldHelper();
            }

            if (s_FieldHelper.ListId != listId)
            {
                s_FieldHelper.SetNewList(webId, listId, context);
            }
        }

        /// <summary>
        /// FieldHelper.
        /// </summary>
        internal static ListItemFieldHelper FieldHelper
        {
            // Null until SetNewList has run at least once.
            get { return s_FieldHelper; }
        }
    }
}
