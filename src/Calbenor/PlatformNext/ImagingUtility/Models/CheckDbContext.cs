using Microsoft.EntityFrameworkCore;

namespace Calbenor.PlatformNext.ImagingUtility.Models;

public class CheckDbContext : DbContext
{
    public DbSet<Check> Checks { get; set; }
    
    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // The path is quoted so that a directory containing spaces or semicolons still parses.
        optionsBuilder.UseSqlite($"Data Source=\"{ImagingUtilityConsts.DatabaseFile}\"");
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Check>();
    }
}
