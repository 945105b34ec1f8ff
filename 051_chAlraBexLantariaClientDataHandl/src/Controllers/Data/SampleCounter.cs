/*
 * Holds a current and a total integer count together in one mutable value type.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data
{
    internal struct SampleCounter
    {
        public int Current;
        public int Total;
    }
}
