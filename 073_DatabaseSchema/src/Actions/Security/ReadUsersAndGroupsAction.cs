/*
 * Loads the whole user, group, user-in-group and role-in-group tables from the server's default
 * database in one call and returns them together in a UsersAndGroups bundle.
 */
using System;
using EPO.Database.Sql;
using EPO.Database.Sql.Objects;
using EPO.Framework.Remoting;
using EPO.Interfaces.Server;
using System.Collections.Generic;

namespace DatabaseSchema.Actions.Security
{
    [Serializable]
    public class UsersAndGroups
    {
        /// <summary>
        /// These public fields stay null until ReadUsersAndGroupsAction fills all four.
        /// </summary>
        public IEnumerable<Sec_Users> Users;
        public IEnumerable<Sec_Groups> Groups;
        public IEnumerable<Sec_UsersInGroup> UsersInGroups;
        public IEnumerable<Sec_RolesInGroup> RolesInGroup;
    }

    [Serializable]
    public class ReadUsersAndGroupsAction : ServerBoundAction<UsersAndGroups>
    {
        public override UsersAndGroups RealExecute()
        {
            UsersAndGroups c = new UsersAndGroups();
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                // All four reads share one open connection, and each is unfiltered because no
                // query is passed; each result is wrapped in a ClientSideCachedCollection.
                c.Users = ClientSideCachedCollection<Sec_Users>.Wrap(DBObject<Sec_Users>.Read(conn), 100);
                c.Groups = ClientSideCachedCollection<Sec_Groups>.Wrap(DBObject<Sec_Groups>.Read(conn), 100);
                c.UsersInGroups = ClientSideCachedCollection<Sec_UsersInGroup>.Wrap(DBObject<Sec_UsersInGroup>.Read(conn), 250);
                c.RolesInGroup = ClientSideCachedCollection<Sec_RolesInGroup>.Wrap(DBObject<Sec_RolesInGroup>.Read(conn), 100);
            }
            return c;
        }
    }
}
