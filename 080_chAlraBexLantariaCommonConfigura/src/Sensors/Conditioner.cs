/*
 * Describes a conditioner as a sensor component that also carries a power supply range and a hint
 * help object, both fixed once built. The constructor hands the shared data to SensorComponent and
 * always passes true as canUserChangeOption.
 */
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Components;
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class Conditioner.
/// </summary>
/// <seealso cref="SensorComponent{ConditionerOption}" />
public class Conditioner : SensorComponent<ConditionerOption>
{
    /// <summary>
    /// Gets the power supply range.
    /// </summary>
    public PhysicalValueRange PowerSupplyRange { get; }
        
    /// <summary>
    /// Gets the conditioner hint help.
    /// </summary>
    public ConditionerHintHelp ConditionerHintHelp { get; }

    public Conditioner(
        Guid id,
        Uri sketchImageUri,
        Uri productImageUri,
        Dictionary<string, string> dataSheetsPaths,
        String name,
        IEnumerable<ConditionerOption> allAvailableOptions,
        PhysicalValueRange powerSupplyRange,
        ConditionerHintHelp conditionerHintHelp) :

        base(id, sketchImageUri, productImageUri, dataSheetsPaths, name, allAvailableOptions, true)
    {
        // Both extra values are stored as given, with no null check.
        PowerSupplyRange = powerSupplyRange;
        ConditionerHintHelp = conditionerHintHelp;
    }
}
