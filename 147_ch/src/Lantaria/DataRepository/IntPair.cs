/*
 * Holds two integers together as one small mutable value type.
 */
namespace Lantaria.DataRepository
{
    /// <summary>
    /// Assignment copies the struct, so changing a copy leaves the source unchanged.
    /// </summary>
    struct IntPair
    {
        public int First;

        public int Second;
    }
}
