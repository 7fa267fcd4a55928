/*
 * Replaces every zero Opacity value in the business-view node link table with 40 through one
 * UPDATE; rows with any other opacity are left alone.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52 {
    public class Upgrader_2245 : UpgradeStep
    {
        public Upgrader_2245 () : base( 2245 )
        {
        }

        public override void Upgrade()
        {
            using( var con = SqlConnection.CreateFromServer() )
            {
                con.Open();

                // 100% does not work very well
                // Single select results have gray background
                var zeroOpacity = new UpdateQuery( BV_BusinessViewNodeLink.DBSchema.Table )
                    .AddSet( BV_BusinessViewNodeLink.DBSchema.Opacity, 40 )
                    .AddWhere( BV_BusinessViewNodeLink.DBSchema.Opacity, MatchType.Equal, 0 );
                // Runs without an explicit transaction, and running the step again changes nothing
                // because no row is left at zero.
                zeroOpacity.ExecuteNonQuery( con );
            }
        }
    }
}
