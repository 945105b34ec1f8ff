/*
 * Exposes a demodulation scalar extraction entity to the configurator's binding layer as named
 * properties. Each property is a getter/setter pair that reads or writes the entity, or its domain
 * parameters, directly. RegisterProperties ties each string key to its accessor lambdas.
 * RegisterDependencies then links the display-range keys to the keys they depend on. The public
 * constants hold the same key strings used in those registrations. Both overrides call the base
 * implementation before adding their own entries.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Demodulation.Configuration;

/// <summary>
/// The generic base hands the bound DemodulationExtractionScalarDataEntity to every accessor lambda
/// registered below.
/// </summary>
internal class DemodulationExtractionScalarGraphNode : DataEntityGraphNode<DemodulationExtractionScalarDataEntity>
{
    public const string USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues";

    public const string MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue";

    public const string MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue";

    public const string RECTIFIER = "Rectifier";

    public const string MAIN_FREQUENCY = "MainFrequency";

    public const string MAIN_FREQUENCY_UNIT = "MainFrequencyUnit";

    public const string SIDE_BANDS = "SideBands";

    public const string SIDE_BANDS_AT = "SideBandsAt";

    /// <summary>
    /// This constant's value ends in "S", and the registration below uses that exact string, so any
    /// binding to this property must spell it the same way.
    /// </summary>
    public const string SIDE_BANDS_AT_UNIT = "SideBandsAtUnitS";

    public const string HARMONICS = "Harmonics";

    public DemodulationExtractionScalarGraphNode(DemodulationExtractionScalarDataEntity entity)
        : base(entity)
    {
    }

    protected override void RegisterProperties()
    {
        // The inherited properties are registered before this class adds its own.
        base.RegisterProperties();
        // This flag is the key that the min and max display values are tied to in
        // RegisterDependencies.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, bool>(this, "UseCustomFullDisplayValues", (DemodulationExtractionScalarDataEntity entity) => entity.UseCustomFullDisplayValues, delegate (DemodulationExtractionScalarDataEntity entity, bool newValue)
        {
            entity.UseCustomFullDisplayValues = newValue;
        }));
        // Reading returns MinFullDisplayValue, but writing sets CustomMinFullDisplayValue, so the
        // getter and setter act on different members of the entity.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, PhysicalValue>(this, "MinFullDisplayValue", (DemodulationExtractionScalarDataEntity entity) => entity.MinFullDisplayValue, delegate (DemodulationExtractionScalarDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMinFullDisplayValue = newValue;
        }));
        // Like the minimum: it reads MaxFullDisplayValue but writes CustomMaxFullDisplayValue.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, PhysicalValue>(this, "MaxFullDisplayValue", (DemodulationExtractionScalarDataEntity entity) => entity.MaxFullDisplayValue, delegate (DemodulationExtractionScalarDataEntity entity, PhysicalValue newValue)
        {
            entity.CustomMaxFullDisplayValue = newValue;
        }));
        // Rectifier is reached on DomainParameters without a cast, so this property does not
        // depend on the concrete parameter type.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, Rectifier>(this, "Rectifier", (DemodulationExtractionScalarDataEntity entity) => entity.DomainParameters.Rectifier, delegate (DemodulationExtractionScalarDataEntity entity, Rectifier newValue)
        {
            entity.DomainParameters.Rectifier = newValue;
        }));
        // From here on, every accessor casts DomainParameters to
        // FrequencyDomainHarmonicsParameters. If the entity holds another parameter type, the cast
        // throws InvalidCastException when the getter or setter runs, not at registration.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, float>(this, "MainFrequency", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).MainFrequency.Value, delegate (DemodulationExtractionScalarDataEntity entity, float newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).MainFrequency.Value = newValue;
        }));
        // MainFrequency is bound as two properties, value and unit, and both change members of the
        // same MainFrequency object.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, Unit>(this, "MainFrequencyUnit", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).MainFrequency.Unit, delegate (DemodulationExtractionScalarDataEntity entity, Unit newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).MainFrequency.Unit = newValue;
        }));
        // The side band count is passed through unchecked, so any int, including zero or a
        // negative number, reaches the parameters.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, int>(this, "SideBands", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBands, delegate (DemodulationExtractionScalarDataEntity entity, int newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBands = newValue;
        }));
        // SideBandsAt uses the same value/unit split as MainFrequency.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, float>(this, "SideBandsAt", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBandsAt.Value, delegate (DemodulationExtractionScalarDataEntity entity, float newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBandsAt.Value = newValue;
        }));
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, Unit>(this, "SideBandsAtUnitS", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBandsAt.Unit, delegate (DemodulationExtractionScalarDataEntity entity, Unit newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).SideBandsAt.Unit = newValue;
        }));
        // Like SideBands, the harmonics count is stored without a range check.
        this.RegisterProperty(new GenericProperty<DemodulationExtractionScalarDataEntity, int>(this, "Harmonics", (DemodulationExtractionScalarDataEntity entity) => ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).Harmonics, delegate (DemodulationExtractionScalarDataEntity entity, int newValue)
        {
            ((FrequencyDomainHarmonicsParameters)(object)entity.DomainParameters).Harmonics = newValue;
        }));
    }

    protected override void RegisterDependencies()
    {
        // The base dependencies are kept, and the ones below are added to them.
        base.RegisterDependencies();
        // Each display bound is linked both to the custom-values flag and to ExtractionKind, so a
        // change to either key bears on both MinFullDisplayValue and MaxFullDisplayValue.
        this.RegisterDependency("MinFullDisplayValue", "UseCustomFullDisplayValues");
        this.RegisterDependency("MaxFullDisplayValue", "UseCustomFullDisplayValues");
        this.RegisterDependency("MinFullDisplayValue", "ExtractionKind");
        this.RegisterDependency("MaxFullDisplayValue", "ExtractionKind");
    }
}
