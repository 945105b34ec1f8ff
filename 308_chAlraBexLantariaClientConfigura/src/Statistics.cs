/*
 * Mutable value type holding two node counts; both fields are zero in a default instance.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    struct Statistics
    {
        public int ValidNodeCount;
        public int ChangedNodeCount;
    }
}
