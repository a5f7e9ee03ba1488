/*
 * Maps one scanned check to an Entity Framework Core entity: scan date, MICR text, location,
 * merchant Guid, and the front and back images stored as byte arrays. The data annotations set the
 * identity key, required fields and length limits, and the Display names give labels for the UI.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Calbenor.PlatformNext.ImagingUtility.Models;

public class Check
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
    public int Id { get; set; }
    
    [Required]
    [Display(Name = "Scan Date")]
    public DateTime ScanDate { get; set; }
    
    [StringLength(100)]
    public string? MICR { get; set; }
    
    [StringLength(200)]
    public string? Location { get; set; }

    [Display(Name = "Merchant Id")]
    public Guid MerchantId { get; set; }
    
    [Column(TypeName = "image")]
    [Display(Name = "Front")]
    [MaxLength]
    public byte[]? FrontImage { get; set; }
    
    [Column(TypeName = "image")]
    [Display(Name = "Back")]
    [MaxLength]
    public byte[]? BackImage { get; set; }
}
