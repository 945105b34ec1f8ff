/*
 * Word sizes whose numeric value equals their width in bits.
 */
namespace ch.AlraBex.Lantaria.Xnp
{
    public enum XnpWordSize : int
    {
        Word8 = 8,
        Word16 = 16,
        Word32 = 32,
        Word64 = 64,
        Word128 = 128
    }
}
