/*
 * Collects the storage columns behind list item fields and joins them into a SQL column list.
 * AddNewList reads a list's field schema XML and appends a ListItemField or ListItemLookupField
 * for each field that passes its filters, tracking how many storage rows the fields span.
 * GenerateSqlColumnNames then joins the column names. SetNewList clears the fields, the dedup
 * table and the cached string before loading, while AddNewList alone keeps adding to what is
 * already there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;

namespace ObmeLix.Agent.SPSO12.DocLevel.Export
{
	class ListItemFieldHelper
	{
		private bool m_bListAccessDenied;
		private Guid m_ListId;
		private List<ListItemField> m_List = new List<ListItemField>();
		/// <summary>
		/// Holds the column names already written by GenerateSqlColumnNames. Only the keys matter;
		/// the stored value is a placeholder.
		/// </summary>
		private Hashtable m_Added = new Hashtable();
		/// <summary>
		/// Holds one more than the largest RowOrdinal seen, so fields on ordinals 0 and 2 give 3.
		/// </summary>
		private int m_Rows;
		private StringBuilder m_ColumnNames;

		internal ListItemFieldHelper()
		{
		}

		public void AddNewList(Guid webId, Guid listId, ExportContext context)
		{
			this.m_ListId = listId;
			DLRList list = context.GetList(new ListKey(webId, listId));

			string fieldsSchemaXml = list.GetFieldsSchemaXml(context.TemplateManager);
			XmlParserContext parserContext = new XmlParserContext(null, null, null, XmlSpace.None);
			XmlTextReader reader = null;

			reader = new XmlTextReader(fieldsSchemaXml, XmlNodeType.Element, parserContext);
			while (reader.Read())
			{
				if (reader.IsStartElement("Field"))
				{
					bool bMultiple = false;

					string strColName = string.Empty;
					string strColName2 = string.Empty;
					int rowOrdinal = 0;
					Guid listIdToBind = Guid.Empty;

					if (reader.MoveToAttribute("Type"))
					{
						string strType = reader.GetAttribute("Type");
						if (strType == "Calculated" || strType == "Computed")
						{
							continue;
						}
					}
					if (reader.MoveToAttribute("ColName"))
					{
						strColName = reader.Value;
						if (!string.IsNullOrEmpty(strColName))
						{
							char c = strColName[strColName.Length - 1];
							// Only fields whose ColName ends in a digit are kept. A ColName2 that
							// also ends in a digit marks the field as using two columns, for
							// example ColName int1 with ColName2 int2.
							if (c >= '0' && c <= '9')
							{
								if (reader.MoveToAttribute("ColName2"))
								{
									strColName2 = reader.Value;
									if (!string.IsNullOrEmpty(strColName2))
									{
										c = strColName2[strColName2.Length - 1];
										if (c >= '0' && c <= '9')
										{
											bMultiple = true;
										}
									}
								}
								if (reader.MoveToAttribute("RowOrdinal"))
								{
									rowOrdinal = Int32.Parse(reader.Value, NumberFormatInfo.InvariantInfo);
								}
								reader.MoveToAttribute("Name");
								string name = reader.Value;
								if (reader.MoveToAttribute("ID"))
								{
									listIdToBind = new Guid(reader.Value);
								}
								string fieldType = reader.GetAttribute("Type");
								DLFieldType dlFieldType;
								if (!string.IsNullOrEmpty(fieldType))
								{
									dlFieldType = DLField.GetFieldType(fieldType);
								}
								else
								{
									dlFieldType = DLFieldType.Invalid;
								}
								ListItemField field;
								// Lookup and User fields become ListItemLookupField, which is
								// multi-valued only when Mult is exactly "TRUE". Workflow status
								// and workflow event type fields are dropped.
								if (dlFieldType == DLFieldType.Lookup || dlFieldType == DLFieldType.User)
								{
									string sourceListName = reader.GetAttribute("List");
									string multVal = reader.GetAttribute("Mult");
									bool multi = (multVal != null) && (multVal == "TRUE");
									Guid sourceListId = new Guid(reader.GetAttribute("ID"));

									field = new ListItemLookupField(name, strColName, rowOrdinal, sourceListName, multi, sourceListId);
								}
								else if (dlFieldType == DLFieldType.WorkflowStatus || dlFieldType == DLFieldType.WorkflowEventType)
								{
									continue;
								}
								else
								{
									// eDiscovery List增加3个不能备份的只读List字段,名称/备注/状态,分别对应是"Workflow";"Comments";"Status".
									// 由于不能备份这种字段故过滤掉.
									if (name.StartsWith("Workflow"))
									{
										continue;
									}
									
									field = new ListItemField(name, strColName, rowOrdinal);
									if (listIdToBind != Guid.Empty)
									{
										// Only plain fields take the ID attribute as their Id;
										// lookup fields receive it as the source list id instead.
										field.Id = listIdToBind;
									}
								}
								if (bMultiple)
								{
									field.SqlColumnName2 = strColName2;
								}
								this.m_List.Add(field);
								int tmp = rowOrdinal + 1;
								if (this.m_Rows < tmp)
								{
									this.m_Rows = tmp;
								}
							}
						}
					}
				}
			}
		}

		public string GenerateSqlColumnNames()
		{
			// The builder and m_Added persist between calls, so a second call appends only columns
			// not yet written. For example, fields on nvarchar1, nvarchar1 and int1 yield
			// "nvarchar1,int1,", always ending with a comma.
			if (this.m_ColumnNames == null)
			{
				this.m_ColumnNames = new StringBuilder();
				this.m_Added.Clear();
			}
			for (int i = 0; i < this.m_List.Count; i++)
			{
				ListItemField fld = this.m_List[i];
				ListItemLookupField look = fld as ListItemLookupField;
				// Multi-value lookup fields contribute no column here, including their ColName2.
				if ((look != null) && look.IsMultiValue)
				{
					continue;
				}
				if (!this.m_Added.Contains(fld.SqlColumnName))
				{
					this.m_Added.Add(fld.SqlColumnName, "x");
					this.m_ColumnNames.AppendFormat("{0},", fld.SqlColumnName);
				}
				if (!fld.HasSqlColumnName2 || this.m_Added.Contains(fld.SqlColumnName2))
				{
					continue;
				}
				this.m_Added.Add(fld.SqlColumnName2, "x");
				this.m_ColumnNames.AppendFormat("{0},", fld.SqlColumnName2);
			}
			return this.m_ColumnNames.ToString();
		}

		public void SetNewList(Guid webId, Guid listId, ExportContext context)
		{
			// Setting m_ColumnNames to null makes the next GenerateSqlColumnNames build a fresh
			// string. m_Rows is not cleared, so TotalRows keeps the largest value seen across
			// lists.
			this.m_List.Clear();
			this.m_Added.Clear();
			this.m_ColumnNames = null;
			this.AddNewList(webId, listId, context);
		}

		public List<ListItemField> Fields
		{
			get
			{
				return this.m_List;
			}
		}

		public bool ListAccessDenied
		{
			get
			{
				return this.m_bListAccessDenied;
			}
			set
			{
				this.m_bListAccessDenied = value;
			}
		}

		public Guid ListId
		{
			get
			{
				return this.m_ListId;
			}
		}

		public int TotalRows
		{
			get
			{
				return this.m_Rows;
			}
		}
	}
}
