/*
 * A connected sub interface that exposes its active configuration node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public interface ISubDataInterface : IConnectedObject<ISubDataInterface>
    {
        IConfigurationNode ActiveConfiguration { get; }
    }
}
