/*
 * Entity Framework Core context over the single Checks table, backed by a SQLite file at the path
 * in ImagingUtilityConsts.DatabaseFile. The static constructor sets the native SQLite provider
 * once, before any instance opens a connection.
 */
using Microsoft.EntityFrameworkCore;

namespace Calbenor.PlatformNext.ImagingUtility.Models;

public class CheckDbContext : DbContext
{
    public DbSet<Check> Checks { get; set; }

    // Without the batteries bundle the native e_sqlite3 provider is set once here.
    static CheckDbContext() => SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
    
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // The path is wrapped in quotes inside the connection string so that a folder name
        // containing spaces or semicolons stays one value.
        optionsBuilder.UseSqlite($"Data Source=\"{ImagingUtilityConsts.DatabaseFile}\"");
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Check>();
    }
}
