/*
 * Recognizes Profibus ports by their runtime type and wraps them in ProfibusPortInfo, which reads
 * the port identifier.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

internal class ProfibusPortInfoFactory : PortInfoFactoryBase
{
    public override bool IsApplicable(DmsXmsiPort port)
    {
        return port is DmsXmsiProfibusPort;
    }

    public override PortInfoBase CreatePortInfo(DmsXmsiPort port)
    {
        // The cast relies on IsApplicable having returned true; any other port type throws
        // InvalidCastException.
        return new ProfibusPortInfo((DmsXmsiProfibusPort)port);
    }
}
