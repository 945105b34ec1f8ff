/*
 * Holds an analysis result made of two physical values, X and Y, each with its own rectifier,
 * stored as protobuf members 1 to 4 and shown as "x, y". TryGetAmplitude reduces the pair to a
 * single magnitude in a requested unit and rectifier. ConvertToSameUnitAndRectifier rewrites the
 * pair in place to match another pair's units and rectifiers.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public class CartesianPairAnalysisParameterItem : StaticAnalysisParameterItem
{
    public override AnalysisParameterType Type
    {
        get => AnalysisParameterType.CartesianPair;
    }

    [ProtoMember( 1 )]
    public PhysicalValue XValue { get; set; } = null!;

    [ProtoMember( 2 )]
    public Rectifier XRectifier { get; set; } = null!;

    [ProtoMember( 3 )]
    public PhysicalValue YValue { get; set; } = null!;

    [ProtoMember( 4 )]
    public Rectifier YRectifier { get; set; } = null!;

    public override string TextualValue
    {
        get => $"{ FormatValue(XValue, XRectifier) }, { FormatValue(YValue, YRectifier) }";
    }

    // ctor for (de)serialization only
    public CartesianPairAnalysisParameterItem()
    {
    }

    public CartesianPairAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }

    /// <summary>
    /// Returns false with NaN if either value or the unit is missing, if either value cannot be
    /// converted to the unit, or if a rectifier conversion throws ArgumentNullException. Otherwise
    /// it returns the Euclidean length of the converted pair, so x = 3 and y = 4 in the requested
    /// unit give 5.
    /// </summary>
    public bool TryGetAmplitude( Unit unit, Rectifier rectifier, out float amplitude )
    {
        if( XValue is null || YValue is null )
        {
            amplitude = float.NaN;

            return false;
        }

        if( unit is null || !XValue.CanConvertValueTo( unit ) || !YValue.CanConvertValueTo( unit ) )
        {
            amplitude = float.NaN;

            return false;
        }

        var x = XValue.ConvertToReference().Value;
        var y = YValue.ConvertToReference().Value;

        // Rectifier conversion works on reference-unit values and runs before conversion into the
        // requested unit; a component with no rectifier is used unchanged.
        try
        {
            if( XRectifier is not null && !XRectifier.Equals( rectifier ) )
                x = XRectifier.ConvertTo( rectifier, x );

            if( YRectifier is not null && !YRectifier.Equals( rectifier ) )
                y = YRectifier.ConvertTo( rectifier, y );
        }
        catch( ArgumentNullException )
        {
            amplitude = float.NaN;

            return false;
        }

        var xM = unit.ConvertFromReference( x );
        var yM = unit.ConvertFromReference( y );

        // Math.Sqrt works in double, so the magnitude is narrowed to float only at the end.
        amplitude = Convert.ToSingle( Math.Sqrt( xM * xM + yM * yM ) );

        return true;
    }

    /// <summary>
    /// Ids and timestamp are not compared; object.Equals treats two missing values as equal, and
    /// any other item type gives false.
    /// </summary>
    public override bool ValueEquals( IAnalysisParameterItem other )
    {
        if( other is CartesianPairAnalysisParameterItem p )
        {
            return object.Equals( XValue, p.XValue ) &&
                   object.Equals( XRectifier, p.XRectifier ) &&
                   object.Equals( YValue, p.YValue ) &&
                   object.Equals( YRectifier, p.YRectifier );
        }

        return false;
    }

    public override IAnalysisParameterItem Clone()
    {
        // The copy keeps node and definition ids but takes the current time; values go through
        // their own Clone while rectifiers are shared references.
        return new CartesianPairAnalysisParameterItem( ConfigurationNodeId, DefinitionId, LantariaEnvironment.Instance.Now )
        {
            XValue = XValue is not null ? XValue.Clone() : null,
            XRectifier = XRectifier,
            YValue = YValue is not null ? YValue.Clone() : null,
            YRectifier = YRectifier
        };
    }

    /// <summary>
    /// A component changes only when both items hold a value. With both rectifiers present, unit
    /// and rectifier convert together; otherwise only the unit converts and this item's rectifier
    /// stays.
    /// </summary>
    public override void ConvertToSameUnitAndRectifier( IAnalysisParameterItem baseItem )
    {
        if( baseItem is null )
            throw new ArgumentNullException( nameof( baseItem ) );

        if( baseItem is not CartesianPairAnalysisParameterItem )
            throw new InvalidOperationException();

        var other = (CartesianPairAnalysisParameterItem)baseItem;

        if( XValue is not null && other.XValue is not null )
        {
            if( XRectifier is not null && other.XRectifier is not null )
            {
                // Conversion must come before taking over the other rectifier, because ConvertTo
                // needs this item's old rectifier as its source.
                XValue = XValue.ConvertTo( other.XValue.Unit, XRectifier, other.XRectifier );
                XRectifier = other.XRectifier;
            }
            else
                XValue = XValue.ConvertTo( other.XValue.Unit );
        }

        if( YValue is not null && other.YValue is not null )
        {
            if( YRectifier is not null && other.YRectifier is not null )
            {
                YValue = YValue.ConvertTo( other.YValue.Unit, YRectifier, other.YRectifier );
                YRectifier = other.YRectifier;
            }
            else
                YValue = YValue.ConvertTo( other.YValue.Unit );
        }
    }
}
