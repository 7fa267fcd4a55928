/*
 * Entity Framework Core context for rule notification records. They are stored in SQLite at the
 * app data database path, or in a named in-memory database when UseInMemoryDatabase is set before
 * the context is first used.
 */
using Microsoft.EntityFrameworkCore;

namespace CertifiedVersionEngine.Store
{
  public class CveDataStoreContext : DbContext
  {
    public DbSet<RuleNotificationEntity> RuleNotifications { get; set; }

    public bool UseInMemoryDatabase { get; set; }

    public static string DateTimeFormat { get; } = "yyyy-MM-dd HH:mm:ss";

    public CveDataStoreContext()
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
      // Composite key, so there is one record for each product, version, policy type and rule.
      modelBuilder.Entity<RuleNotificationEntity>()
          .HasKey(rule =>
              new {
                rule.ProductId,
                rule.ProductVersion,
                rule.PolicyType,
                rule.RuleUuid
              });
    }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
      if (UseInMemoryDatabase)
        optionsBuilder.UseInMemoryDatabase("CVEngStore");
      else
        optionsBuilder.UseSqlite($"Data Source={AppDataDirectory.DatabasePath};");
    }
  }
}
