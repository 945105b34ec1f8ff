namespace ch.AlraBex.Lantaria.Client.Series
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    /// <summary>
    /// Defines a data series to be presented in a chart.
    /// </summary>
    public interface IDataSeries : IEquatable<IDataSeries>, ISeries
    {
        /// <summary>
        /// Raised for changes that affect the whole series. Narrower changes have their own events
        /// below.
        /// </summary>
        event EventHandler<IDataSeries, System.EventArgs> SeriesModified;

        event EventHandler<IDataSeries, System.EventArgs> IsDisplayedInLegendChanged;

        event EventHandler<IDataSeries, System.EventArgs> VisibleStateChanged;

        event EventHandler<IDataSeries, System.EventArgs> SelectedStateChanged;

        event EventHandler<IDataSeries, System.EventArgs> ColorChanged;

        event System.EventHandler ShowPointsChanged;

        event EventHandler<IDataSeries, System.EventArgs> RankChanged;

        event EventHandler<IDataSeries, System.EventArgs> VisibleRankChanged;

        event EventHandler<IDataSeries, System.EventArgs> StatesLoaded;

        /// <summary>
        /// Carries both the previous and the new decimation information.
        /// </summary>
        event EventHandler<IDataSeries, EventArgs<ISeriesDataDecimationInfo, ISeriesDataDecimationInfo>> DecimationInformationChanged;

        /// <summary>
        /// Gets a value indicating the total amount of memory used to maintain all the bufferized values for rendering purpose.
        /// </summary>
        /// <value>The size in byte.</value>
        double SeriesLoad { get; }

        /// <summary>
        /// Gets a value indicating an approximation of the overhead of the series (e.g.: additonal buffers and threshold related data, ...).
        /// </summary>
        /// <value>The size in byte.</value>
        double SeriesOverhead { get; }

        /// <summary>
        /// Gets the series category.
        /// </summary>
        ch.AlraBex.Lantaria.Common.Configuration.DataCategory Category { get; }

        /// <summary>
        /// Gets the Name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the type of the data.
        /// </summary>
        DataType DataType { get; }

        /// <summary>
        /// Gets or sets the series Color.
        /// </summary>
        Color Color { get; set; }

        /// <summary>
        /// Gets a value indicating if it is possible to change the <see cref="Color"/>.
        /// </summary>
        /// <value><c>true</c> if <see cref="Color"/> change is supported; otherwise, <c>false</c>.</value>
        bool IsColorChangeSupported { get; }

        /// <summary>
        /// Paired with VisibleStateChanged.
        /// </summary>
        bool Visible { get; set; }

        IEnumerable<ISeriesDimension> Dimensions { get; }

        ISeriesDimension this[SeriesDimensionType dimensionType] { get; }

        SeriesDimensionType BaseDimensionType { get; }

        ISeriesDataProvider DataProvider { get; }

        bool Selected { get; set; }

        /// <summary>
        /// Rank orders all series, while VisibleRank orders only the displayed ones. Each has its
        /// own change event.
        /// </summary>
        int Rank { get; set; }

        int VisibleRank { get; set; }

        bool ShowPoints { get; set; }

        SeriesQualityFilterDefinition QualityFilterDefinition { get; }

        bool ShowLine { get; }

        bool ForceShowMarkers { get; }

        LantariaQuality GlobalQuality { get; }

        TimeRange TimeRange { get; }

        MachineTrain MachineTrain { get; }

        Machine Machine { get; }

        ISeriesConfiguration SeriesConfiguration { get; }

        bool IsDataCursorSupported { get; }

        bool IsDisplayedInLegend { get; set; }

        /// <summary>
        /// Settable, and reported through DecimationInformationChanged with the old and new values.
        /// </summary>
        ISeriesDataDecimationInfo DecimationInformation { get; set; }

        void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataEntityDataIdentifier);

        /// <summary>
        /// Returns false when no range can be determined. The out values must not be used in that
        /// case.
        /// </summary>
        bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue);

        /// <summary>
        /// The range is expressed in the given unit, rectifier and angle convention, so results for
        /// different settings cannot be compared directly.
        /// </summary>
        bool GetFullDisplayRange<T>(ISeriesDimension dimension, Unit unit, Rectifier rectifier, AngleConvention angleConvention, out T minValue, out T maxValue);

        /// <summary>
        /// When updateId is false, the series Id stays as it is.
        /// </summary>
        void UpdateFromDescriptor(SeriesDescriptor seriesDescriptor, bool updateId);

        int GetQualityCount(LantariaQuality quality);

        IEnumerable<string> GetQualityErrors();

        void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat dimension);

        void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat dimension);

        void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat dimension);

        void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat dimension);

        void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat dimension);

        /// <summary>
        /// Must be paired with EndReadOperation around a block of reads.
        /// </summary>
        void BeginReadOperation();

        void EndReadOperation();

        /// <summary>
        /// Each state item is paired with a flag for the requested interval. With interpolate set,
        /// values between samples may be estimated.
        /// </summary>
        IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates(DateTime beginTimestamp, DateTime endTimestamp, bool interpolate);

        /// <summary>
        /// Supported means the series type can have the dimension. Available means it is present
        /// for the current data.
        /// </summary>
        bool IsDimensionSupported(SeriesDimensionType dimensionType);

        bool IsDimensionAvailable(SeriesDimensionType dimensionType);

        float GetValueOffset(ISeriesDimensionFloat dimension);
    }
}
