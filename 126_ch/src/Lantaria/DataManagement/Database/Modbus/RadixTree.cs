/*
 * Holds two separate RadixNode roots, ReadBuffer and WriteBuffer, both null until assigned.
 */
namespace Lantaria.DataManagement.Database.Modbus
{
    internal sealed class RadixTree
    {
        internal RadixNode ReadBuffer;
        internal RadixNode WriteBuffer;

        public RadixTree()
        {
        }
    }
}
