/*
 * Makes sure the plugin module file lists the web client view role under RoleTypes, then sets
 * START to 0 and End to 86399 on the weekly shifts of the service window named '24 x 7'. The XML
 * edit comes before the database work, and the same update text is used for both dialects.
 */
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Xml;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader90
{
	public class Upgrader_4794: UpgradeStep
	{
		public Upgrader_4794():base(4794) {}
		
		/// <summary>
		/// The subquery must yield at most one Id: no window with that name updates no rows, and
		/// more than one makes the scalar subquery fail.
		/// </summary>
		private static readonly string fbSqlScript1 = "update SW_WEEKLYSHIFT set SW_WEEKLYSHIFT.\"START\"=0, SW_WEEKLYSHIFT.\"End\"=86399 where SW_WEEKLYSHIFT.SERVICEWINDOWID=(Select SW_SERVICEWINDOW.ID from SW_SERVICEWINDOW where SW_SERVICEWINDOW.NAME='24 x 7')";
		private static readonly string msSqlScript1 = "update SW_WEEKLYSHIFT set SW_WEEKLYSHIFT.\"START\"=0, SW_WEEKLYSHIFT.\"End\"=86399 where SW_WEEKLYSHIFT.SERVICEWINDOWID=(Select SW_SERVICEWINDOW.ID from SW_SERVICEWINDOW where SW_SERVICEWINDOW.NAME='24 x 7')";

		public override void Upgrade()
		{
			string moduleFile = EPOApp.ExpandFileName("LORVATRO.Plugin.WCF.Module");
			if (File.Exists(moduleFile))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(moduleFile);
				
				XmlElement configurationElement = doc.DocumentElement.SelectSingleNode("RoleTypes") as XmlElement;
				if (configurationElement != null)
				{
					XmlNodeList rolenameList = configurationElement.ChildNodes;
					bool hasWCFRole = false;
					// Each child's InnerText is compared exactly and case-sensitively; the role is
					// appended and the file saved only when no child matches, so running the step
					// again leaves the file unchanged.
					foreach(XmlNode module in rolenameList)
					{
						if(module.InnerText == "LORVATRO.Interfaces-WebClientViewRole")
						{
							hasWCFRole = true;
							break;
						}
					}
					if(!hasWCFRole)
					{
						XmlNode item = doc.CreateElement("item");
						item.InnerText = "LORVATRO.Interfaces-WebClientViewRole";
						
						configurationElement.AppendChild(item);
						doc.Save(moduleFile);
					}
				}
			}
			
			using(SqlConnection connection = SqlConnection.CreateFromServer())
			{
				connection.Open();
				List<string> scripts = new List<string>();
				if(connection.SqlDialect is EPO.Database.Sql.Dialects.FirebirdDialect)
				{
					scripts.Add(fbSqlScript1);
				}
				else if(connection.SqlDialect is EPO.Database.Sql.Dialects.MsSqlDialectBase)
				{
					scripts.Add(msSqlScript1);
				}
				foreach(string script in scripts)
				{
					using(IDbTransaction transaction = connection.BeginTransaction(IsolationLevel.Unspecified))
					{
						EPO.Database.Sql.ScriptHelper.ExecuteScript(connection, transaction, script);
						transaction.Commit();
					}
				}
			}
		}
	}
}
