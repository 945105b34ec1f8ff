/*
 * Carries two integers together as one small mutable value.
 */
using Lantaria.Torleto;

namespace Lantaria.Torleto.AuxiliaryProcessing
{
    /// <summary>
    /// As a struct, assignment copies both fields.
    /// </summary>
    struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
