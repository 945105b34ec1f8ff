/*
 * Holds a single physical value with an optional rectifier, stored as protobuf members 1 and 2 and
 * formatted through the base FormatValue. It compares, clones and converts like the other static
 * items.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public class ScalarAnalysisParameterItem : StaticAnalysisParameterItem
{
    public override AnalysisParameterType Type
    {
        get => AnalysisParameterType.Scalar;
    }

    [ProtoMember( 1 )]
    public PhysicalValue Value { get; set; } = null!;

    [ProtoMember( 2 )]
    public Rectifier? Rectifier { get; set; }

    public override string TextualValue
    {
        get => FormatValue( Value, Rectifier );
    }

    // ctor for (de)serialization only
    public ScalarAnalysisParameterItem()
    {
    }

    public ScalarAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }

    /// <summary>
    /// Only value and rectifier are compared, so items with different ids or timestamps can still
    /// be equal.
    /// </summary>
    public override bool ValueEquals( IAnalysisParameterItem other )
    {
        if( other is ScalarAnalysisParameterItem s )
        {
            return object.Equals( Value, s.Value ) &&
                   object.Equals( Rectifier, s.Rectifier );
        }

        return false;
    }

    public override IAnalysisParameterItem Clone()
    {
        // The copy keeps the ids, takes the current time and shares the rectifier.
        return new ScalarAnalysisParameterItem( ConfigurationNodeId, DefinitionId, LantariaEnvironment.Instance.Now )
        {
            Value = Value is not null ? Value.Clone() : null,
            Rectifier = Rectifier
        };
    }

    /// <summary>
    /// Null or non-scalar base items throw. When both items have values and both rectifiers, unit
    /// and rectifier convert together and the other's rectifier is adopted; otherwise only the unit
    /// changes.
    /// </summary>
    public override void ConvertToSameUnitAndRectifier( IAnalysisParameterItem baseItem )
    {
        if( baseItem is null )
            throw new ArgumentNullException( nameof( baseItem ) );

        if( baseItem is not ScalarAnalysisParameterItem )
            throw new InvalidOperationException();

        var other = (ScalarAnalysisParameterItem)baseItem;

        if( Value is not null && other.Value is not null )
        {
            if( Rectifier is not null && other.Rectifier is not null )
            {
                Value = Value.ConvertTo( other.Value.Unit, Rectifier, other.Rectifier );
                Rectifier = other.Rectifier;
            }
            else
                Value = Value.ConvertTo( other.Value.Unit );
        }
    }
}
