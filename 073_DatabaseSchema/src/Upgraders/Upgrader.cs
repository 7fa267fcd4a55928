/*
 * Supplies the database install and upgrade steps for the module named by ModuleName to the server
 * upgrade framework. GetUpgradeSteps builds the list of revisioned steps in ascending revision
 * order. GetInstallSteps calls it only to find the highest revision, which it hands to the last
 * install step after schema creation and the two data migrations. Both methods create new step
 * instances on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders
{
	[ShortTypeName("Upgrader")]
	public class Upgrader : EPO.Interfaces.Server.Upgrader
	{
		public override System.Collections.Generic.ICollection<EPO.Interfaces.Server.UpgradeStep> GetInstallSteps()
		{
			// Starting at 1 keeps the value at least 1 even with no upgrade steps; steps with
			// revisions 3860 and 4794, for example, give 4794.
			int maxVersion = 1;
			foreach(UpgradeStep step in GetUpgradeSteps())
				maxVersion = Math.Max(maxVersion, step.Revision);
			
			List<UpgradeStep> result = new List<UpgradeStep>();
			// Install order is: create the initial schema, migrate older data, migrate disabled
			// groups, then EnsureLatestRevision receives maxVersion.
			result.Add(new Installer50.CreateInitialDatabaseStep());
			result.Add(new Installer50.MigrateDate4xTo50());
			result.Add(new Installer50.MigrateDate4xTo50DisabledGroups());
			result.Add(new Installer50.EnsureLatestRevision(maxVersion));

			return result;
		}
		
		public override System.Collections.Generic.ICollection<EPO.Interfaces.Server.UpgradeStep> GetUpgradeSteps()
		{
			// Steps are grouped by namespace and listed in ascending revision order; only steps
			// added here are returned to the framework and counted in maxVersion, so a new step
			// class must also be added to this list.
			List<UpgradeStep> result = new List<UpgradeStep>();
			result.Add(new Upgrader50.Upgrader_1583());
			result.Add(new Upgrader50.Upgrader_1594());
			result.Add(new Upgrader50.Upgrader_1633());
			result.Add(new Upgrader50.Upgrader_1670());
			result.Add(new Upgrader50.Upgrader_1741());
			result.Add(new Upgrader50.Upgrader_1765());
			result.Add(new Upgrader50.Upgrader_1795());
			result.Add(new Upgrader50.Upgrader_1820());
			result.Add(new Upgrader50.Upgrader_1840());
			
			result.Add(new Upgrader51.Upgrader_2010());
			result.Add(new Upgrader51.Upgrader_2034());
			result.Add(new Upgrader51.Upgrader_2052());
			result.Add(new Upgrader51.Upgrader_2055());
			result.Add(new Upgrader51.Upgrader_2060());
			
			result.Add(new Upgrader52.Upgrader_2160());
			result.Add(new Upgrader52.Upgrader_2169());
			result.Add(new Upgrader52.Upgrader_2196());
			result.Add(new Upgrader52.Upgrader_2197());
			result.Add(new Upgrader52.Upgrader_2209());
			result.Add(new Upgrader52.Upgrader_2245());
			result.Add(new Upgrader52.Upgrader_2285());
			result.Add(new Upgrader52.Upgrader_2286());
			result.Add(new Upgrader52.Upgrader_2358());
			
			result.Add(new Upgrader53.Upgrader_2637());
			result.Add(new Upgrader53.Upgrader_2835());
			result.Add(new Upgrader53.Upgrader_2836());
			result.Add(new Upgrader53.Upgrader_2865());
			result.Add(new Upgrader53.Upgrader_2872());
			result.Add(new Upgrader53.Upgrader_2943());
			result.Add(new Upgrader53.Upgrader_2944());
			result.Add(new Upgrader53.Upgrader_2969());
			result.Add(new Upgrader53.Upgrader_3081());
			result.Add(new Upgrader53.Upgrader_3086());
			
			result.Add(new Upgrader54.Upgrader_3331());
			
			result.Add(new Upgrader60.Upgrader_3500());
			result.Add(new Upgrader60.Upgrader_3527());
			
			result.Add(new Upgrader65.Upgrader_3610());
			result.Add(new Upgrader65.Upgrader_3618());
			result.Add(new Upgrader65.Upgrader_3706());
			
			result.Add(new Upgrader70.Upgrader_3793());
			result.Add(new Upgrader70.Upgrader_3802());
			
			result.Add(new Upgrader71.Upgrader_3860());
			
			result.Add(new Upgrader85.Upgrader_4636());
			
			result.Add(new Upgrader90.Upgrader_4794());
			
			result.Add(new Upgrader100.Upgrader_5020());
			result.Add(new Upgrader100.Upgrader_5025());
			
			result.Add(new Upgrader105.Upgrader_5026());
			
			result.Add(new Upgrader110.Upgrader_5036());
			
			result.Add(new Upgrader125.Upgrader_5066());
			
			result.Add(new Upgrader130.Upgrader_5076());
			
			return result;
		}
		
		public override string ModuleName
		{
			get { return "LORVATRO-Core"; }
		}
		
		public override int InstallOrder { get { return -1000; } }
	}
}
