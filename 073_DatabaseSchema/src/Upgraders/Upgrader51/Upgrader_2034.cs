/*
 * Grants three new status tree rights and a report right. Each right is first registered in the
 * RoleTypes list of its module XML file, then given in the database to every group that already
 * holds the status tree edit role. Group ids are collected with a select, and the reader is
 * disposed before the insert queries run. The inserts add one row per right and group, outside any
 * transaction.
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
    public class Upgrader_2034 : UpgradeStep
    {
        public Upgrader_2034()
            : base(2034)
        {

        }


        /// <summary>
        /// Loads the module file, makes sure a RoleTypes element exists as a child of the root, and
        /// appends an item with the right unless one with that exact text is present. The file is
        /// saved only when an item is added, and a missing file is skipped. The right is placed
        /// inside a single-quoted XPath literal, so it must not itself contain a single quote.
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
                    // PrependChild puts the new list before the root's other children; a freshly
                    // created list is empty, so the right is always added and the file saved.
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
            AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-EditDisabledGroupsRole");
            AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-EditServiceWindowsRole");
            AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-EditBusinessViewsRole");
            AddRightTo("Reports.Core.module", "LORVATRO.Interfaces-ReportRole");

            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                SelectQuery q = new SelectQuery();
                q.AddColumn(Sec_RolesInGroup.DBSchema.GroupId);
                q.AddFrom(Sec_RolesInGroup.DBSchema.Table);
                // ParameterValue(0) stands for the first value passed to ExecuteReader after the
                // connection, here the edit role name.
                q.AddWhere(Sec_RolesInGroup.DBSchema.RoleName, MatchType.Exactly, new ParameterValue(0));

                List<int> hadEditRole = new List<int>();
                using (IDataReader reader = q.ExecuteReader(conn, "LORVATRO.Interfaces-EditStatusTreeRole"))
                {
                    while (reader.Read())
                    {
                        int groupId = reader.GetInt32(0);
                        // A group listed more than once is kept only once: rows for groups 3, 3
                        // and 7 give [3, 7] and eight inserts below.
                        if (!hadEditRole.Contains(groupId))
                        {
                            hadEditRole.Add(groupId);
                        }
                    }
                }

                // we will give all those groups also the new rights
                foreach (int groupId in hadEditRole)
                {
                    InsertQuery iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-EditDisabledGroupsRole");
                    iq.ExecuteNonQuery(conn);

                    iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-EditServiceWindowsRole");
                    iq.ExecuteNonQuery(conn);

                    iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-ReportRole");
                    iq.ExecuteNonQuery(conn);

                    iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId);
                    iq.AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-EditBusinessViewsRole");
                    iq.ExecuteNonQuery(conn);
                }
            }
        }
    }
}
