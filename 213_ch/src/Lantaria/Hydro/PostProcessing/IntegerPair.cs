/*
 * Mutable struct holding two integers, copied by value; both default to zero.
 */
namespace Lantaria.Hydro.PostProcessing
{
    internal struct IntegerPair
    {
        public int First;
        public int Second;
  }
}
