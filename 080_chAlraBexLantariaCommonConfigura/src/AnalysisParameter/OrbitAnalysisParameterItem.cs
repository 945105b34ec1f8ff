/*
 * Holds an orbit: arrays of X and Y samples that share one unit and one rectifier, plus the
 * starting X values for fixed-frequency and order-tracked sampling and a tacho synchronization
 * index, on top of the speed and sampling data of the dynamic base. TextualValue and PointCount
 * count XValues only. ConvertToSameUnitAndRectifier brings both arrays and the speed into another
 * orbit's unit and rectifier. GetTimeValues turns the sampling data into the elapsed time of each
 * point.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;


namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

[ProtoContract]
public class OrbitAnalysisParameterItem : DynamicAnalysisParameterItem, ITachoSynchronizableItem
{
    public override AnalysisParameterType Type
    {
        get => AnalysisParameterType.Orbit;
    }

    [ProtoMember( 1 )]
    public float[]? XValues { get; set; }

    [ProtoMember( 2 )]
    public float[]? YValues { get; set; }

    [ProtoMember( 3 )]
    public Unit XYUnit { get; set; } = null!;

    [ProtoMember( 4 )]
    public Rectifier XYRectifier { get; set; } = null!;
    
    [ProtoMember( 5 )]
    public float InitialOrderTrackedWaveformXValue { get; set; }

    [ProtoMember( 6 )]
    public float InitialFixedFrequencyWaveformXValue { get; set; }
    
    [ProtoMember( 7 )]
    public int TachoSynchronizationIndex { get; set; }

    public override string TextualValue
    {
        // Missing arrays, units or rectifiers show as 0 points or empty text instead of throwing.
        get => $"{ XValues?.Length ?? 0 } { Properties.Resources.Word_Points }, { XYUnit?.Symbol ?? string.Empty }, { XYRectifier?.Abbreviation ?? string.Empty }";
    }

    public override int PointCount => XValues?.Length ?? 0;
    public OrbitAnalysisParameterItem()
    {
    }

    public OrbitAnalysisParameterItem( Guid configurationNodeId, Guid definitionId, DateTime timeStamp )
        : base( configurationNodeId, definitionId, timeStamp )
    {
    }

    /// <summary>
    /// Arrays match when they are the same reference, which covers both being null, or when both
    /// exist and hold equal elements in order; a null array against a non-null one is unequal.
    /// </summary>
    public override bool ValueEquals( IAnalysisParameterItem other )
    {
        if( other is OrbitAnalysisParameterItem o )
        {
            return object.Equals( SpeedValue, o.SpeedValue )
                   && object.Equals( SpeedRectifier, o.SpeedRectifier )
                   && object.Equals( SynchronizationIndex, o.SynchronizationIndex )
                   && object.Equals( SamplingSettings, o.SamplingSettings )
                   && object.Equals( XYUnit, o.XYUnit )
                   && object.Equals( XYRectifier, o.XYRectifier )
                   && ( XValues == o.XValues || ( XValues is not null && o.XValues is not null && XValues.SequenceEqual( o.XValues ) ) )
                   && ( YValues == o.YValues || ( YValues is not null && o.YValues is not null && YValues.SequenceEqual( o.YValues ) ) )
                   && object.Equals( InitialFixedFrequencyWaveformXValue, o.InitialFixedFrequencyWaveformXValue )
                   && object.Equals( InitialOrderTrackedWaveformXValue, o.InitialOrderTrackedWaveformXValue )
                   && object.Equals( TachoSynchronizationIndex, o.TachoSynchronizationIndex );
        }

        return false;
    }

    public override IAnalysisParameterItem Clone()
    {
        // Array.Clone gives the copy its own sample arrays, while unit, rectifiers and sampling
        // settings are shared references; the timestamp is the current time.
        return new OrbitAnalysisParameterItem( ConfigurationNodeId, DefinitionId, LantariaEnvironment.Instance.Now )
        {
            XValues = (float[]?)XValues?.Clone(),
            YValues = (float[]?)YValues?.Clone(),
            XYUnit = XYUnit,
            XYRectifier = XYRectifier,
            InitialFixedFrequencyWaveformXValue = InitialFixedFrequencyWaveformXValue,
            InitialOrderTrackedWaveformXValue = InitialOrderTrackedWaveformXValue,
            SpeedValue = SpeedValue is not null ? SpeedValue.Clone() : null,
            SpeedRectifier = SpeedRectifier,
            SamplingSettings = SamplingSettings,
            SynchronizationIndex = SynchronizationIndex,
            TachoSynchronizationIndex = TachoSynchronizationIndex
        };
    }

    /// <summary>
    /// Unlike the static items, a missing unit on either side or a unit from another units group
    /// throws InvalidOperationException instead of being skipped.
    /// </summary>
    public override void ConvertToSameUnitAndRectifier( IAnalysisParameterItem baseItem )
    {
        if( baseItem is null )
            throw new ArgumentNullException( nameof( baseItem ) );

        if( baseItem is not OrbitAnalysisParameterItem other )
            throw new InvalidOperationException();

        if( XYUnit is not null && other.XYUnit is not null && XYUnit.UnitsGroup.Equals( other.XYUnit.UnitsGroup ) )
        {
            if( XYRectifier is not null && other.XYRectifier is not null )
            {
                if( XValues is not null )
                {
                    // Equal units skip the round trip through the reference unit; otherwise
                    // samples go to the reference unit and then into the target unit before the
                    // rectifier conversion.
                    var xValues = XYUnit.Equals( other.XYUnit )
                        ? XValues
                        : other.XYUnit.ConvertFromReference( XYUnit.ConvertToReference( XValues ) );

                    XValues = XYRectifier.ConvertTo( other.XYRectifier, xValues );
                }

                if( YValues is not null )
                {
                    var yValues = XYUnit.Equals( other.XYUnit )
                        ? YValues
                        : other.XYUnit.ConvertFromReference( XYUnit.ConvertToReference( YValues ) );

                    YValues = XYRectifier.ConvertTo( other.XYRectifier, yValues );
                }

                // Rectifier and unit are replaced only after both arrays are converted, because
                // every conversion above reads the old ones.
                XYRectifier = other.XYRectifier;
            }
            else
            {
                // Without both rectifiers only the unit is converted, always through the reference
                // unit, and the rectifier stays.
                if( XValues is not null )
                    XValues = other.XYUnit.ConvertFromReference( XYUnit.ConvertToReference( XValues ) );

                if( YValues is not null )
                    YValues = other.XYUnit.ConvertFromReference( XYUnit.ConvertToReference( YValues ) );
            }

            XYUnit = other.XYUnit;
        }
        else
            throw new InvalidOperationException();

        // Speed follows the static-item rule: it is converted only when both items have one, and
        // its rectifier is taken over only when both rectifiers exist.
        if( other.SpeedValue is not null && SpeedValue is not null )
        {
            if( SpeedRectifier is not null && other.SpeedRectifier is not null )
            {
                SpeedValue = SpeedValue.ConvertTo( other.SpeedValue.Unit, SpeedRectifier, other.SpeedRectifier );
                SpeedRectifier = other.SpeedRectifier;
            }
            else
                SpeedValue = SpeedValue.ConvertTo( other.SpeedValue.Unit );
        }
    }

    /// <summary>
    /// Only FixedFrequency and OrderTracked are supported, each picking its own stored starting X
    /// value. The point count is read from XValues, so it must be set. The speed, if any, is passed
    /// in its reference unit, else null.
    /// </summary>
    public float[] GetTimeValues( SamplingMode samplingMode )
    {
        var initialXValue = samplingMode switch
        {
            SamplingMode.FixedFrequency => InitialFixedFrequencyWaveformXValue,
            SamplingMode.OrderTracked => InitialOrderTrackedWaveformXValue,
            _ => throw new NotSupportedException( $"{samplingMode} type of sampling mode is not supported." ),
        };


        return LantariaMath.CalculateWaveformElapsedTimeValues( samplingMode, XValues.Length, SamplingSettings, SynchronizationIndex,
            SpeedValue != null ? SpeedValue.Unit.ConvertToReference( SpeedValue.Value ) : null, initialXValue );
    }
}
