/*
 * Wraps a port for display. Name, Type and Protocol are read from the wrapped port on each access,
 * while each subclass supplies Id from its own typed port.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;

internal abstract class PortInfoBase
{
    private readonly DmsXmsiPort _port;

    public abstract string Id { get; }

    public string Name => _port.Name;

    public string Type => _port.PortType.ToLocalizedString();

    public string Protocol => _port.PortProtocol;

    protected PortInfoBase(DmsXmsiPort port)
    {
        // A null port throws here, before any subclass constructor body runs.
        _port = port ?? throw new ArgumentNullException(nameof(port));
    }
}
