/*
 * Shows a Profinet port. It keeps no typed reference because Id is always the empty string, and
 * only the base properties carry data.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;

internal class ProfinetPortInfo : PortInfoBase
{
    public override string Id => string.Empty;

    public ProfinetPortInfo(DmsXmsiPort port)
        : base(port)
    {
    }
}
