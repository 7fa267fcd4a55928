/*
 * Grants the FirstUseWizard role to each group that holds the ManageStatusTrees role but not yet
 * the FirstUseWizard role. One parameterised select on Sec_RolesInGroup runs twice: first to
 * collect group ids, then to strike out groups that already have the target role. Each remaining
 * group gets one insert.
 */
using System.Collections.Generic;
using System.Data;
using EPO.Database.Sql;
using EPO.Database.Sql.Queries;
using EPO.Interfaces.Server;

namespace DatabaseSchema.Upgraders.Upgrader52 {
    public class Upgrader_2169 : UpgradeStep {
        public Upgrader_2169 ()
            : base (2169)
        {
        }

        public override void Upgrade ()
        {
            using( var con = SqlConnection.CreateFromServer() )
            {
                con.Open();

                var sgq = new SelectQuery()
                    .AddColumn( Sec_RolesInGroup.DBSchema.GroupId )
                    .AddFrom( Sec_RolesInGroup.DBSchema.Table )
                    .AddWhere( Sec_RolesInGroup.DBSchema.RoleName, MatchType.Equal, new ParameterValue( 0 ) );
                var groupIdsWithRole = new List<int>();
                // The role name passed here fills the query's parameter; the Contains check drops
                // repeated group ids, so rows 3, 5, 5 give the list [3, 5].
                using( var sgr = sgq.ExecuteReader ( con, "EPO.Interfaces-ManageStatusTreesRole" ) )
                while( sgr.Read() )
                {
                    var groupId = sgr.GetInt32( 0 );
                    if( !groupIdsWithRole.Contains( groupId ))
                        groupIdsWithRole.Add( groupId );
                }

                using( var sgr = sgq.ExecuteReader( con, "EPO.Interfaces-FirstUseWizardRole" ))
                while( sgr.Read() )
                {
                    var groupId = sgr.GetInt32(0);
                    // Remove deletes one occurrence, which suffices because the list holds no
                    // duplicates; with group 5 already holding the role, [3, 5] becomes [3] and
                    // only group 3 gets an insert.
                    groupIdsWithRole.Remove( groupId );
                }

                // Add rights to all others
                foreach( var grId in groupIdsWithRole )
                {
                    var iq = new InsertQuery( Sec_RolesInGroup.DBSchema.Table )
                        .AddSet( Sec_RolesInGroup.DBSchema.GroupId, grId )
                        .AddSet( Sec_RolesInGroup.DBSchema.RoleName, "EPO.Interfaces-FirstUseWizardRole" );
                    iq.ExecuteNonQuery( con );
                }
            }
        }
    }
}
