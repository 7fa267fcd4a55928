/*
 * Runs one SQL script read from an embedded resource, choosing the Firebird or MS SQL resource by
 * the connection's dialect, and commits it in a transaction.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Interfaces.Server;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace DatabaseSchema.Upgraders.Upgrader65
{
	public class Upgrader_3618 : UpgradeStep
	{
		public Upgrader_3618() : base(3618) { }

		public override void Upgrade()
		{
			using (SqlConnection scn = SqlConnection.CreateFromServer())
			{
				scn.Open();

				List<string> laScripts = new List<string>();
				StreamReader sr;

				if (scn.SqlDialect is FirebirdDialect)
				{
					// The name must match the embedded resource's full manifest name exactly. If
					// it does not, GetManifestResourceStream returns null and the StreamReader
					// constructor throws ArgumentNullException.
					sr = new StreamReader(base.GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader65.fbST_COMMONVIRTMACHINENODESUnits.txt"));
					laScripts.Add(sr.ReadToEnd());
				}
				else if (scn.SqlDialect is MsSqlDialectBase)
				{
					sr = new StreamReader(base.GetType().Assembly.GetManifestResourceStream("DatabaseSchema.Upgraders.Upgrader65.mssqlST_COMMONVIRTMACHINENODESUnits.txt"));
					laScripts.Add(sr.ReadToEnd());
				}

				// The whole resource text is passed as a single script, and no existence probe
				// runs first.
				foreach (string lsScript in laScripts)
				{
					using (IDbTransaction tr = scn.BeginTransaction(IsolationLevel.Unspecified))
					{
						ScriptHelper.ExecuteScript(scn, tr, lsScript);
						tr.Commit();
					}
				}
			}
		}
	}
}
