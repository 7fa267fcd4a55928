using LORVATRO.Framework;
using LORVATRO.Framework.Objects;
using LORVATRO.Database.Sql;
using LORVATRO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader70
{
	/// <summary>
	/// Revision 3790 with an empty Upgrade, so running it changes nothing.
	/// </summary>
	public class Upgrader_3790: UpgradeStep
	{
		public Upgrader_3790(): base(3790) {}
		
		public override void Upgrade()
		{
		}
	}
}
