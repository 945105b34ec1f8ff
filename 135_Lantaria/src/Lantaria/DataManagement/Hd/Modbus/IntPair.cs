/*
 * Defines a small mutable value type that holds two integers.
 */
using RepoModbus = Lantaria.DataRepository.Modbus;

namespace Lantaria.DataManagement.Hd.Modbus
{
    internal struct IntPair
    {
        /// <summary>
        /// Because this is a struct, assigning it copies both fields.
        /// </summary>
        public int First,
                   Second;
    }
}
