/*
 * Declares a startable, stoppable observer of one driver device that raises an event carrying
 * updated device states.
 */
using System;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;

public interface IDeviceStatusObserver
{
    event EventHandler<IXnpDevice, EventArgs<IDeviceStates>> StatesUpdated;

    IXnpDevice Device { get; }

    void Start();

    void Stop();
}
