/*
 * Groups two integers into one mutable value type with public fields.
 */
namespace Lantaria.Belrevia.Driver {
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
