using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.DataServer;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common;

public interface IServerDataServer : ICoreComponent
{
    IEnumerable<DataSharingServer> DataSharingServers { get; }

    IEnumerable<IDataServer> ServerDataServers { get; }

    void RegisterDataProvider(IDataProvider dataProvider);

    void UnregisterDataProvider(IDataProvider dataProvider);
}
