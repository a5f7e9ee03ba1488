/*
 * Records the EF Core model as a code snapshot, which EF compares with the current model when a
 * new migration is added. It maps Check to the "Checks" table with an integer key, two byte-array
 * columns typed "image", and Location and MICR text capped at 200 and 100 characters. MerchantId
 * (a Guid) and ScanDate (a DateTime) are both stored as TEXT.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Calbenor.PlatformNext.ImagingUtility.Models;

#nullable disable

namespace Calbenor.PlatformNext.ImagingUtility.Migrations
{
    [DbContext(typeof(CheckDbContext))]
    class CheckDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.1");

            modelBuilder.Entity("Calbenor.PlatformNext.ImagingUtility.Models.Check", b =>
                {
                    // Id receives its value from the database on insert, so new Check rows leave
                    // it unset.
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
