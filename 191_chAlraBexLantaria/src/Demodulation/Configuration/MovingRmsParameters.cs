/*
 * Holds the window size for moving-RMS demodulation and maps it to the persisted element
 * RmsWindowSize; the persistence factory builds instances with the parameterless constructor, so
 * they start at the default of 20.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ResR = ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration;

public class MovingRmsParameters : ConfigurationNodeChild, IDemodulationMethodParameters
{
    /// <summary>
    /// Used by the parameterless constructor, and therefore by the persistence factory.
    /// </summary>
    private const int DEFAULT_WINDOW_SIZE = 20;

    /// <summary>
    /// Definition in the persistance layer
    /// </summary>
    public static readonly PersistedElementDefinition<MovingRmsParameters> PersistanceDefinition = new("MovingRmsParameters",
        [
            new ObjectDefinition<MovingRmsParameters,int>("RmsWindowSize",
                parameters => parameters.WindowSize,
                (parameters, windowSize) => parameters.WindowSize = windowSize, true)
        ],
        () => new MovingRmsParameters());

    /// <inheritdoc/>
    public IElementDefinition ElementDefinition => PersistanceDefinition;

    [LocalizedDisplayName(typeof(ResR), nameof(ResR.RmsWindowSize))]
    public int WindowSize
	{
		// The value lives in the base class store rather than in a field of this class.
		get => GetValue<int>();
		set => SetValue(value);
	}

	public MovingRmsParameters(int windowSize)
	{
		// Assigned through the property so it reaches the base class store via SetValue.
		WindowSize = windowSize;
	}
	public MovingRmsParameters()
		: this(DEFAULT_WINDOW_SIZE)
	{
	}
}
