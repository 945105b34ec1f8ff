/*
 * Holds two public, mutable integers as a value type copied on assignment.
 */
using Lantaria.Services.WCF.Definition;
using System.ServiceModel;

namespace Lantaria.Services.WCF.Definition
{
    internal struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
