/*
 * Upgrade step that does no work of its own; it only hands the revision number it is given to the
 * base step.
 */
using EPO.Database.Sql;
using EPO.Interfaces.Server;
using EPO.Database.Sql.Objects;
using EPO.Database.Sql.Queries;

namespace DatabaseSchema.Upgraders.Installer50
{
    public class EnsureLatestRevision :
        UpgradeStep
    {
        public EnsureLatestRevision(int lastRevisionId)
            : base(lastRevisionId)
        {
        }

        public override void Upgrade()
        {
        }
    }
}
