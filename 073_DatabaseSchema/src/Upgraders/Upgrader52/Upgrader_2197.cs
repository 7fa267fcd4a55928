/*
 * Grants the new notes roles wherever status tree roles already exist, in two places: the role
 * list of the status tree module file and the group-role rows in the database. AddRightTo edits
 * the XML file first. Upgrade then reads every group holding the view status tree role and inserts
 * the view notes role for each, and repeats the same read-then-insert pass for the edit roles.
 * Both passes share one open connection and one select query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Framework;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52
{
  public class Upgrader_2197 : UpgradeStep
  {
    public Upgrader_2197() :
      base(2197)
    {
    }

    /// <summary>
    /// Does nothing when the expanded file does not exist; otherwise it loads the file, makes sure
    /// the root has a RoleTypes child and adds an item whose text equals right.
    /// </summary>
    private void AddRightTo(string moduleFileName, string right)
    {
      //Load the module file to see if the right exists
      string roleList = EPOApp.ExpandFileName(moduleFileName);

      if (System.IO.File.Exists(roleList))
      {
        XmlDocument doc = new XmlDocument();

        doc.Load(roleList);

        //RoleTypes
        XmlElement roleTypes = doc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;

        // A missing RoleTypes element is created and placed first under the root, so the right can
        // still be added.
        if (roleTypes == null)
        {
          roleTypes = doc.CreateElement("RoleTypes");

          doc.DocumentElement.PrependChild(roleTypes);
        }

        // The file is saved only when the item is new, so a second run leaves the file unchanged.
        if (roleTypes.SelectSingleNode("item[text()='" + right + "']") == null)
        {
          //IRole
          XmlElement iRole = doc.CreateElement("item");
          iRole.InnerText = right;

          roleTypes.AppendChild(iRole);

          doc.Save(roleList);
        }
      }
    }

    public override void Upgrade()
    {
      //Add new Notes rights to the StatusTree.module
      AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-ViewNotesRole");
      AddRightTo("LORVATRO.Plugin.StatusTree.module", "LORVATRO.Interfaces-EditNotesRole");

      //Add new Notes rights to the users with Status Tree rights
      using (SqlConnection connection = SqlConnection.CreateFromServer())
      {
        connection.Open();

        // ParameterValue(0) stands for the role name passed later to ExecuteReader, so the same
        // query serves both passes.
        SelectQuery q = new SelectQuery()
          .AddColumn(Sec_RolesInGroup.DBSchema.GroupId)
          .AddFrom(Sec_RolesInGroup.DBSchema.Table)
          .AddWhere(Sec_RolesInGroup.DBSchema.RoleName, MatchType.Exact, new ParameterValue(0));
        List<int> groupIds = new List<int>();

        using (IDataReader idr = q.ExecuteReader(connection,
          "LORVATRO.Interfaces-ViewStatusTreeRole"))
        {
          while (idr.Read())
          {
            int groupId = idr.GetInt32(0);

            // A group listed more than once for the role still gets a single insert.
            if (!groupIds.Contains(groupId))
            {
              groupIds.Add(groupId);
            }
          }
        }

        // The inserts start only after the reader has been disposed, which leaves the shared
        // connection free for them.
        foreach (int groupId in groupIds)
        {
          InsertQuery iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table)
            .AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId)
            .AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-ViewNotesRole");
          iq.ExecuteNonQuery(connection);
        }

        //EditStatusTreeRole
        groupIds.Clear();

        using (IDataReader idr = q.ExecuteReader(connection,
          "LORVATRO.Interfaces-EditStatusTreeRole"))
        {
          while (idr.Read())
          {
            int groupId = idr.GetInt32(0);

            if (!groupIds.Contains(groupId))
            {
              groupIds.Add(groupId);
            }
          }
        }

        foreach (int groupId in groupIds)
        {
          InsertQuery iq = new InsertQuery(Sec_RolesInGroup.DBSchema.Table)
            .AddSet(Sec_RolesInGroup.DBSchema.GroupId, groupId)
            .AddSet(Sec_RolesInGroup.DBSchema.RoleName, "LORVATRO.Interfaces-EditNotesRole");
          iq.ExecuteNonQuery(connection);
        }
      }
    }
  }
}
