/*
 * Frequency-domain parameters for the single-frequency calculation method, adding an inversion
 * flag and a frequency value that are both stored through GetValue and SetValue. The static
 * constructor lists these two properties for persistence and chains the base class definition, so
 * inherited properties are persisted as well. Objects built through the public constructor get the
 * SingleFrequency method and a default frequency of 1 in the Orders unit.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;


using Helpers;

using ObjectDefinition.PropertyDefinition;

using Persistance;
using Lantaria.Persistance.Definitions;

using Lantaria.Localization.Packages.Common;

public class FrequencyDomainFrequencyParameters : FrequencyDomainParameters, IInvertibleFrequencyDomainParameters
{
    #region Persistance Definition

    /// <summary>
    /// Declared with new to hide the base class's static definition of the same name.
    /// </summary>
    public new static readonly PersistedElementDefinition<FrequencyDomainFrequencyParameters> PersistanceDefinition;

    static FrequencyDomainFrequencyParameters()
    {
        var persistedPaths = new IPropertyDefinition<FrequencyDomainFrequencyParameters>[]
                                 {
                                     new ObjectDefinition<FrequencyDomainFrequencyParameters, bool>(nameof(IsInverted),
                                                                                                     parameters => parameters.IsInverted,
                                                                                                     (parameters, isInverted) => parameters.IsInverted = isInverted),
                                     new ObjectDefinition<FrequencyDomainFrequencyParameters, PhysicalValue>(
                                                                                                             nameof(Frequency),
                                                                                                             parameters => parameters.Frequency,
                                                                                                             (parameters, frequency) => parameters.Frequency = frequency)
                                 };

        // The factory calls the private constructor, which sets no calculation method and no
        // default frequency, unlike the public constructor.
        PersistanceDefinition = new PersistedElementDefinition<FrequencyDomainFrequencyParameters>(nameof(FrequencyDomainFrequencyParameters), persistedPaths, () => new FrequencyDomainFrequencyParameters(), FrequencyDomainParameters.PersistanceDefinition);
    }

    #endregion

    #region Other

    /// <summary>
    /// Returns this class's own definition, so its two extra properties take part in persistence.
    /// </summary>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public bool IsInverted { get => GetValue<bool>(); set => SetValue(value); }

    [LocalizedDisplayName(typeof(Measurements), "Frequency")]
    public PhysicalValue Frequency { get => GetValue<PhysicalValue>(); set => SetValue(value); }

    #endregion

    private FrequencyDomainFrequencyParameters()
    {
    }

    public FrequencyDomainFrequencyParameters(Rectifier rectifier)
        : base(global::ch.AlraBex.Lantaria.Common.Configuration.Measurements.FrequencyDomainCalculationMethod.SingleFrequency, rectifier)
    {
        // Default frequency is 1 in the Orders unit.
        Frequency = new PhysicalValue(1, SystemUnitsProvider.Units.Orders, true);
    }
}
