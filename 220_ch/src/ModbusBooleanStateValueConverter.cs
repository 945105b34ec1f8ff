/*
 * Turns raw Modbus readings into the shared boolean state values for boolean state entities. A
 * caller checks IsSupported first, then uses either GetValue overload: one reads a single bit of a
 * register word, the other takes a bool. Both overloads return True or False and throw
 * ArgumentException for any other entity type.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Modbus;

internal class ModbusBooleanStateValueConverter : IModbusStateValueConverter
{
    public bool IsSupported(ModbusStateEntity stateEntity)
    {
        return stateEntity is ModbusBooleanStateEntity;
    }
    
    public ILantariaStateValue GetValue(ModbusStateEntity stateEntity, ushort data)
    {
        var booleanStateEntity = stateEntity as ModbusBooleanStateEntity;
        if (booleanStateEntity != null)
        {
            // `<<` binds tighter than `&`, so this masks the one bit at BitIndex and shifts it
            // down to 0 or 1; e.g. BitIndex 3, data 0x000C: 8 & 12 = 8, 8 >> 3 = 1, giving True.
            var value = (ushort)Convert.ToInt16((1 << booleanStateEntity.BitIndex & data) >> booleanStateEntity.BitIndex);
            return value == 1 ? StatesDefinitionProvider.BooleanStateValues.True : StatesDefinitionProvider.BooleanStateValues.False;
        }
        throw new ArgumentException($"Argument stateEntity should be the type of ModbusBooleanStateEntity, current stateEntity type is {stateEntity}");
    }

    public ILantariaStateValue GetValue(ModbusStateEntity stateEntity, bool data)
    {
        if (stateEntity is ModbusBooleanStateEntity)
        {
            // The bool is used as the state directly, with no bit selection.
            return data ? StatesDefinitionProvider.BooleanStateValues.True : StatesDefinitionProvider.BooleanStateValues.False;
        }
        throw new ArgumentException($"Argument stateEntity should be the type of ModbusBooleanStateEntity, current stateEntity type is {stateEntity}");
    }
}
