/*
 * Shared plot-layer contracts: a delegate, interfaces and enums that plot models, factories and
 * managers implement. Several factory-style interfaces pair an applicability test (IsApplicable,
 * CanManage, CanExtractConstraint) with a priority or rank and a create method. Other interfaces
 * expose single plot capabilities such as alarm limits, baselines, slow roll compensation and
 * elapsed time, mostly as a property with a change event.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Plot
{



    /// <summary>
    /// Try-style getter: returns a bool and hands back the item collections for a data entity
    /// through the out parameter, given whether shared data is used and the filter controller and
    /// its type as Guids.
    /// </summary>
    public delegate bool DataItemCollectionGetter(IDataEntity dataEntity, bool useSharedData, Guid dataFilterControllerId, Guid dataFilterControllerTypeId, out IEnumerable<IDataEntityItemCollection> itemCollection);


    /// <summary>
    /// Capability for plots that can show alarm limits, with a read-only flag and a change event.
    /// </summary>
    public interface IAlarmLimitsPlotModel
    {
        event EventHandler<IAlarmLimitsPlotModel, EventArgs> ShowAlarmLimitsChanged;

        bool ShowAlarmLimits { get; }
    }
    /// <summary>
    /// Members come in matched pairs: AcquireDataLock with ExitDataLock, and a Before handler with
    /// its after handler for added series, for removal of all series and for data cursor changes;
    /// removal of single series has only an after handler.
    /// </summary>
    public interface IAxisSystemManager : IDisposable
    {
        void AcquireDataLock();

        void ExitDataLock();

        void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList);

        void HandleSeriesAdded(IEnumerable<ISeries> seriesList);

        void HandleSeriesRemoved(IEnumerable<ISeries> seriesList);

        void HandleBeforeAllSeriesRemoved();

        void HandleAllSeriesRemoved();

        void HandleBeforeDataCursorChanged();

        void HandleDataCursorChanged();
    }
    public interface IBaselinePlotModel
    {
        /// <summary>
        /// Event raised when the BaselineMode changed.
        /// </summary>
        event EventHandler BaselineModeChanged;

        /// <summary>
        /// Raised when SupportsBaseline changes, separate from the mode change event above.
        /// </summary>
        event EventHandler SupportsBaselineChanged;

        /// <summary>
        /// Gets or sets the <see cref="T:ch.AlraBex.Lantaria.Client.Plot.BaselineMode" /> of this plot.
        /// </summary>
        BaselineMode BaselineMode { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance supports the baseline.
        /// </summary>
        /// <value>
        /// <c>true</c>, if this instance supports the baseline; otherwise, <c>false</c>.
        /// </value>
        bool SupportsBaseline { get; }
    }
    /// <summary>
    /// Loader contract with two registration steps, one for factories and one for additional plot
    /// types.
    /// </summary>
    public interface IClientPlotLoader
    {
        void RegisterFactories();

        void RegisterAdditionalPlotType();
    }
    /// <summary>
    /// Tests whether it can handle an axis system, axis and series, then builds their range
    /// information at the given resolution.
    /// </summary>
    public interface IDimensionDataConstraintExtractor
    {
        int Priority { get; }

        bool CanExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries serie);

        DimensionRangeInformation ExtractConstraint(AxisSystem.AxisSystem axisSystem, Axis axis, IDataSeries serie, int resolution);
    }
    /// <summary>
    /// Describes a plot document type: identity (Guid, display and system names, icon, version),
    /// file version converters, the data types it supports or is default for, export properties,
    /// and factory methods creating a DocumentModel with or without a name.
    /// </summary>
    public interface IDocumentType
    {
        Guid Id { get; }

        string Name { get; }

        string SystemName { get; }

        Image Icon { get; }

        /// <summary>
        /// Version of the plot.
        /// </summary>
        Version Version { get; }

        IEnumerable<ch.AlraBex.Lantaria.FileVersionManagement.IFileVersionConverter> FileVersionConverters { get; }

        IEnumerable<DataType> SupportedDataTypes { get; }

        IEnumerable<DataType> DefaultForDataTypes { get; }

        PlotExportProperties ExportProperties { get; }

        DocumentModel CreateInstance();

        DocumentModel CreateInstance(string name);

        void RegisterDocumentSmartLoaders();
    }
    /// <summary>
    /// Live data check: a settable live flag, an interval value and a method that runs the check.
    /// </summary>
    public interface ILiveDataValidityChecker
    {
        bool IsLiveData { get; set; }

        TimeSpan CheckInterval { get; }

        void CheckLiveDataValidity();
    }
    /// <summary>
    /// Per-series error store: TryGetErrors reports through its bool whether error texts came back,
    /// and the refresh methods cover all series or one, each with an optional forceNotification
    /// that defaults to true.
    /// </summary>
    public interface IPlotModelErrorManager : IDisposable
    {
        event EventHandler<EventArgs<ISeries>> PlotErrorsChanged;

        bool TryGetErrors(ISeries series, out IEnumerable<string> errors);

        void RefreshErrorListAndNotify(bool forceNotification = true);

        void RefreshErrorListAndNotify(ISeries series, bool forceNotification = true);
    }
    public interface IPlotModelSpeedSmartLoaderCompatible
    {
        bool IsSpeedSmartLoaderRequired { get; }
    }
    /// <summary>
    /// Base wrapper contract extended by the amplitude/phase and sampling mode wrappers and
    /// returned by IDataSourceWrapperFactory.
    /// </summary>
    public interface ISeriesDocumentModelDataSourceWrapper
    {
        bool HasSpeed { get; }

        bool AreSignalsAngleEquals { get; }
    }
    public interface ISeriesDocumentModelWithElapsedTime
    {
        event EventHandler<ISeriesDocumentModelWithElapsedTime, EventArgs> ElapsedTimeEnabledChanged;

        bool ElapsedTimeEnabled { get; set; }
    }
    /// <summary>
    /// Tests applicability for a document model, entities and identifier, then creates an
    /// IDataSeries from a DataItemCollectionGetter, analysis parameters and state items; its
    /// priority comes from a method, not a property.
    /// </summary>
    public interface ISeriesFactory
    {
        bool IsApplicable(SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier);

        IDataSeries CreateSeries(DataItemCollectionGetter dataItemCollectionGetter, SeriesDocumentModel seriesDocumentModel, ILantariaEntity[] entities, IEntitySeriesDataIdentifier identifier, IAnalysisParameterManager analysisParameterManager, StateItemCollection stateItemCollection);

        int GetFactoryPriority();
    }
    /// <summary>
    /// Implementers must supply value equality through IEquatable and XML reading and writing
    /// through IXmlSerializable.
    /// </summary>
    public interface ISeriesSplitModeDescriptor : IEquatable<ISeriesSplitModeDescriptor>, IXmlSerializable
    {
        bool SupportBaseline { get; }

        bool AreDataSplit { get; }
    }
    /// <summary>
    /// Builds single data measurements for a series at an optional display time, using the passed
    /// function to get physical quantity info per float dimension.
    /// </summary>
    public interface ISingleDataPlotMeasurementsFactory
    {
        int Priority { get; }

        SingleDataPlotMeasurements CreateSingleDataPlotMeasurements(ISeries series, DateTime? currentDisplayDateTime, Func<ISeriesDimensionFloat, PhysicalQuantityInfo> getPhysicalQuantityInfo);

        bool IsApplicable(ISeries series);
    }
    /// <summary>
    /// Stored as a byte; the six members take 0 to 5 in declaration order, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum MeasurementDataType : byte
    {
        MeasurementInformation,
        Amplitude,
        Phase,
        Frequency,
        HorizontalGap,
        VerticalGap,
    }
    public interface ISlowRollPlotModel
    {
        event EventHandler ApplySlowRollCompensationChanged;

        bool ApplySlowRollCompensation { get; set; }
    }
    /// <summary>
    /// Identified by Guid: decides whether it handles a document model, adds series to remove
    /// alongside given ones, yields series identifiers for entities, and maps the main data entity
    /// to the one to use.
    /// </summary>
    public interface ISubPlotManager
    {
        /// <summary>
        /// Id of the sub-plot.
        /// </summary>
        Guid Id { get; }

        int Priority { get; }

        bool CanManage(SeriesDocumentModel documentModel);

        IEnumerable<ISeries> GetAdditionalSeriesToRemove(SeriesDocumentModel seriesDocumentModel, IEnumerable<ISeries> seriesToRemove);

        IEnumerable<ISeriesDataIdentifier> GetSeriesIdentifiers(SeriesDocumentModel seriesDocumentModel, IEnumerable<ILantariaEntityIdentifier> entityIdentifiers);

        IDataEntity GetDataEntityToUse(IDataEntity mainDataEntity);
    }
    public interface IWaveformBasedPlotModel
    {
        /// <summary>
        /// Returns an X offset for a series dimension type in the given unit and also outputs a
        /// synchronization index offset.
        /// </summary>
        float GetWaveformXOffset(SeriesDimensionType seriesDimensionType, Unit unit, out float synchronizationIndexOffset);
    }
    /// <summary>
    /// Tracking is set to 2 explicitly, the same value it would get by position.
    /// </summary>
    public enum PlotDisplayMode
    {
        Overlaid,
        Separated,
        Tracking = 2,
    }

    public enum ShaftCenterlinePlotOrigin
    {
        Top,
        Centre,
        Bottom,
    }

    /// <summary>
    /// Byte-sized, with explicit values 0 to 2.
    /// </summary>
    public enum VisibleState : byte
    {
        Visible = 0,
        NotVisible = 1,
        PartiallyVisible = 2,
    }
    /// <summary>
    /// Values are fixed explicitly, so Unknown stays 6 and SummaryBar 7 even if members are
    /// reordered.
    /// </summary>
    public enum LantariaChartElement
    {
        Axis = 0,
        DataPoint = 1,
        ChartWall = 2,
        Label = 3,
        Scrollbar = 4,
        Cursor = 5,
        Unknown = 6,
        SummaryBar = 7,
    }

    public enum YAxisMode
    {
        Single,
        GroupedByPhysicalQuantity,
        OnePerCurve,
    }

    /// <summary>
    /// WheelZoom and MouseDragZoom are pinned to 3 and 4, matching their positions after the first
    /// three members.
    /// </summary>
    public enum ZoomMode
    {
        FrameZoom,
        VerticalZoom,
        HorizontalZoom,
        WheelZoom = 3,
        MouseDragZoom = 4,
    }
}
