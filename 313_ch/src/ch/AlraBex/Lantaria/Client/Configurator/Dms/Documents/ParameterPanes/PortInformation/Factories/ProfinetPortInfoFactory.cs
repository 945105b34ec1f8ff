/*
 * Recognizes Profinet ports by their runtime type and wraps them in ProfinetPortInfo, whose Id is
 * always empty.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

internal class ProfinetPortInfoFactory : PortInfoFactoryBase
{
    public override bool IsApplicable(DmsXmsiPort port)
    {
        return port is DmsXmsiProfinetPort;
    }

    public override PortInfoBase CreatePortInfo(DmsXmsiPort port)
    {
        // The cast to the Profinet type fails for other port types, even though the constructor
        // accepts any DmsXmsiPort.
        return new ProfinetPortInfo((DmsXmsiProfinetPort)port);
    }
}
