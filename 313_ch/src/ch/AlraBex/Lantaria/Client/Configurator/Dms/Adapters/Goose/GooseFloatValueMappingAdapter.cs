/*
 * Adapts a GOOSE float register for the configurator, exposing its rectifier and unit through the
 * base mapping adapter. Each of the two counts as editable only while it has a value, and a
 * missing unit is filled lazily from the interface defaults.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.CommunicationInterfaceBase.Adapters.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters.Goose;

public abstract class GooseFloatValueMappingAdapter : GooseMappingAdapter
{
    private GooseFloatRegister Register => Configuration as GooseFloatRegister;

    public override Rectifier Rectifier
    {
        get => Register.Rectifier;
        set => Register.Rectifier = value;
    }

    public override Unit Unit
    {
        get
        {
            // A stored unit wins. Otherwise the first default unit whose physical quantity has the
            // same SystemName is written back, so later reads return it. First throws if no
            // default matches.
            if (Register.Unit != null) return Register.Unit;
            if (Register.ConfigurationItem == null || PhysicalQuantity == null)
                return null;
            Register.Unit = CommunicationInterface.DefaultUnits
                .First(u => u.PhysicalQuantity.SystemName == PhysicalQuantity.SystemName)
                .Unit;
            return Register.Unit;
        }
        // Without a configuration item any assigned unit is discarded and null is stored.
        set => Register.Unit = Register.ConfigurationItem != null ? value : null;
    }

    public override bool RectifierEditable => Rectifier != null;

    /// <summary>
    /// Reading Unit here can itself trigger the lazy default assignment above.
    /// </summary>
    public override bool UnitEditable => Unit != null;

    protected GooseFloatValueMappingAdapter(IGooseInterfaceAdapter gooseInterface) : base(gooseInterface)
    {
    }

    protected GooseFloatValueMappingAdapter(IGooseInterfaceAdapter gooseInterface,
        CommunicationInterfaceRegister register) : base(gooseInterface, register)
    {
    }
}
