/*
 * Describes a galvanic separator as a sensor component with a power supply range. Both
 * constructors end in a base call that passes true as canUserChangeOption, so the user can always
 * change its option. One constructor takes an option array and forwards it to the other.
 */
using ch.AlraBex.Lantaria.Common.Sensors;
namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

/// <summary>
/// Class GalvanicSeparator.
/// </summary>
/// <seealso cref="SensorComponent{GalvanicSeparatorOption}" />
public class GalvanicSeparator : SensorComponent<GalvanicSeparatorOption>
{
    /// <summary>
    /// Gets the power supply range.
    /// </summary>
    public PhysicalValueRange PowerSupplyRange { get; }

    public GalvanicSeparator(
        Guid id,
        Uri sketchImageUri,
        Uri productImageUri,
        Dictionary<string, string> dataSheetsPaths,
        String name,
        PhysicalValueRange powerSupplyRange,
        IEnumerable<GalvanicSeparatorOption> allGalvanicSeparatorOptions
    ) : base(id, sketchImageUri, productImageUri, dataSheetsPaths, name, allGalvanicSeparatorOptions, true)
    {
        PowerSupplyRange = powerSupplyRange;
    }

    /// <summary>
    /// The values go on by position to the other constructor. The cast to IEnumerable selects that
    /// overload, because an uncast array would bind to this constructor again.
    /// </summary>
    public GalvanicSeparator(
        Guid id,
        Uri addOnId,
        Uri supportLink,
        Dictionary<string, string> additionalInformation,
        String description,
        PhysicalValueRange powerSupplyRange,
        GalvanicSeparatorOption[] options
    ) : this(id, addOnId, supportLink, additionalInformation, description, powerSupplyRange, (IEnumerable<GalvanicSeparatorOption>)options)
    {
    }
}
