/*
 * A plain mutable pair of two integers held in public fields.
 */
namespace Lantaria.DataManagement.Hd.Xmc
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
