/*
 * Shows a Modbus port, taking Id from its PortId and everything else from the shared base.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;

internal class ModbusPortInfo : PortInfoBase
{
    private readonly DmsXmsiModbusPort _modbusPort;

    public override string Id => _modbusPort.PortId.ToString();

    public ModbusPortInfo(DmsXmsiModbusPort modbusPort)
        : base(modbusPort)
    {
        // Keeps the typed reference so Id can reach PortId; a null port has already thrown in the
        // base constructor.
        _modbusPort = modbusPort;
    }
}
