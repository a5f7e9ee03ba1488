/*
 * Creates the SQLite "Checks" table that holds check images and their MICR text. Up builds the
 * table with an autoincrement integer key, and Down drops it. BuildTargetModel records the model
 * this migration produces, which matches CheckDbContextModelSnapshot field for field.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Calbenor.PlatformNext.ImagingUtility.Models;

#nullable disable

namespace Calbenor.PlatformNext.ImagingUtility.Migrations
{
    /// <summary>
    /// These attributes tie the migration to CheckDbContext and give it the id that orders it among
    /// migrations and is recorded in the migrations history table.
    /// </summary>
    [DbContext(typeof(CheckDbContext))]
    [Migration("20240116232204_InitialCreate")]
    /// <inheritdoc />
    public class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only Id, ScanDate and MerchantId are non-nullable. MICR is capped at 100 characters
            // and Location at 200, and both images are byte arrays in columns declared as "image".
            migrationBuilder.CreateTable(
                name: "Checks",
                columns: table => new
                {
                    Id = table.Column<int>(type: "INTEGER", nullable: false)
                        .Annotation("Sqlite:Autoincrement", true),
                    ScanDate = table.Column<DateTime>(type: "TEXT", nullable: false),
                    MICR = table.Column<string>(type: "TEXT", maxLength: 100, nullable: true),
                    Location = table.Column<string>(type: "TEXT", maxLength: 200, nullable: true),
                    MerchantId = table.Column<Guid>(type: "TEXT", nullable: false),
                    FrontImage = table.Column<byte[]>(type: "image", nullable: true),
                    BackImage = table.Column<byte[]>(type: "image", nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Checks", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes the table along with every row stored in it.
            migrationBuilder.DropTable(
                name: "Checks");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Describes the model as it stands after Up, mirroring each column created there.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.1");

            modelBuilder.Entity("Calbenor.PlatformNext.ImagingUtility.Models.Check", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("INTEGER");

                    b.Property<byte[]>("BackImage")
                        .HasColumnType("image");

                    b.Property<byte[]>("FrontImage")
                        .HasColumnType("image");

                    b.Property<string>("Location")
                        .HasMaxLength(200)
                        .HasColumnType("TEXT");

                    b.Property<string>("MICR")
                        .HasMaxLength(100)
                        .HasColumnType("TEXT");

                    b.Property<Guid>("MerchantId")
                        .HasColumnType("TEXT");

                    b.Property<DateTime>("ScanDate")
                        .HasColumnType("TEXT");

                    b.HasKey("Id");

                    b.ToTable("Checks");
                });
#pragma warning restore 612, 618
        }
    }
}
