/*
 * Pairs two integers in one mutable value type.
 */
namespace Lantaria.DataManagement.Database.Hydro
{
    /// <summary>
    /// Assignment copies both fields; a default instance holds two zeros.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
