/*
 * A mutable value type that holds two integers in public fields.
 */
namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common
{
    internal struct IntPair
    {
        public int First;

        public int Second;
    }
}
