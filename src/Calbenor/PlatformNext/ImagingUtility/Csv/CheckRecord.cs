/*
 * Holds one check's fields as plain settable properties with no validation, so each value arrives
 * exactly as assigned, including null strings.
 */
using System;

namespace Calbenor.PlatformNext.ImagingUtility.Csv
{
    public class CheckRecord
    {
        public Guid MerchantId { get; set; }
        public string Micr { get; set; }
        public string RouteNumber { get; set; }
        public string AccountNumber { get; set; }
        public string CheckNumber { get; set; }
        public string AccountType { get; set; }
        public decimal FaceAmount { get; set; }
        public string FrontImage { get; set; }
        public string BackImage { get; set; }
    }
}
