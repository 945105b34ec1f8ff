/*
 * Defines a plain value type that holds two integers.
 */
namespace LantariaConfigurator.OpcServer
{
    internal struct IntPair
    {
        /// <summary>
        /// Both fields are public and writable, and each defaults to zero.
        /// </summary>
        public int First, Second;
    }
}
