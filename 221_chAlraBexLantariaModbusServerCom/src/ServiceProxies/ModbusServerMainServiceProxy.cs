/*
 * Client proxy for the main service that forwards each call to the remote interface under a
 * "MainService." label, with the connection and cancellation token passed to the base class.
 */
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Client.ServiceProxies;

public class ModbusServerMainServiceProxy : ServiceProxy<IModbusServerMainService>, IModbusServerMainService
{
    public ModbusServerMainServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken) :
        base(serviceConnection, cancellationToken)
    {
    }

    public void Hello()
    {
        // Unlike the other calls, Hello goes through ExecuteHelloMethodSafely, and the
        // null-conditional call skips Hello when the remote interface handed to the lambda is
        // null.
        ExecuteHelloMethodSafely("MainService.Hello",
            s => s?.Hello());
    }

    public GetInterfaceVersionReply GetInterfaceVersion()
    {
        return ExecuteRemoteMethodSafely("MainService.GetInterfaceVersion",
            s => s.GetInterfaceVersion());
    }

    public GetInstanceNameReply GetInstanceName()
    {
        return ExecuteRemoteMethodSafely("MainService.GetInstanceName",
            s => s.GetInstanceName());
    }
}
