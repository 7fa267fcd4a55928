/*
 * Upgrade step carrying revision 3790 whose Upgrade method performs no work.
 */
using EPO.Framework;
using EPO.Framework.Objects;
using EPO.Database.Sql;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader70
{
	public class Upgrader_3790: UpgradeStep
	{
		public Upgrader_3790(): base(3790) {}
		
		public override void Upgrade()
		{
		}
	}
}
