using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    /// <summary>
    /// Scale used to lay out values along an axis.
    /// </summary>
    public enum AxisDisplayScale
    {
        Linear,
        Logarithmic,
        Ordinal,
        Symlog = 3,
    }
    public enum AxisId
    {
        CartesianX,
        CartesianY,
        CartesianZ,
        PolarAmplitude,
        PolarAngle,
        SpiderValue,
    }
    public enum AxisSystemDataDescriptorType
    {
        CurveDescriptor,
        SingleDataDescriptor,
        SurfaceDescriptor,
    }
    public enum AxisSystemElementType
    {
        Cartesian2DAxisSystem,
        Cartesian3DAxisSystem,
        PolarAxisSystem,
        AxisSystemGroup,
        PolarWaveformAxisSystem,
        SpiderAxisSystem,
    }
    public enum AxisType
    {
        TimeAxis,
        ValueAxis,
        DecibelValueAxis,
        AngularValueAxis,
        WaveformXAxis,
        StateAxis,
    }

    /// <summary>
    /// Element of an axis system tree. A group element can expose several axis systems through
    /// AxisSystems.
    /// </summary>
    public interface IAxisSystemElement : IDisposable, IXmlSerializable
    {
        AxisSystemElementType Type { get; }

        SubAreaComponentType SubAreaComponentType { get; }

        IEnumerable<AxisSystem> AxisSystems { get; }
    }
    /// <summary>
    /// Creates curve adapters over two-index series by holding one index at a constant value.
    /// Priority orders competing factories that are applicable to the same series.
    /// </summary>
    public interface ICurveSeries2IndexesAdapterFactory
    {
        int Priority { get; }

        bool IsApplicable(ISeries2Indexes series);

        /// <summary>
        /// constantIndex is the fixed value, and constantIndexNumber tells which of the two indexes
        /// it fixes.
        /// </summary>
        CurveSeries2IndexesAdapter CreateAdapter(ISeries2Indexes series, double constantIndex, IndexNumberForSeries2Indexes constantIndexNumber);
    }
    /// <summary>
    /// One plotted dimension of an axis system. It links a series dimension, its descriptor and the
    /// axis that displays it.
    /// </summary>
    public interface IDimension : IDisposable
    {
        string Name { get; }

        AxisSystemData AxisSystemData { get; }

        ISeriesDimension SeriesDimension { get; }

        SeriesDimensionType SeriesDimensionType { get; }

        DimensionDescriptor Descriptor { get; }

        Axis Axis { get; }

        bool IsActive { get; }

        /// <summary>
        /// Called when the owning axis system data switches between active and inactive, so that
        /// IsActive can follow.
        /// </summary>
        void HandleAxisSystemDataActiveStateChanged();
    }
    /// <summary>
    /// Dimension whose values are date and time values over a time range.
    /// </summary>
    public interface ITimeDimension : IDimension, IDisposable
    {
        ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange Range { get; }

        ISeriesDimensionDateTime SeriesDimensionTime { get; }

        /// <summary>
        /// The return value tells whether xValue is meaningful for the index.
        /// </summary>
        bool GetValue(double index, out DateTime xValue);

        IndexMode GetIndex(DateTime xValue, out double index);
    }
    /// <summary>
    /// Tracks a set of value axes and recomputes their automatic ranges. It raises RangeChanged
    /// when a refresh alters them.
    /// </summary>
    public interface IValueAxisAutoScaleManager : IDisposable
    {
        event EventHandler RangeChanged;

        bool AnyAxis { get; }

        /// <summary>
        /// Ranges depend on the value mode, because engineering units, FSD and decibel values span
        /// different limits.
        /// </summary>
        void RefreshRanges(ValueMode valueMode);

        void AddAxis(ValueAxis axis);

        void RemoveAxis(ValueAxis axis);
    }
    /// <summary>
    /// Value dimension whose display depends on unit, rectifier, angle convention, value mode and
    /// decibel reference. Each of these has a change event so that views can refresh.
    /// </summary>
    public interface IValueDimension : IDimension, IDisposable
    {
        event EventHandler UnitChanged;

        event EventHandler RectifierChanged;

        event EventHandler AngleConventionChanged;

        event EventHandler ValueModeChanged;

        event EventHandler SeriesModified;

        event EventHandler DecimalPlacesChanged;

        event EventHandler UseDecibelsAutoReferenceLevelChanged;

        event EventHandler DecibelsManualReferenceLevelChanged;

        //
        // Summary:
        //     Gets the physical quantity of the Axis.
        PhysicalQuantity PhysicalQuantity { get; }

        //
        // Summary:
        //     Limits of the values relevant to the dimension in function of the physical quantity
        //     and Unit/Rectifier.
        ch.AlraBex.Lantaria.Common.Configuration.Range.FloatRange FullDisplayRange { get; }

        //
        // Summary:
        //     Gets or sets the unit.
        Unit Unit { get; set; }

        //
        // Summary:
        //     Gets or sets the rectifier.
        Rectifier Rectifier { get; set; }

        //
        // Summary:
        //     Gets or sets the angle convention.
        AngleConvention AngleConvention { get; set; }

        //
        // Summary:
        //     Gets the range.
        ch.AlraBex.Lantaria.Common.Configuration.Range.FloatRange Range { get; }

        //
        // Summary:
        //     Gets the current ISeriesDimensionFloat if the Axis is actually bind to a SeriesDimension
        //     that handles float values.
        ISeriesDimensionFloat SeriesDimensionFloat { get; }

        //
        // Summary:
        //     Gets or sets the current selected ValueMode.
        ValueMode ValueMode { get; set; }

        //
        // Summary:
        //     Gets or sets the decimal places to use in tooltip and cursor display format.
        int DecimalPlaces { get; set; }

        //
        // Summary:
        //     calculate dynamically the reference level only for the curve but the throughput
        //     display, when true. when false, use a specific reference level.
        bool UseDecibelsAutoReferenceLevel { get; set; }

        //
        // Summary:
        //     Calculator reference level.
        float DecibelsManualReferenceLevel { get; set; }

        //
        // Summary:
        //     Gets the limits of the values relevant to the dimension according specified physical
        //     quantity.
        //
        // Parameters:
        //   unit:
        //     Given unit
        //
        //   rectifier:
        //     Given rectifier
        //
        //   angleConvention:
        //     The angle convention to apply for the angle physical quantity.
        ch.AlraBex.Lantaria.Common.Configuration.Range.FloatRange GetFullDisplayRange(Unit unit, Rectifier rectifier, AngleConvention angleConvention);

        //
        // Summary:
        //     Set the Rectifier to use for automatic selection between Peak and Peak2Peak.
        //
        // Parameters:
        //   rectifierFamily:
        //     Preferred Rectifier Family
        void SetRectifier(RectifierFamily rectifierFamily);

        //
        // Summary:
        //     Gets the value for the index depending on the active ValueMode. If the return
        //     value is false the returned value is not relevant.
        bool GetBaselineDeviationValue(double index, out float value);

        //
        // Summary:
        //     Gets the value for the index depending on the active ValueMode. If the return
        //     value is false the returned value is not relevant.
        bool GetValue(double index, out float value);

        //
        // Summary:
        //     Gets the index according to the provided value and the active ValueMode. If
        //     the return value is false, the index is invalid (e.g. out of range).
        IndexMode GetIndex(float newValue, out double index);
    }
    /// <summary>
    /// Curve adapter over waveform data that says whether key phaser marks are drawn.
    /// </summary>
    public interface IWaveformCurveSeriesAdapter
    {
        bool DisplayKeyPhaserMarks { get; }
    }
    /// <summary>
    /// How an axis range is chosen. EightRevolutions spans a fixed number of revolutions rather
    /// than the data.
    /// </summary>
    public enum ScaleMode
    {
        Auto,
        Manual,
        FullDisplayRange,
        EightRevolutions,
    }

    /// <summary>
    /// Identifies which sub-area of a composite plot an axis system element belongs to.
    /// </summary>
    public enum SubAreaComponentType
    {
        Main,
        TrendAmplitude,
        TrendPhase,
        TrendFrequency,
        TrendMachine,
        PolarMain,
        PolarAmplitude,
        PolarPhase,
        PolarAmplitudeAndPhase,
        CorrelationMain,
        CorrelationX,
        CorrelationY,
        CorrelationXandY,
        WaterfallCascadeMain,
        WaterfallCascadeXy,
        WaterfallCascadeYz,
        ShaftCenterlineMain,
        ShaftCenterlineHorizontalGap,
        ShaftCenterlineVerticalGap,
        ShaftCenterlineVerticalAndHorizontalGap,
        OrbitMain,
        OrbitWaveformX,
        OrbitWaveformY,
        OrbitWaveformXandY,
        SpectrogramMain,
        SpectrogramXy,
        SpectrogramYz,
        SingleDataAmplitude,
        SingleDataPhase,
        SingleDataFrequency,
        SpectrumAmplitude,
        SpectrumPhase,
    }

    /// <summary>
    /// How values are expressed on a value axis. It selects which range and conversion
    /// IValueDimension applies.
    /// </summary>
    public enum ValueMode
    {
        EngineeringUnits,
        Fsd,
        Decibels,
        DecibelsFsd,
    }

    /// <summary>
    /// The explicit values keep the numbering fixed if the members are reordered.
    /// </summary>
    public enum LantariaAxisOrientation
    {
        Vertical = 0,
        Horizontal = 1,
        Depth = 2,
        Unknown = 3,
        Angular = 4,
    }
}
