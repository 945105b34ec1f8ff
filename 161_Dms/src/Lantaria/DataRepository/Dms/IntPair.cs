/*
 * Groups two 32-bit integers into one mutable value-type pair, copied on assignment.
 */
using System;

namespace Lantaria.DataRepository.Dms
{
    internal struct IntPair
    {
        public Int32 First;
        public Int32 Second;
    }
}
