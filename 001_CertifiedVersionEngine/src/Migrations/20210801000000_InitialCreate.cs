/*
 * Migration that creates, and on rollback drops, one table of per-rule notification state. Each
 * row holds a count, two timestamps and an engine mutex id for one rule of one product version and
 * policy type.
 */
using CertifiedVersionEngine.Store;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace CertifiedVersionEngine.Migrations
{
    /// <summary>
    /// Creates the RuleNotifications table of the model snapshot.
    /// </summary>
    [DbContext(typeof(CveDataStoreContext))]
    [Migration("20210801000000_InitialCreate")]
    public partial class InitialCreate : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The count is a required integer, while the mutex id and both timestamps are nullable
            // text, so a row can exist before any of them is set.
            migrationBuilder.CreateTable(
                name: "RuleNotifications",
                columns: table => new
                {
                    ProductId = table.Column<string>(type: "TEXT", nullable: false),
                    ProductVersion = table.Column<string>(type: "TEXT", nullable: false),
                    PolicyType = table.Column<int>(type: "INTEGER", nullable: false),
                    RuleUuid = table.Column<string>(type: "TEXT", nullable: false),
                    EngineMutexId = table.Column<string>(type: "TEXT", nullable: true),
                    NotificationCount = table.Column<int>(type: "INTEGER", nullable: false),
                    LastNotificationTimestamp = table.Column<string>(type: "TEXT", nullable: true),
                    MutedTimestamp = table.Column<string>(type: "TEXT", nullable: true)
                },
                constraints: table =>
                {
                    // The four-column key allows one row per product, version, policy type and
                    // rule; inserting a second row with the same four values fails.
                    table.PrimaryKey("PK_RuleNotifications", x => new { x.ProductId, x.ProductVersion, x.PolicyType, x.RuleUuid });
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back deletes the table and every stored count and timestamp with it.
            migrationBuilder.DropTable(name: "RuleNotifications");
        }
    }
}
