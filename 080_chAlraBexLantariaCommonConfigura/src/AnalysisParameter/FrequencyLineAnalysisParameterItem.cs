/*
 * Holds an amplitude measured at a frequency, each as a physical value with its own rectifier in
 * protobuf members 1 to 4, and shows them as "amplitude @ frequency". It offers value comparison,
 * cloning under a new timestamp, and in-place conversion to another frequency line's units and
 * rectifiers, following the same pattern as the other static items.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public class FrequencyLineAnalysisParameterItem : StaticAnalysisParameterItem
{
    public override AnalysisParameterType Type
    {
        get => AnalysisParameterType.FrequencyLine;
    }

    [ProtoMember( 1 )]
    public PhysicalValue AmplitudeValue { get; set; } = null!;

    [ProtoMember( 2 )]
    public Rectifier AmplitudeRectifier { get; set; } = null!;

    [ProtoMember( 3 )]
    public PhysicalValue FrequencyValue { get; set; } = null!;

    [ProtoMember( 4 )]
    public Rectifier FrequencyRectifier { get; set; } = null!;

    public override string TextualValue
    {
        get => $"{ FormatValue( AmplitudeValue, AmplitudeRectifier ) } @ { FormatValue( FrequencyValue, FrequencyRectifier ) }";
    }

    // ctor for (de)serialization only
    public FrequencyLineAnalysisParameterItem()
    {
    }

    public FrequencyLineAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }

    /// <summary>
    /// Only the four value fields decide equality; node, definition and timestamp are ignored, and
    /// two missing values count as equal.
    /// </summary>
    public override bool ValueEquals( IAnalysisParameterItem other )
    {
        if( other is FrequencyLineAnalysisParameterItem fL )
        {
            return object.Equals( AmplitudeValue, fL.AmplitudeValue ) &&
                   object.Equals( AmplitudeRectifier, fL.AmplitudeRectifier ) &&
                   object.Equals( FrequencyValue, fL.FrequencyValue ) &&
                   object.Equals( FrequencyRectifier, fL.FrequencyRectifier );
        }

        return false;
    }

    public override IAnalysisParameterItem Clone()
    {
        // Ids carry over but the timestamp is the current time; values are duplicated through
        // Clone and rectifiers are shared.
        return new FrequencyLineAnalysisParameterItem( ConfigurationNodeId, DefinitionId, LantariaEnvironment.Instance.Now )
        {
            AmplitudeValue = AmplitudeValue is not null ? AmplitudeValue.Clone() : null,
            AmplitudeRectifier = AmplitudeRectifier,
            FrequencyValue = FrequencyValue is not null ? FrequencyValue.Clone() : null,
            FrequencyRectifier = FrequencyRectifier
        };
    }

    /// <summary>
    /// Throws for a null or differently typed base item. A field is converted only when both sides
    /// have a value; if either rectifier is missing, just the unit changes and this item's own
    /// rectifier is kept.
    /// </summary>
    public override void ConvertToSameUnitAndRectifier( IAnalysisParameterItem baseItem )
    {
        if( baseItem is null )
            throw new ArgumentNullException( nameof( baseItem ) );

        if( baseItem is not FrequencyLineAnalysisParameterItem )
            throw new InvalidOperationException();

        var other = (FrequencyLineAnalysisParameterItem)baseItem;

        if( AmplitudeValue is not null && other.AmplitudeValue is not null )
        {
            if( AmplitudeRectifier is not null && other.AmplitudeRectifier is not null )
            {
                // The own rectifier must still be set here because it is the source of the
                // conversion; it is replaced only afterwards.
                AmplitudeValue = AmplitudeValue.ConvertTo( other.AmplitudeValue.Unit, AmplitudeRectifier, other.AmplitudeRectifier );
                AmplitudeRectifier = other.AmplitudeRectifier;
            }
            else
                AmplitudeValue = AmplitudeValue.ConvertTo( other.AmplitudeValue.Unit );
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
