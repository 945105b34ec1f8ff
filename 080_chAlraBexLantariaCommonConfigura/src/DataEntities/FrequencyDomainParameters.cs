/*
 * Abstract base for frequency-domain parameters that persists the calculation method and
 * averaging, and reports its domain as FrequencyDomain. It also supplies the default display range
 * for each scalar dimension. Amplitude ranges come from the owner of the static data entity and
 * are null when there is no entity, no owner or no value. Phase and orientation use a fixed 0 to
 * 360 degree range converted to the phase quantity's default unit. Every other dimension throws
 * NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

using System;


using ObjectDefinition.PropertyDefinition;

using Lantaria.Persistance.Definitions;

public abstract class FrequencyDomainParameters : DomainParameters.DomainParameters, DomainParameters.IAveragingDomainParameters
{
    #region Persistance Definition

    public new static readonly PersistedElementDefinition<FrequencyDomainParameters> PersistanceDefinition;

    static FrequencyDomainParameters()
    {
        var persistedPaths = new IPropertyDefinition<FrequencyDomainParameters>[]
                                 {
                                     new ObjectDefinition<FrequencyDomainParameters, Measurements.FrequencyDomainCalculationMethod>(
                                                                                                                                    nameof(CalculationMethod),
                                                                                                                                    parameters => parameters.CalculationMethod,
                                                                                                                                    (parameters, calculationMethod) => parameters.CalculationMethod = calculationMethod),
                                     new ObjectDefinition<FrequencyDomainParameters, DomainParameters.Averaging>(nameof(Averaging),
                                                                                                                  parameters => parameters.Averaging,
                                                                                                                  (parameters, averaging) => parameters.Averaging = averaging)
                                 };

        // No factory is given here, unlike the concrete subclasses, since this class is abstract.
        PersistanceDefinition = new PersistedElementDefinition<FrequencyDomainParameters>(nameof(FrequencyDomainParameters), persistedPaths, DomainParameters.DomainParameters.PersistanceDefinition);
    }

    #endregion

    #region Other

    public Measurements.FrequencyDomainCalculationMethod CalculationMethod { get => GetValue<Measurements.FrequencyDomainCalculationMethod>(); set => SetValue(value); }

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override DataEntityDomain DataEntityDomain => DataEntityDomain.FrequencyDomain;

    public DomainParameters.Averaging Averaging { get => GetValue<DomainParameters.Averaging>(); set => SetValue(value); }

    #endregion

    /// <summary>
    /// Used by subclass constructors that set no calculation method, such as the parameterless one
    /// used on load.
    /// </summary>
    protected FrequencyDomainParameters()
    {
    }

    /// <summary>
    /// Stores the calculation method chosen by the subclass; the rectifier goes to the base class.
    /// </summary>
    protected FrequencyDomainParameters(Measurements.FrequencyDomainCalculationMethod calculationMethod, Rectifier rectifier)
        : base(rectifier)
    {
        CalculationMethod = calculationMethod;
    }

    /// <summary>
    /// Converted once per instance into the phase quantity's default unit; both phase and
    /// orientation dimensions return these shared instances.
    /// </summary>
    private readonly PhysicalValue _defaultMinFullDisplayPhase = new PhysicalValue(0, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

    private readonly PhysicalValue _defaultMaxFullDisplayPhase = new PhysicalValue(360, SystemUnitsProvider.Units.Degree, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

    public override PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
    {
        switch(scalarComponentDimension)
        {
            case ScalarComponentDimension.Amplitude:
                // Only the unit of the owner's minimum is used; every null-conditional step yields
                // null if the entity, the owner or the minimum value is missing.
                var defaultMinFullDisplayWaveformUnit = StaticDataEntity?.EntityOwner?.GetMinFullDisplayValue(StaticDataEntity, Rectifier, true, true)?.Unit;
                if(defaultMinFullDisplayWaveformUnit is null)
                {
                    return null;
                }

                // The minimum is always zero in the owner's unit: if the owner's minimum is -5 in
                // some unit, the result is 0 in that unit.
                return new PhysicalValue(0, defaultMinFullDisplayWaveformUnit, true);
            // Phase falls through to orientation, so both share the 0 to 360 degree range.
            case ScalarComponentDimension.Phase:
            case ScalarComponentDimension.Orientation:
                return _defaultMinFullDisplayPhase;
            default:
                // Covers Frequency, X and Y, which have no default range in this domain.
                throw new NotSupportedException();
        }
    }

    public override PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
    {
        switch(scalarComponentDimension)
        {
            case ScalarComponentDimension.Amplitude:
                // Unlike the minimum, the owner's maximum is returned unchanged, and no rectifier
                // is passed to get it.
                return StaticDataEntity?.EntityOwner?.GetMaxFullDisplayValue(StaticDataEntity, true, true);
            case ScalarComponentDimension.Phase:
            case ScalarComponentDimension.Orientation:
                return _defaultMaxFullDisplayPhase;
            default:
                throw new NotSupportedException();
        }
    }
}
