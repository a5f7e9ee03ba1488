/*
 * Declares the contract for parsing a MICR string into a result and for normalizing one.
 */
namespace Calbenor.PlatformNext.ImagingUtility.Micr
{
    public interface IMicrParser
    {
        MicrParseResult Parse(string micr);
        string NormalizeMicr(string micr);
    }
}
