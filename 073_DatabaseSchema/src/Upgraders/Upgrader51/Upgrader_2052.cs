/*
 * Grants two new view rights for service windows and disabled groups. Both rights are registered
 * in the RoleTypes list of the status tree module XML file, then given in the database to every
 * group that already holds the status tree view role. Distinct group ids are read first, and the
 * inserts start only after the reader is disposed.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Database;
using EPO.Interfaces.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using EPO.Framework;

namespace DatabaseSchema.Upgraders.Upgrader51
{
    public class Upgrader_2052 : UpgradeStep
    {
        public Upgrader_2052()
            : base(2052)
        {

        }

        /// <summary>
        /// Finds or creates RoleTypes under the root, then appends an item for the right only when
        /// no item with that exact text exists, saving the file just in that case; a missing file
        /// is skipped. The right is embedded in a single-quoted XPath literal, so it must contain
        /// no single quote.
        /// </summary>
        private void AddRightTo(string moduleFileName, string right)
        {
            string fileName = EPOApp.ExpandFileName(moduleFileName);
            if (File.Exists(fileName))
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(fileName);

                XmlElement ndRoleTypes = xDoc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;
                if (ndRoleTypes == null) // doesn't exist yet ... create it
                {
                    ndRoleTypes = xDoc.CreateElement("RoleTypes");
                    xDoc.DocumentElement.PrependChild(ndRoleTypes);
                }

                if (ndRoleTypes.SelectSingleNode("item[text()='" + right + "']") == null)
                {
                    XmlElement ndNew = xDoc.CreateElement("item");
                    ndNew.InnerText = right;
                    ndRoleTypes.AppendChild(ndNew);
                    xDoc.Save(fileName);
                }
            }
        }

        public override void Upgrade()
        {
            AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-ViewServiceWindowsRole");
            AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-ViewDisabledGroupsRole");
            
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                SelectQuery q = new SelectQuery();
                q.AddColumn(Sec_RolesInGroup.DBSchema.GroupId);
                q.AddFrom(Sec_RolesInGroup.DBSchema.Table);
                // Parameter 0 is filled from the role name given to ExecuteReader, selecting every
                // row that grants that role.
                q.AddWhere(Sec_RolesInGroup.DBSchema.RoleName, MatchType.Exactly, new ParameterValue(0));

                List<int> hadViewRole = new List<int>();
                using (IDataReader reader = q.ExecuteReader(conn, "LORVATRO.Interfaces-ViewStatusTreeRole"))
                {
                    while (reader.Read())
                    {
                        int groupId = reader.GetInt32(0);
                        // Duplicate rows for one group collapse into a single entry, so each group
                        // gets its two new rights once.
                        if (!hadViewRole.Contains(groupId))
                        {
                            hadViewRole.Add(groupId);
                        }
                    }
                }

                // we will give all those groups also the new rights
                foreach (int groupId in hadViewRole)
                {
                    // Two rows per group, one for each new view right; a group with id 5 receives
                    // both.
                    InsertQuery iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-ViewServiceWindowsRole");
                    iq.ExecuteNonQuery(conn);

                    iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-ViewDisabledGroupsRole");
                    iq.ExecuteNonQuery(conn);
                }
            }
        }
    }
}
