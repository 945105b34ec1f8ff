/*
 * Extends the amplitude and phase vector with a frequency and persists it as phasorData. Its
 * definition lists only frequency and passes VectorData's definition as the last argument, as
 * VectorData does with ScalarData's.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;

/// <summary>
/// Represents a phasor, that describes an amplitude, phase and frequency that together describe some formula input.
/// </summary>
public class PhasorData : VectorData
{
    public static readonly PersistedElementDefinition<PhasorData> PersistanceDefinition = new PersistedElementDefinition<PhasorData>(
        "phasorData",
        new IPropertyDefinition<PhasorData>[] { 
            new ObjectDefinition<PhasorData, float>(
                "frequency", 
                n => n.Frequency, 
                (n,v) => n.Frequency = v)
        },
        () => new PhasorData(),
        VectorData.PersistanceDefinition);

    /// <summary>
    /// Reached only by the persistence factory, which then fills Frequency through the setter
    /// lambda.
    /// </summary>
    private PhasorData(){}
    
    public PhasorData(float amplitude, float phase, float frequency) : base(amplitude, phase)
    {
        Frequency = frequency;
    }

    public float Frequency { get; private set; }

    /// <inheritdoc/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc/>
    public override string ToString()
    {
        // Amplitude 1, phase 90 and frequency 50 give "1 @ 90 @ 50"; the floats are formatted with
        // the current culture.
        return $"{Amplitude} @ {Phase} @ {Frequency}";
    }
}
