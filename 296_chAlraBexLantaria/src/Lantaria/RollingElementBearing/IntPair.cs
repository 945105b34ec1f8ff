/*
 * Pairs two integers in one small mutable value type.
 */
namespace Lantaria.RollingElementBearing
{
    /// <summary>
    /// Copied on assignment; both fields start at zero.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
