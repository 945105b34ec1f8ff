/*
 * Groups two integers into one mutable value, copied on each assignment.
 */
namespace Lantaria.Modbus.Driver
{
    struct IntPair
    {
        public int First;
        public int Second;
    }
}
