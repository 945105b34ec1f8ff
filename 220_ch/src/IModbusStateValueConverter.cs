using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;

internal interface IModbusStateValueConverter
{
    bool IsSupported(ModbusStateEntity stateEntity);

    ILantariaStateValue GetValue(ModbusStateEntity stateEntity, ushort data);

    ILantariaStateValue GetValue(ModbusStateEntity stateEntity, bool data);
}
