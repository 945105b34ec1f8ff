using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

/// <summary>
/// Parameters for the Hilbert Transform demodulation
/// </summary>
public class HilbertTransformParameters : Bindable, IDemodulationMethodParameters
{
    /// <summary>
    /// Definition in the persistance layer
    /// </summary>
    public static readonly PersistedElementDefinition<HilbertTransformParameters> PersistanceDefinition = new("HilbertTransformParameters", [], () => new HilbertTransformParameters());

    /// <inheritdoc/>
    public IElementDefinition ElementDefinition => PersistanceDefinition;
}
