/*
 * Pairs two integers as a mutable value type with public fields, so each assignment copies both
 * values and a default instance holds zeros.
 */
namespace Lantaria.DataRepository.Hd.XmScript
{
#pragma warning disable CA1508
#pragma warning disable CS1591
#pragma warning disable CS8632
#pragma warning disable IDE0060
#pragma warning disable CA1822
#pragma warning disable CS1570
#pragma warning disable CS1591

    internal struct IntPair
    {
        /// <summary>
        /// No ordering or relation between First and Second is enforced; any int values are
        /// accepted.
        /// </summary>
        public int First;
        public int Second;
    }
#pragma warning restore CA1508
#pragma warning restore CS1591
#pragma warning restore CS8632
#pragma warning restore IDE0060
#pragma warning restore CA1822
#pragma warning restore CS1570
#pragma warning restore CS1591
}
