/*
 * Holds a single amplitude and is the root of the static data chain, persisted as scalarData with
 * no base definition passed to its element definition.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;

/// <summary>
/// Represents some amplitude value.
/// </summary>
public class ScalarData : IStaticData
{
    public static readonly PersistedElementDefinition<ScalarData> PersistanceDefinition = new PersistedElementDefinition<ScalarData>(
        "scalarData",
        new IPropertyDefinition<ScalarData>[] { 
            new ObjectDefinition<ScalarData, float>(
                "amplitude", 
                n => n.Amplitude, 
                (n,v) => n.Amplitude = v)
        },
        () => new ScalarData());
    
    /// <summary>
    /// Protected so that subclass constructors and this class's own factory can create an empty
    /// instance before amplitude is set.
    /// </summary>
    protected ScalarData(){}
    
    public ScalarData(float amplitude)
    {
        Amplitude = amplitude;
    }
    
    public float Amplitude { get; private set; }
    
    /// <inheritdoc/>
    public virtual IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc/>
    public override string ToString()
    {
        // Uses the current culture, so an amplitude of 1.5 prints as "1.5" or "1,5".
        return Amplitude.ToString();
    }
}
