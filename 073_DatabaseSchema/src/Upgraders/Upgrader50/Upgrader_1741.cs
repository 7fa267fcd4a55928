/*
 * Removes case-insensitive duplicates from the known data keys table and brings each remaining
 * row's stored hash in line with its key. Rows are handled in the order Read returns them: the
 * first row for each upper-cased key survives and later ones are deleted by Id. For example, with
 * 'cpu' read before 'CPU', the 'cpu' row stays, its hash is computed from 'CPU', and the second
 * row is deleted. A survivor is saved only when its hash changes.
 */
using EPO.Database.Sql;
using EPO.Database.Sql.Dialects;
using EPO.Database.Sql.Queries;
using EPO.Database.Sql.Objects;
using EPO.Interfaces.Server;
using System;
using System.Collections.Generic;
using EPO.Framework;

namespace DatabaseSchema.Upgraders.Upgrader50
{
    public class Upgrader_1741 : UpgradeStep
    {
        public Upgrader_1741() : base(1741)
        {

        }

        public override void Upgrade()
        {
            using (SqlConnection conn = SqlConnection.CreateFromServer())
            {
                conn.Open();

                // Copying into a list reads every row before any delete or save runs on the same
                // connection.
                List<MS_KnownDataKeys> items = new List<MS_KnownDataKeys>(DBObject<MS_KnownDataKeys>.Read(conn, null));
                Dictionary<string, string> alreadyExists = new Dictionary<string, string>();
                foreach (MS_KnownDataKeys item in items)
                {
                    string dataKey = item.DataKey.ToUpperInvariant();
                    if (alreadyExists.ContainsKey(dataKey))
                    {
                        // already exists, delete it
                        DBObject<MS_KnownDataKeys>.DeleteById(conn, item.Id);
                    }
                    else
                    {
                        // store it in dict
                        alreadyExists.Add(dataKey, dataKey);

                        // compute Hash
                        int newHash = HashCalculator.TextToInt32(dataKey);

                        if (item.DataKeyHash != newHash)
                        {
                            item.DataKeyHash = newHash;
                            item.Save(conn, null);
                        }
                    }
                }
            }

        }
    }
}
