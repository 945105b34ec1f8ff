/*
 * Groups two integers into one value type with public, writable fields.
 */
namespace Lantaria.Scope.Winform.Dms
{
    struct IntPair
    {
        public int First;
        public int Second;
    }
}
