/*
 * Anything that exposes a single Ping operation, which takes no arguments.
 */
namespace ch.AlraBex.Lantaria.Connectivity
{
    public interface IPingable
    {
        void Ping();
    }
}
