/*
 * Holds two integers as one mutable value, copied on assignment.
 */
using Lantaria.DataRepository.Hd.Cm.MetaData;

namespace Lantaria.DataRepository.Hd.Cm.MetaData
{
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
