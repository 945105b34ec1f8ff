/*
 * Exposes a HydroRotorDataEntity to the configurator as a graph node whose named properties read
 * and write the entity's members through getter and setter delegates. RegisterProperties binds six
 * string keys to the entity's output-ID and full-display-range members, and RegisterDependencies
 * links the two boolean toggles to the auto ID key. The constants hold the same strings as the
 * keys passed at registration, so other code can name these properties without repeating the
 * literals.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Hydro;
namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Nodes.Hardware.GraphNodes.DataEntities;
public class HydroRotorDataEntityGraphNode : DataEntityGraphNode<HydroRotorDataEntity>
{
    public const string OUTPUT_AUTOID_ENABLED = "OutputAutoIdEnabled";

    public const string CUSTOM_OUTPUT_ID = "CustomOutputId";

    public const string AUTO_OUTPUT_ID = "AutoOutputId";

    public const string USE_CUSTOM_FDR_VALUE = "UseCustomFDRValue";

    public const string MAX_FDR_VALUE = "MaxFDRValue";

    public const string MIN_FDR_VALUE = "MinFDRValue";

    public HydroRotorDataEntityGraphNode(HydroRotorDataEntity configurationObject)
        : base(configurationObject)
    {
    }

    protected override void RegisterProperties()
    {
        // The base registrations run first so that the inherited properties stay registered
        // alongside the ones added here.
        base.RegisterProperties();
        RegisterProperty(new GenericProperty<HydroRotorDataEntity, bool>(this, "OutputAutoIdEnabled", (HydroRotorDataEntity entity) => entity.UseAutoUserId, delegate (HydroRotorDataEntity entity, bool newValue)
        {
            entity.UseAutoUserId = newValue;
        }));
        RegisterProperty(new GenericProperty<HydroRotorDataEntity, string>(this, "CustomOutputId", (HydroRotorDataEntity entity) => entity.CustomUserId, delegate (HydroRotorDataEntity entity, string newValue)
        {
            entity.CustomUserId = newValue;
        }));
        // Registered with a getter only, so the auto ID can be shown but never written through
        // this node.
        RegisterProperty(new ReadOnlyGenericProperty<HydroRotorDataEntity, string>(this, "AutoOutputId", (HydroRotorDataEntity entity) => entity.AutoUserId));
        RegisterProperty(new GenericProperty<HydroRotorDataEntity, bool>(this, "UseCustomFDRValue", (HydroRotorDataEntity entity) => entity.UseCustomFullDisplayValues, delegate (HydroRotorDataEntity entity, bool newValue)
        {
            entity.UseCustomFullDisplayValues = newValue;
        }));
        // The getter reads MinFullDisplayValue while the setter writes CustomMinFullDisplayValue.
        // After an edit, the value read back is whatever the entity reports for
        // MinFullDisplayValue.
        RegisterProperty(new GenericProperty<HydroRotorDataEntity, PhysicalValue>(this, "MinFDRValue", (HydroRotorDataEntity entity) => entity.MinFullDisplayValue, delegate (HydroRotorDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMinFullDisplayValue = newValue;
        }));
        RegisterProperty(new GenericProperty<HydroRotorDataEntity, PhysicalValue>(this, "MaxFDRValue", (HydroRotorDataEntity entity) => entity.MaxFullDisplayValue, delegate (HydroRotorDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMaxFullDisplayValue = newValue;
        }));
    }

    protected override void RegisterDependencies()
    {
        base.RegisterDependencies();
        // Both toggles are linked to AutoOutputId, the only key here that is registered without a
        // setter.
        RegisterDependency("OutputAutoIdEnabled", "AutoOutputId");
        RegisterDependency("UseCustomFDRValue", "AutoOutputId");
    }
}
