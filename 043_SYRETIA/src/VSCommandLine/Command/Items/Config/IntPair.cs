/*
 * Holds two public mutable Int32 fields; assignment copies the whole struct.
 */
using System;

namespace VSCommandLine.Command.Items.Config
{
    internal struct IntPair
    {
        public Int32 First;

        public Int32 Second;
    }
}
