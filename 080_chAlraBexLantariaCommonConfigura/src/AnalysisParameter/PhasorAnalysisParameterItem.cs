/*
 * Holds a phasor as three physical values, amplitude, phase and frequency, each paired with its
 * own rectifier in protobuf members 1 to 6 and shown comma-separated in that order. Comparison,
 * cloning and conversion to another phasor's units and rectifiers treat the three pairs
 * independently and in the same way.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public class PhasorAnalysisParameterItem : StaticAnalysisParameterItem
{
    public override AnalysisParameterType Type
    {
        get => AnalysisParameterType.Phasor;
    }

    [ProtoMember( 1 )]
    public PhysicalValue AmplitudeValue { get; set; } = null!;

    [ProtoMember( 2 )]
    public Rectifier AmplitudeRectifier { get; set; } = null!;

    [ProtoMember( 3 )]
    public PhysicalValue PhaseValue { get; set; } = null!;

    [ProtoMember( 4 )]
    public Rectifier PhaseRectifier { get; set; } = null!;

    [ProtoMember( 5 )]
    public PhysicalValue FrequencyValue { get; set; } = null!;

    [ProtoMember( 6 )]
    public Rectifier FrequencyRectifier { get; set; } = null!;

    public override string TextualValue
    {
        get => $"{ FormatValue( AmplitudeValue, AmplitudeRectifier ) }, { FormatValue( PhaseValue, PhaseRectifier ) }, { FormatValue( FrequencyValue, FrequencyRectifier ) }";
    }

    /// <summary>
    /// Leaves all six values and rectifiers null until they are assigned.
    /// </summary>
    public PhasorAnalysisParameterItem()
    {
    }

    public PhasorAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }

    /// <summary>
    /// Equality covers only the six value and rectifier fields; two missing values compare equal,
    /// and any non-phasor item gives false.
    /// </summary>
    public override bool ValueEquals( IAnalysisParameterItem other )
    {
        if( other is PhasorAnalysisParameterItem p )
        {
            return object.Equals( AmplitudeValue, p.AmplitudeValue ) &&
                   object.Equals( AmplitudeRectifier, p.AmplitudeRectifier ) &&
                   object.Equals( PhaseValue, p.PhaseValue ) &&
                   object.Equals( PhaseRectifier, p.PhaseRectifier ) &&
                   object.Equals( FrequencyValue, p.FrequencyValue ) &&
                   object.Equals( FrequencyRectifier, p.FrequencyRectifier );
        }

        return false;
    }

    public override IAnalysisParameterItem Clone()
    {
        // Keeps node and definition ids but stamps the copy with the current time; values are
        // duplicated through Clone and rectifiers are shared.
        return new PhasorAnalysisParameterItem( ConfigurationNodeId, DefinitionId, LantariaEnvironment.Instance.Now )
        {
            AmplitudeValue = AmplitudeValue is not null ? AmplitudeValue.Clone() : null,
            AmplitudeRectifier = AmplitudeRectifier,
            PhaseValue = PhaseValue is not null ? PhaseValue.Clone() : null,
            PhaseRectifier = PhaseRectifier,
            FrequencyValue = FrequencyValue is not null ? FrequencyValue.Clone() : null,
            FrequencyRectifier = FrequencyRectifier
        };
    }

    /// <summary>
    /// Throws ArgumentNullException for null and InvalidOperationException for a non-phasor. Each
    /// pair converts only when both items hold that value. With both rectifiers present it takes
    /// the other's unit and rectifier; otherwise it takes only the unit and keeps its own
    /// rectifier, even if the other has one.
    /// </summary>
    public override void ConvertToSameUnitAndRectifier( IAnalysisParameterItem baseItem )
    {
        if( baseItem is null )
            throw new ArgumentNullException( nameof( baseItem ) );

        if( baseItem is not PhasorAnalysisParameterItem )
            throw new InvalidOperationException();

        var other = (PhasorAnalysisParameterItem)baseItem;

        if( AmplitudeValue is not null && other.AmplitudeValue is not null )
        {
            if( AmplitudeRectifier is not null && other.AmplitudeRectifier is not null )
            {
                // ConvertTo runs before the rectifier is replaced because the old rectifier is its
                // source; swapping the two lines would convert from the target rectifier to
                // itself.
                AmplitudeValue = AmplitudeValue.ConvertTo( other.AmplitudeValue.Unit, AmplitudeRectifier, other.AmplitudeRectifier );
                AmplitudeRectifier = other.AmplitudeRectifier;
            }
            else
                AmplitudeValue = AmplitudeValue.ConvertTo( other.AmplitudeValue.Unit );
        }

        // Phase is handled separately from amplitude, so a phasor can end with its amplitude
        // converted and its phase untouched when only a phase value is missing on one side.
        if( PhaseValue is not null && other.PhaseValue is not null )
        {
            if( PhaseRectifier is not null && other.PhaseRectifier is not null )
            {
                PhaseValue = PhaseValue.ConvertTo( other.PhaseValue.Unit, PhaseRectifier, other.PhaseRectifier );
                PhaseRectifier = other.PhaseRectifier;
            }
            else
                PhaseValue = PhaseValue.ConvertTo( other.PhaseValue.Unit );
        }

        if( FrequencyValue is not null && other.FrequencyValue is not null )
        {
            if( FrequencyRectifier is not null && other.FrequencyRectifier is not null )
            {
                FrequencyValue = FrequencyValue.ConvertTo( other.FrequencyValue.Unit, FrequencyRectifier, other.FrequencyRectifier );
                FrequencyRectifier = other.FrequencyRectifier;
            }
            else
                FrequencyValue = FrequencyValue.ConvertTo( other.FrequencyValue.Unit );
        }
    }
}
