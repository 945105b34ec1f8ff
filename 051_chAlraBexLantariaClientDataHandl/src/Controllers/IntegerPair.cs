/*
 * Mutable value type holding two integers; assignment copies both fields, defaulting to zero.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers
{
    internal struct IntegerPair
    {
        public int First;
        public int Second;

    }
}
