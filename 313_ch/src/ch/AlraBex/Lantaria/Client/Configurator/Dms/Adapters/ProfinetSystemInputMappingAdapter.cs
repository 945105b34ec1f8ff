/*
 * Profinet mapping adapter for a system input, which carries no unit, rectifier or physical
 * quantity: those members return null and their setters throw NotSupportedException. Its identity
 * is the register's element name, which it shares with the ProfinetSystemInputMappableItem it
 * builds or receives.
 */
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Profinet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;

public sealed class ProfinetSystemInputMappingAdapter : ProfinetMappingAdapter
{
    /// <summary>
    /// Null if Configuration is not a ProfinetSystemInputFieldbusRegister.
    /// </summary>
    public ProfinetSystemInputFieldbusRegister Register => base.Configuration as ProfinetSystemInputFieldbusRegister;

    public override Unit Unit
    {
        get => null;
        set => throw new System.NotSupportedException();
    }

    public override Rectifier Rectifier
    {
        get => null;
        set => throw new System.NotSupportedException();
    }

    public override string RectifierName => null;

    public override PhysicalQuantity PhysicalQuantity => null;

    public override DigitalDataType DataType
    {
        // Falls back to UInt32 when no register is available; the data type cannot be changed
        // through this adapter.
        get => Register?.DataType ?? DigitalDataType.UInt32; // always uint 32 for TSI/DSI system input
        set => throw new System.NotSupportedException();
    }

    public override string ConfigurationNodeName => Register.ElementName;

    internal ProfinetSystemInputMappingAdapter(IProfinetSlotAdapter slotAdapter, ProfinetSystemInputMappableItem mappableItem)
        : base(slotAdapter)
    {
        CommunicationInterfaceMappableItem = mappableItem;
    }

    internal ProfinetSystemInputMappingAdapter(IProfinetSlotAdapter slotAdapter, ProfinetSystemInputFieldbusRegister register)
        : base(slotAdapter, register)
    {
        // The item is rebuilt from the stored element name, so it compares equal to any item
        // created for the same name.
        CommunicationInterfaceMappableItem = new ProfinetSystemInputMappableItem(register.ElementName);
    }
}
