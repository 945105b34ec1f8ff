/*
 * Groups two integers in one value type with public, writable fields.
 */
using System.Security;

namespace System.Net.NetworkInformation
{
    /// <summary>
    /// Assignment copies both fields, so changing a copy leaves the source unchanged.
    /// </summary>
    internal struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
