/*
 * Adds a phase to the scalar amplitude and persists it as vectorData, listing only phase and
 * passing ScalarData's definition last; PhasorData builds on it the same way.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;

/// <summary>
/// Represents a vector, that describes an amplitude and a phase.
/// </summary>
public class VectorData : ScalarData
{
    public static readonly PersistedElementDefinition<VectorData> PersistanceDefinition = new PersistedElementDefinition<VectorData>(
        "vectorData",
        new IPropertyDefinition<VectorData>[] { 
            new ObjectDefinition<VectorData, float>(
                "phase", 
                n => n.Phase, 
                (n,v) => n.Phase = v)
        },
        () => new VectorData(),
        ScalarData.PersistanceDefinition);

    /// <summary>
    /// Protected so that PhasorData's private constructor and this class's factory can create an
    /// empty instance.
    /// </summary>
    protected VectorData(){}
    
    public VectorData(float amplitude, float phase) : base(amplitude)
    {
        Phase = phase;
    }

    public float Phase { get; private set; }

    /// <inheritdoc/>
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc/>
    public override string ToString()
    {
        // Amplitude 2 and phase 45 give "2 @ 45"; PhasorData overrides this to append frequency.
        return $"{Amplitude} @ {Phase}";
    }
}
