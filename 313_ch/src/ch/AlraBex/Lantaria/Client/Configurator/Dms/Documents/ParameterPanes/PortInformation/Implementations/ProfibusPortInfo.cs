/*
 * Shows a Profibus port, with Id converted from its PortId and with Name, Type and Protocol from
 * the base class.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;

internal class ProfibusPortInfo : PortInfoBase
{
    private readonly DmsXmsiProfibusPort _profibusPort;

    /// <summary>
    /// Id is recomputed with ToString on each read, so it reflects the current PortId value.
    /// </summary>
    public override string Id => _profibusPort.PortId.ToString();

    public ProfibusPortInfo(DmsXmsiProfibusPort profibusPort)
        : base(profibusPort)
    {
        _profibusPort = profibusPort;
    }
}
