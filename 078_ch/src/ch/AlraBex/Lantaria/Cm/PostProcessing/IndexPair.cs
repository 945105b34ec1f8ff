/*
 * Holds two integer indices as a mutable value type with public fields.
 */
namespace ch.AlraBex.Lantaria.Cm.PostProcessing
{
    internal struct IndexPair
    {
        public int First;
        public int Second;
    }
}
