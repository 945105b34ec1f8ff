/*
 * Gives a HydroRotorShapeDataEntity the same set of configurator properties as the rotor node,
 * using the same six keys, getters and setters against the shape entity's members. Property
 * registration maps each key to a delegate pair on the entity, with the auto output ID exposed
 * read-only. Dependency registration then ties the auto-ID toggle and the custom display-range
 * toggle to that read-only key. The public constants repeat the literal keys used in both
 * registration methods, so a key renamed in one place must also be renamed in the other.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities;
public class HydroRotorShapeDataEntityGraphNode : DataEntityGraphNode<HydroRotorShapeDataEntity>
{
    public const string OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";

    public const string CUSTOM_OUTPUT_ID = "CustomOutputId";

    public const string AUTO_OUTPUT_ID = "AutoOutputId";

    public const string USE_CUSTOM_FDR_VALUE = "UseCustomFDRValue";

    public const string MAX_FDR_VALUE = "MaxFDRValue";

    public const string MIN_FDR_VALUE = "MinFDRValue";

    public HydroRotorShapeDataEntityGraphNode(HydroRotorShapeDataEntity dataEntity)
        : base(dataEntity)
    {
    }

    protected override void RegisterProperties()
    {
        // Calling the base implementation before adding properties keeps the registrations
        // inherited from DataEntityGraphNode.
        base.RegisterProperties();
        RegisterProperty(new GenericProperty<HydroRotorShapeDataEntity, bool>(this, "OutputAutoIdEnabled", (HydroRotorShapeDataEntity entity) => entity.UseAutoUserId, delegate (HydroRotorShapeDataEntity entity, bool newValue)
        {
            entity.UseAutoUserId = newValue;
        }));
        RegisterProperty(new GenericProperty<HydroRotorShapeDataEntity, string>(this, "CustomOutputId", (HydroRotorShapeDataEntity entity) => entity.CustomUserId, delegate (HydroRotorShapeDataEntity entity, string newValue)
        {
            entity.CustomUserId = newValue;
        }));
        // Has no setter, so AutoUserId is only displayed here and is never assigned through this
        // node.
        RegisterProperty(new ReadOnlyGenericProperty<HydroRotorShapeDataEntity, string>(this, "AutoOutputId", (HydroRotorShapeDataEntity entity) => entity.AutoUserId));
        RegisterProperty(new GenericProperty<HydroRotorShapeDataEntity, bool>(this, "UseCustomFDRValue", (HydroRotorShapeDataEntity entity) => entity.UseCustomFullDisplayValues, delegate (HydroRotorShapeDataEntity entity, bool newValue)
        {
            entity.UseCustomFullDisplayValues = newValue;
        }));
        RegisterProperty(new GenericProperty<HydroRotorShapeDataEntity, PhysicalValue>(this, "MinFDRValue", (HydroRotorShapeDataEntity entity) => entity.MinFullDisplayValue, delegate (HydroRotorShapeDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMinFullDisplayValue = newValue;
        }));
        // Reading returns MaxFullDisplayValue, but writing stores into CustomMaxFullDisplayValue,
        // so the getter and the setter touch two different entity members.
        RegisterProperty(new GenericProperty<HydroRotorShapeDataEntity, PhysicalValue>(this, "MaxFDRValue", (HydroRotorShapeDataEntity entity) => entity.MaxFullDisplayValue, delegate (HydroRotorShapeDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMaxFullDisplayValue = newValue;
        }));
    }

    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        // Each call pairs a writable toggle key with the read-only AutoOutputId key.
        RegisterDependency("OutputAutoIdEnabled", "AutoOutputId");
        RegisterDependency("UseCustomFDRValue", "AutoOutputId");
    }
}
