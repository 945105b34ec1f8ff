/*
 * Mutable value type holding two public 32-bit integers, copied on assignment.
 */
using System;

namespace Lantaria.Server.Core.GeneralInformations
{
    internal struct IntPair
    {
        public Int32 First;
        public Int32 Second;
    }
}
