/*
 * Turns the byte at startIndex into an OpcQuality; every byte value is accepted, so parsing never
 * reports failure.
 */
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    internal static class OpcQualityParser
    {
        public static bool TryParseOpcQuality(byte[] array, int startIndex, out OpcQuality opcQuality)
        {
            opcQuality = new OpcQuality(array[startIndex]);
            return true;
        }
    }
}
