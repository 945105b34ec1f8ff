/*
 * Recognizes Modbus ports by their runtime type and wraps them in ModbusPortInfo. PortInfoFactory
 * asks IsApplicable first and calls CreatePortInfo only when it matches.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Base;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Implementations;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.PortInformation.Factories;

internal class ModbusPortInfoFactory : PortInfoFactoryBase
{
    public override bool IsApplicable(DmsXmsiPort port)
    {
        return port is DmsXmsiModbusPort;
    }

    public override PortInfoBase CreatePortInfo(DmsXmsiPort port)
    {
        // The cast throws InvalidCastException if IsApplicable was not true for this port.
        return new ModbusPortInfo((DmsXmsiModbusPort)port);
    }
}
