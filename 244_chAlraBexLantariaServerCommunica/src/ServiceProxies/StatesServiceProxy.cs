/*
 * Declares the proxy that implements IStatesService by delegating each call to a remote service
 * through ServiceProxy. It holds the logger shared by all instances and the per-instance list of
 * live group ids that the write methods keep updated.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

public partial class StatesServiceProxy : ServiceProxy<IStatesService>, IStatesService
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(EncryptedStrings.Get(20351));
    private readonly List<Guid> _liveGroups = [];

    public StatesServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken)
        : base(serviceConnection, cancellationToken)
    {
    }
}
