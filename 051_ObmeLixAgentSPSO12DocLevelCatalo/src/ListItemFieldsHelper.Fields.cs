using System;
using System.Data.SqlClient;

namespace ObmeLix.Agent.SPSO12.DocLevel.Catalog
{
    public partial class ListItemFieldsHelper
    {
        /// <summary>
        /// The field definitions of a list as stored with it (tp_Fields), or null when the list is
        /// not in the database.
        /// </summary>
        public static string GetListFieldsString(SqlSession sqlSess, Guid listId, Guid webId)
        {
            SqlCommand sqlcmd = sqlSess.CreateSqlCommand("select tp_Fields from Lists where tp_ID=@ListId and tp_WebId=@WebId");
            sqlcmd.Parameters.AddWithValue("@ListId", listId);
            sqlcmd.Parameters.AddWithValue("@WebId", webId);
            return sqlcmd.ExecuteScalar() as string;
        }
    }
}
