/*
 * Binary tree node holding a read flag, a 16-bit data point and left and right children.
 */
namespace Lantaria.DataManagement.Database.Modbus
{
    internal sealed class RadixNode
    {
        internal bool Read;
        internal ushort DataPoint;
        internal RadixNode LeftNode;
        internal RadixNode RightNode;

        public RadixNode()
        {
        }
    }
}
