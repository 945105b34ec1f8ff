/*
 * A mutable value type holding two public integer fields.
 */
namespace Lantaria.Client.Plot.Winform.Hydro.Lightning
{
    /// <summary>
    /// As a struct, each assignment copies both fields.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
