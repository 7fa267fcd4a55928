/*
 * Produces a display name for a list item. GetListItemName uses only the site, web, dirName and
 * leafName arguments: it opens the item through the SharePoint object model and falls back to the
 * leaf name. The remaining methods form a SQL-based path. It parses the list's field schema into
 * pairs of storage columns, builds a column list over the AllUserData table, reads one row joined
 * with Docs, maps column values back to field names, and builds a title from Title or URL plus the
 * leaf name. GetListItemNameO12 chains these steps in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using System.Xml;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Utilities;

namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    public partial class ListItemFieldsHelper
    {
        public static string GetListItemName(SqlSession sqlSess, Guid siteId, Guid webId, Guid listId, string dirName, string leafName, int uiVersion)
        {
            // The sqlSess, listId and uiVersion arguments are not passed on.
            return ListItemFieldsHelper.GetListItemNameO14(siteId, webId, dirName, leafName);
        }

        private static string GetListItemNameO12(SqlSession sqlSess, Guid siteId, Guid webId, Guid listId, string dirName, string leafName, int uiVersion)
        {
            // Each step feeds the next: schema string, then field-to-columns map, then SQL column
            // list, then column values, then field values, then title.
            string sFields = ListItemFieldsHelper.GetListFieldsString(sqlSess, listId, webId);
            IDictionary<string, KeyValuePair<string, string>> listFields = ListItemFieldsHelper.GetFieldColumns(sFields);
            string listFieldString = ListItemFieldsHelper.GetFieldColumnString(listFields);
            IDictionary<string, Object> fieldsValue = ListItemFieldsHelper.GetListItemFieldsValue(
                    sqlSess,
                    listFieldString,
                    leafName,
                    dirName,
                    siteId,
                    uiVersion);
            IDictionary<string, KeyValuePair<Object, Object>> fieldsNameValue = ListItemFieldsHelper.GetFieldsNameAndValue(listFields, fieldsValue);
            string itemName = ListItemFieldsHelper.GetListItemFieldsAsTitle(fieldsNameValue, leafName);
            return itemName;
        }

        public static string GetListItemNameO14(Guid siteId, Guid webId, string dirName, string leafName)
        {
            try
            {
                var retName = leafName;
                // retName is captured by the delegate, so a name found inside the elevated block
                // replaces the leaf name that was preset.
                Microsoft.SharePoint.SPSecurity.RunWithElevatedPrivileges(

                    delegate()
                    {
                        using (SPSite site = new SPSite(siteId))
                        {
                            using (SPWeb web = site.AllWebs[webId])
                            {
                                // The item is looked up by the URL formed from the directory and
                                // leaf names.
                                var item = web.GetListItem(
                                    SPUrlUtility.CombineUrl(dirName, leafName));

                                // A null item or an empty Name keeps the leaf name.
                                if (item != null && !string.IsNullOrEmpty(item.Name))
                                {
                                    retName = item.Name;
                                }
                            }

                        }
                    });

                return retName;
            }
            catch (Exception)
            {
                // Any failure, including a missing site or web, is logged and answered with the
                // leaf name, so callers always get a string back.
                DLLog.Warning("GetListItemNameFromSPS failed. dirName: {0} leafName: {1}", dirName, leafName);
                return leafName;
            }
        }


        /// <summary>
        /// Maps each field's Name to its pair (ColName, ColName2). Only Field or FieldRef elements
        /// with a non-empty Name are kept, and only when at least one of the two attributes is
        /// non-null. A second field with the same Name makes Dictionary.Add throw.
        /// </summary>
        public static Dictionary<string, KeyValuePair<string, string>> GetFieldColumns(string fieldsStr)
        {
            Dictionary<string, KeyValuePair<string, string>> retDict = new Dictionary<string, KeyValuePair<string, string>>();
            XmlNode fieldsXml = CommonUtil.ListFieldsToXml(fieldsStr);
            foreach (XmlNode el in fieldsXml)
            {
                if (el.NodeType == XmlNodeType.Element)
                {
                    if (el.LocalName.Equals("FieldRef") || el.LocalName.Equals("Field"))
                    {
                        string fieldName = CommonUtil.GetAttr(el, "Name");
                        if (!String.IsNullOrEmpty(fieldName))
                        {
                            string column1 = CommonUtil.GetAttr(el, "ColName");
                            string column2 = CommonUtil.GetAttr(el, "ColName2");
                            if ((column1 != null) || (column2 != null))
                            {
                                retDict.Add(fieldName, new KeyValuePair<string, string>(column1, column2));
                            }
                        }
                    }
                }
            }

            return retDict;
        }

        /// <summary>
        /// Each non-empty column name becomes "AllUserData.&lt;column&gt;,". For example, {Title:
        /// (nvarchar1, null), URL: (nvarchar3, ntext2)} gives
        /// "AllUserData.nvarchar1,AllUserData.nvarchar3,AllUserData.ntext2". An empty map gives an
        /// empty string, which makes GetListItemFieldsValue skip its query.
        /// </summary>
        public static string GetFieldColumnString(IDictionary<string, KeyValuePair<string, string>> fieldColumns)
        {
            string retString;
            if (fieldColumns.Count == 0)
            {
                retString = String.Empty;
            }
            else
            {
                StringBuilder retVal = new StringBuilder(512);
                foreach (KeyValuePair<string, KeyValuePair<string, string>> field in fieldColumns)
                {
                    if (!String.IsNullOrEmpty(field.Value.Key))
                    {
                        retVal.Append("AllUserData.");
                        retVal.Append(field.Value.Key);
                        retVal.Append(",");
                    }
                    if (!String.IsNullOrEmpty(field.Value.Value))
                    {
                        retVal.Append("AllUserData.");
                        retVal.Append(field.Value.Value);
                        retVal.Append(",");
                    }
                }
                retString = retVal.ToString();
                // Drops the trailing comma left by the last appended column.
                retString = retString.Remove(retString.Length - 1, 1);
            }

            return retString;
        }

        /// <summary>
        /// Joins the field map with the values read from SQL. The reader reports a selected
        /// "AllUserData.nvarchar1" under the name "nvarchar1", so the bare ColName values match its
        /// keys. A field is added only when at least one of its columns had a non-null value.
        /// </summary>
        public static Dictionary<string, KeyValuePair<object, object>> GetFieldsNameAndValue(IDictionary<string, KeyValuePair<string, string>> fieldsNameToColumnNames, IDictionary<string, object> fieldsColumnNameToValue)
        {
            Dictionary<string, KeyValuePair<Object, Object>> retDic = new Dictionary<string, KeyValuePair<object, object>>();
            foreach (KeyValuePair<string, KeyValuePair<string, string>> field in fieldsNameToColumnNames)
            {
                Object firstValue = null, secondValue = null;
                if (!String.IsNullOrEmpty(field.Value.Key))
                {
                    if (fieldsColumnNameToValue.ContainsKey(field.Value.Key))
                    {
                        firstValue = fieldsColumnNameToValue[field.Value.Key];
                    }
                }
                if (!String.IsNullOrEmpty(field.Value.Value))
                {
                    if (fieldsColumnNameToValue.ContainsKey(field.Value.Value))
                    {
                        secondValue = fieldsColumnNameToValue[field.Value.Value];
                    }
                }
                if ((firstValue != null) || (secondValue != null))
                {
                    retDic.Add(field.Key, new KeyValuePair<Object, Object>(firstValue, secondValue));
                }
            }

            return retDic;
        }

        public static string GetListItemFieldsAsTitle(IDictionary<string, KeyValuePair<Object, Object>> fieldsNameToValues, string leafName)
        {
            Object firstValue = null, secondValue = null;
            // Because GetFieldsNameAndValue omits fields with no values, URL is consulted only
            // when Title has no value at all.
            if (fieldsNameToValues.ContainsKey("Title"))
            {
                firstValue = fieldsNameToValues["Title"].Key;
                secondValue = fieldsNameToValues["Title"].Value;
            }
            else if (fieldsNameToValues.ContainsKey("URL"))
            {
                firstValue = fieldsNameToValues["URL"].Key;
                secondValue = fieldsNameToValues["URL"].Value;
            }

            // The first column takes precedence. For example, a Title of ("Report", null) with
            // leaf "a.docx" gives "Report_a.docx".
            Object retObj = firstValue == null ? secondValue : firstValue;
            if (retObj != null)
            {
                return retObj.ToString() + "_" + leafName;
            }
            else
            {
                return leafName;
            }
        }

        /// <summary>
        /// Reads the given columns for the document row matching the directory, leaf name, site and
        /// UI version. Only the first row is used. NULL columns are left out, and when column names
        /// repeat, the first value is kept.
        /// </summary>
        public static Dictionary<string, Object> GetListItemFieldsValue(
            SqlSession sqlSess,
            string fieldColumnString,
            string leafName,
            string dirName,
            Guid siteId,
            int uiVersion)
        {
            Dictionary<string, Object> retDic = new Dictionary<string, object>();
            if (!String.IsNullOrEmpty(fieldColumnString))
            {
                // The column list is placed directly into the query text, while the path, site and
                // version are bound as parameters. The joins tie each AllUserData row to its Docs
                // row by row id, list id and UI version.
                string sqlCommandText = "select " + fieldColumnString + " from AllUserData, Docs d"
                        + " where AllUserData.tp_Id=d.DoclibRowId and AllUserData.tp_ListId=d.ListId"
                        + " and AllUserData.tp_UIVersion=d.UIVersion"
                        + " and d.DirName=@DirName and d.LeafName=@LeafName and d.SiteId=@SiteId and d.UIVersion=@UIVersion";

                SqlCommand sqlcmd = sqlSess.CreateSqlCommand(sqlCommandText);
                sqlcmd.Parameters.AddWithValue("@DirName", dirName);
                sqlcmd.Parameters.AddWithValue("@LeafName", leafName);
                sqlcmd.Parameters.AddWithValue("@SiteId", siteId);
                sqlcmd.Parameters.AddWithValue("@UIVersion", uiVersion);

                using (SqlDataReader reader = sqlcmd.ExecuteReader())
                {
                    // With no matching row, the result stays empty and the caller falls back to
                    // the leaf name.
                    if (reader.Read())
                    {
                        for (int iField = 0; iField < reader.FieldCount; ++iField)
                        {
                            if (!reader.IsDBNull(iField))
                            {
                                string fieldName = reader.GetName(iField);
                                if (!retDic.ContainsKey(fieldName))
                                {
                                    retDic.Add(fieldName, reader[iField]);
                                }
                            }
                        }
                    }
                }

            }

            return retDic;

        }
    }
}
