/*
 * Groups two integers in a value type, so assignment copies both fields.
 */
namespace Lantaria.System.OpcServer
{
    internal struct IntPair
    {
        public int First; 
        public int Second;
    }
}
