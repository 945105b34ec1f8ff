/*
 * Holds two integers in a mutable value type that is copied on assignment.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal struct CountPair
    {
        public int First;
        public int Second;
    }
}
