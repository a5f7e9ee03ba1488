/*
 * Carries the fields that MicrParser.Parse extracts from one MICR line. Account and Check are
 * split out of the on-us field, and a flag is derived from the routing prefix.
 */
namespace Calbenor.PlatformNext.ImagingUtility.Micr
{
    public class MicrParseResult
    {
        public string NormalizedMicr { get; set; }
        public string AuxiliaryOnUs { get; set; }
        public string EPC { get; set; } // Extended Processing Code
        public string Route { get; set; } // Routing Number
        public string OnUs { get; set; } // Account Number and often includes Check Number
        public string Account { get; set; }
        public string Check { get; set; }
        public decimal? Amount { get; set; }
        public bool HasAuxiliaryOnUs { get; set; }

        public bool IsBusinessCheckOrMoneyOrder
        {
            get
            {
                // A null Route counts as empty, so the flag is true only when an auxiliary on-us
                // field was found or Route begins with "00" or "80".
                return HasAuxiliaryOnUs || (Route ?? "").StartsWith("00") || (Route ?? "").StartsWith("80");
            }
        }
    }
}
