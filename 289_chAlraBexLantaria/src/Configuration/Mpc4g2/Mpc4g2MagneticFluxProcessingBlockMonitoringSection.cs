/*
 * Abstract monitoring section for a magnetic flux processing block. It persists a flux probe on
 * top of the base section's persisted data, and takes its point count and bandwidth from that
 * probe. It reports magnetic flux as its default quantity. Display ranges are delegated to a
 * dynamic input channel with an integration count of zero and a zero high-pass cutoff. Validation
 * adds a speed-reference rule to the base rule set.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using HydroProcessingBlock = ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProcessingBlock;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2MagneticFluxProcessingBlockMonitoringSection : Mpc4g2HydroDeviceProcessingBlockMonitoringSection
{
    #region Fields

    /// <summary>
    /// Adds FluxProbe to the persisted elements and chains to the base definition, so base
    /// properties are stored with it; the name given must match the key used by the FluxProbe
    /// accessors.
    /// </summary>
    public static readonly PersistedElementDefinition<Mpc4g2MagneticFluxProcessingBlockMonitoringSection>
        PersistanceDefinition = new(nameof(Mpc4g2MagneticFluxProcessingBlockMonitoringSection),
            new[]
            {
                new ObjectDefinition<Mpc4g2MagneticFluxProcessingBlockMonitoringSection, HydroFluxProbe>(
                    nameof(FluxProbe), pb => pb.FluxProbe, (pb, fluxProbe) => pb.FluxProbe = fluxProbe, false)
            },
            Mpc4g2HydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition);

    #endregion Fields

    protected override ConfigurationNodeType NodeType =>
        Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2MagneticFluxProcessingBlockMonitoringSection;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;
    /// <summary>
    /// Null when either the probe or the probe's processing block is missing.
    /// </summary>
    public PhysicalValue Bandwidth => FluxProbe?.HydroProcessingBlock?.Bandwidth;

    #region Public Properties

    /// <summary>
    /// The getter always returns the localized monitoring section name, and the setter discards any
    /// value, so the name cannot be changed.
    /// </summary>
    public override string Name
    {
        get => ProcessingBlocks.MonitoringSectionName;
        set { }
    }

    public HydroFluxProbe FluxProbe
    {
        get => GetValue<HydroFluxProbe>(nameof(FluxProbe));
        set => SetValue(value, nameof(FluxProbe));
    }

    public int IntegrationCount => 0;

    /// <summary>
    /// Falls back to 0 when no probe is assigned.
    /// </summary>
    public override int PointCount => FluxProbe?.PointCount ?? 0;

    /// <summary>
    /// Read from the processing block's input channel, so it is null if either is missing, unlike
    /// GetDefaultPhysicalQuantity, which always returns magnetic flux.
    /// </summary>
    public override PhysicalQuantity PhysicalQuantity => ProcessingBlock?.InputChannel?.PhysicalQuantity;

    /// <summary>
    /// A new zero cutoff in the default magnetic flux unit is built on each read, and it feeds both
    /// display-range methods.
    /// </summary>
    public override PhysicalValue HighPassCutOffFrequency =>
        new(0, SystemUnitsProvider.PhysicalQuantities.MagneticFlux.DefaultUnit, true);

    public override IEnumerable<IMpc4g2StaticDataEntity> Mpc4g2StaticDataEntities => Array.Empty<IMpc4g2StaticDataEntity>();

    #endregion Public Properties

    #region Constructors

    protected Mpc4g2MagneticFluxProcessingBlockMonitoringSection()
    {
    }

    protected Mpc4g2MagneticFluxProcessingBlockMonitoringSection(Guid id)
        : base(id)
    {
    }

    #endregion Constructors

    #region Public methods

    public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension,
        IMpc4g2StaticDataEntity dataEntity)
    {
        return SystemUnitsProvider.PhysicalQuantities.MagneticFlux;
    }

    /// <summary>
    /// Adds nothing, so the caller's list is left unchanged.
    /// </summary>
    public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
    {
    }

    /// <summary>
    /// Returns null unless the input channel is dynamic; dataEntity is not used, and the range
    /// depends only on the channel with integration count 0 and cutoff 0.
    /// </summary>
    public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        if (InputChannel is not IDynamicInputChannel ic)
        {
            return null;
        }

        return ic.GetMaxFullDisplayValue(IntegrationCount,
            HighPassCutOffFrequency,
            useAcMeasurementRange,
            convertToEngineeringUnit);
    }

    /// <summary>
    /// Same as the maximum, with the rectifier passed through to the channel.
    /// </summary>
    public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier,
        bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
    {
        if (InputChannel is not IDynamicInputChannel ic)
        {
            return null;
        }

        return ic.GetMinFullDisplayValue(IntegrationCount, HighPassCutOffFrequency, rectifier, useAcMeasurementRange,
            convertToEngineeringUnit);
    }

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        var baseRuleSet = base.GetValidationRules();

        // The rule is checked only for active scalar data entities; when SpeedReference is null,
        // it reports an activation error on that property.
        var validationRules = new List<IValidationRule>();
        // speed reference must be set
        validationRules.Add(new PredicateValidationRule<Mpc4g2MagneticFluxProcessingBlockMonitoringSection,
            IMpc4g2ScalarDataEntity>(
            ValidationResultLevel.ActivationError,
            pbms => pbms.SpeedReference,
            (pbms, ent) => ent.IsActive,
            _ => HydroProcessingBlock.SpeedReferenceMustBeEnable, pbms => pbms.SpeedReference != null));

        // Keyed by the runtime type and chained to the base rules, so derived sections inherit
        // both.
        return new ValidationRuleSet(GetType(), validationRules, baseRuleSet);
    }

    #endregion Public methods
}
