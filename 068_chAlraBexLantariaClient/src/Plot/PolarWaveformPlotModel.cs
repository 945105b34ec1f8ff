using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

using PhysicalValue = ch.AlraBex.Lantaria.PhysicalValue;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
  /// <summary>
  /// Implements the model for a polar waveform plot.
  /// </summary>
  public sealed class PolarWaveformPlotModel : Circular2DPlotModel
  {
    /// <summary>
    /// Two id sets exist: the parameterless constructor keeps these field initializer values, while
    /// the named constructor overwrites both before registering the groups, so the two construction
    /// paths register their axis position groups under different ids.
    /// </summary>
    private readonly Guid _polarAmplitudeMainAxisGroupId = new("be8298ef-98a2-457b-82ec-2061a6bdadc2");
    private readonly Guid _polarAngleMainGroupId = new("ad055ea3-aa07-4f64-a2b3-8b2353948a43");

    /// <summary>
    /// Static, so dimension types added for a package are shared by every instance; adding again
    /// for the same package replaces the earlier list instead of appending to it.
    /// </summary>
    private static readonly Dictionary<PackageIdentifier, IEnumerable<SeriesDimensionType>> _additionalSeriesDimensionType = new();

    #region XML serialization identifiers

    private const string XML_ELEMENT_PLOT_MODEL                 = "PolarWaveformPlotModel";
    private const string XML_ELEMENT_ANGLE_DIMENSION_TYPE       = "AngleDimensionType";
    private const string XML_ATTRIBUTE_ANGLE_DIMENSION_TYPE_ID  = "Id";
    private const string XML_ELEMENT_BASE                       = "Base";

    #endregion

    private const double PLOT_OVERHEAD = 500000;

    private const double SERIES_RATIO = 0.6;

    private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

    /// <summary>
    /// Gets the overhead of the plot to ensure better performance.
    /// </summary>
    public override double PerformancePlotOverhead
    {
      get { return PLOT_OVERHEAD; }
    }

    /// <see cref="Lantaria.Client.Plot.Circular2DPlotModel.SeriesRatio"/>
    protected override double SeriesRatio
    {
      get { return SERIES_RATIO; }
    }

    /// <summary>
    /// Gets the SeriesDimensionType to synchronize with.
    /// </summary>
    /// <returns>The SeriesDimensionType to synchronize with.</returns>
    public override SeriesDimensionType CursorSyncSeriesDimensionType
    {
      get { return BaseDimensionType; }
    }

    /// <summary>Gets a flag indicating whether the data cursor is wrappable.</summary>
    public override bool IsDataCursorWrappable
    {
      // The cursor may wrap around when its series is closed or when the base dimension is Pole,
      // since either way the data runs round the full circle.
      get { return DataCursor.Series is IClosedSeries || BaseDimensionType.Equals(SeriesDimensionType.Pole); }
    }

    /// <summary>
    /// Gets the available fields for the base dimension.
    /// </summary>
    public IEnumerable<SeriesDimensionType> AvailableDimensionType
    {
      get
      {
        // Angle is always offered first; the registered package types follow in dictionary order,
        // and the same type can appear more than once if several packages register it.
        var allDimensionTypes = new List<SeriesDimensionType>() { SeriesDimensionType.Angle };
        allDimensionTypes.AddRange(_additionalSeriesDimensionType.SelectMany(s => s.Value));

        return allDimensionTypes;
      }
    }

    /// <summary>
    /// Returns a new error manager instance for this plot type.
    /// </summary>
    public override IPlotModelErrorManager CreateErrorManager()
    {
      return new PolarWaveformPlotModelErrorManager(this);
    }

    #region Overrides

    /// <summary>
    /// Gets a flag indicating if it is possible to show a specific value.
    /// </summary>
    public override bool SupportsSpecificValue
    {
      get { return true; }
    }

    /// <summary>Gets the type of the corresponding document type implementation.</summary>
    public override IDocumentType Type
    {
      get { return StandardDocumentTypeProvider.PolarWaveformPlotType; }
    }

    /// <see cref="PlotModel.BaseDimensionType"/>
    public override SeriesDimensionType BaseDimensionType
    {
      get { return AngularDimensionType; }
    }

    /// <see cref="PlotModel.SupportedDataCursorTypes"/>
    public override IEnumerable<DataCursorType> SupportedDataCursorTypes
    {
      get { return new[] { DataCursorType.NoDataCursor, DataCursorType.SingleDataCursor }; }
    }

    /// <see cref="PlotModel.DataCategory"/>
    public override DataCategory DataCategory
    {
      get { return DataCategory.Collected; }
    }

    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="PolarWaveformPlotModel"/> class.
    /// </summary>
    public PolarWaveformPlotModel()
      : base(Resources.DocumentType_PolarWaveformPlot, DATA_COMMAND_QUEUE_CAPACITY)
    {
      RegisterErrorManagerEvents();
      InitializeAxisPositionGroups();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PolarWaveformPlotModel"/> class.
    /// </summary>
    /// <param name="name">The name of the plot model.</param>
    /// <param name="radialBaseDimensionType">Tho radial dimension type used by this plot model.</param>
    public PolarWaveformPlotModel(string name, SeriesDimensionType radialBaseDimensionType)
      : base(name, DATA_COMMAND_QUEUE_CAPACITY)
    {
      // This must happen before InitializeAxisPositionGroups, which reads these fields to build
      // the groups.
      _polarAmplitudeMainAxisGroupId = new Guid("fbd27ea1-971f-44a5-9d93-5c747f825e77");
      _polarAngleMainGroupId = new Guid("1ce845d8-77e6-4b10-b1b4-29cf4aa9e71d");

      InitializeAxisPositionGroups();
      Initialize();
      RegisterErrorManagerEvents();
      // Assigned after Initialize, so it replaces whatever angular dimension type the base setup
      // left in place.
      AngularDimensionType = radialBaseDimensionType;
      // The start-up cursor follows the global setting; the parameterless constructor leaves the
      // cursor type to ReadXml and the base class.
      DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
      ShowPoints = false;
    }

    /// <summary>
    /// Gets a flag indicating whether this plot model can be exported.
    /// </summary>
    /// <returns>A flag indicating whether this plot model can be exported.</returns>
    public override bool CanBeExported()
    {
      return false;
    }

    /// <summary>
    /// Check if there are multiple tacho and/or different rotation directions.
    /// </summary>
    public bool CanGroupAll(out IEnumerable<string> reason)
    {
      // Stays null on success; a non-empty reason list is only produced when grouping fails.
      reason = null;

      // The out flags are only consulted when the configurations are not compatible; each set flag
      // contributes one localized message, so a failure can report both reasons.
      if (Series.OfType<IWaveformSeries>().Select(s => s.WaveformSeriesConfiguration).AreCompatible(out bool differentRotationDirection, out bool differentTacho))
      {
        return true;
      }

      var reasonList = new List<string>();
      if (differentRotationDirection)
      {
        reasonList.Add(Properties.Resources.GroupAllError_RotationDirectionDifferent);
      }

      if (differentTacho)
      {
        reasonList.Add(Properties.Resources.GroupAllError_TachoLocationDifferent);
      }

      reason = reasonList;

      return false;
    }

    /// <summary>
    /// Gets an existing <see cref="AngularValueAxis"/> in the amplitude box, or if there is no compatible
    /// <see cref="AngularValueAxis"/>, a new instance of <see cref="AngularValueAxis"/> with the specified configuration if the yAxisMode is equal to the specified yAxisMode.
    /// </summary>
    /// <param name="yAxisMode">The y axis mode of the angular value axes.</param>
    /// <param name="tachoOrientation">The orientation of the tacho.</param>
    /// <param name="rotationDirection">The rotation direction.</param>
    /// <param name="originAtProbeLocation">Determines if the origin is at the probe location.</param>
    /// <returns>The angular value axis.</returns>
    /// <exception cref="ArgumentException">Thrown if axis position group is null.</exception>
    public AngularValueAxis GetAngularValueAxis(YAxisMode yAxisMode, AngleValue tachoOrientation, RotationDirection rotationDirection, bool originAtProbeLocation)
    {
      var axisPosition = new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain);

      // SingleOrDefault throws if more than one registered group contains the angle position, so
      // exactly one angle group is expected.
      AxisPositionGroup axisPositionGroup = AxisPositionGroups.SingleOrDefault(g => g.AxisPositions.Contains(axisPosition));

      if (axisPositionGroup == null)
      {
        throw new ArgumentException("No angular axis positions registered.");
      }

      // An existing axis is reused only when both tacho orientation and rotation direction match;
      // the comparison casts to PhysicalValue so it uses that type's equality.
      // originAtProbeLocation is not part of the match and only applies when a new axis is
      // created. SingleOrDefault throws if two matching axes exist.
      AngularValueAxis axis = GetAxes(yAxisMode, axisPositionGroup)
        .OfType<AngularValueAxis>().SingleOrDefault(a => a.TachoOrientation == tachoOrientation
                                                         && a.RotationDirection == rotationDirection);

      return axis ?? GetNewAngularValueAxis(yAxisMode, tachoOrientation, rotationDirection, originAtProbeLocation);
    }

    /// <summary>
    /// Gets a new <see cref="AngularValueAxis"/> with the specified configuration.
    /// </summary>
    /// <param name="yAxisMode">The y axis mode of the angular value axes.</param>
    /// <param name="tachoOrientation">The orientation of the tacho.</param>
    /// <param name="rotationDirection">The rotation direction.</param>
    /// <param name="originAtProbeLocation">Determines if the origin is at the probe location.</param>
    /// <returns>A new instance the angular value axis.</returns>
    /// <exception cref="ArgumentException">Thrown if axis position group is null.</exception>
    public AngularValueAxis GetNewAngularValueAxis(YAxisMode yAxisMode, AngleValue tachoOrientation, RotationDirection rotationDirection, bool originAtProbeLocation)
    {
      var axisPosition = new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain);

      AxisPositionGroup axisPositionGroup = AxisPositionGroups.SingleOrDefault(g => g.AxisPositions.Contains(axisPosition));

      if (axisPositionGroup == null)
      {
        throw new ArgumentException("No angular axis positions registered.");
      }

      var axis = new AngularValueAxis(this, probeOrientation: null, tachoOrientation: tachoOrientation, rotationDirection: rotationDirection, originAtProbeLocation: originAtProbeLocation)
      {
        AxisPositionGroup = axisPositionGroup
      };

      // Defaults are applied before AddAxis, so the axis is added with its scale and value mode
      // already set.
      ApplyDefaultAxisSettings(axis);

      AddAxis(yAxisMode, axis);

      return axis;
    }

    /// <summary>
    /// Gets the dimension ranges used by the series of this plot model.
    /// </summary>
    /// <param name="includeHiddenChartDimensions">Determines if dimension ranges for hidden components should be included.</param>
    /// <returns>The dimension ranges used by the series of this plot model.</returns>
    public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
    {
      // Always empty, so this plot reports no dimension ranges, hidden or not.
      return Enumerable.Empty<ISeriesDimensionRange>();
    }

    /// <summary>
    /// Indicates if the specified series is supported by this plot model.
    /// </summary>
    /// <param name="series">The series to check.</param>
    /// <returns>A flag indicating if the series is supported.</returns>
    public override bool IsSeriesSupported(ISeries series)
    {
      return series is IWaveformSeries;
    }

    /// <summary>
    /// Indicates whether a specific DataType is supported by this plotmodel.
    /// </summary>
    /// <param name="dataType">The DataType to check.</param>
    /// <returns>True if it is supported; otherwise, false.</returns>
    public override bool IsDataTypeSupported(DataType dataType)
    {
      return dataType == DataType.Waveform || dataType == DataType.Rotor;
    }

    /// <summary>
    /// Indicates whether data is supported by this plotmodel.
    /// </summary>
    /// <param name="dataSourceWrapper">The DataSourceWrapper to check.</param>
    /// <returns>True if it is supported; otherwise, false.</returns>
    public override bool IsDataSupported(ISeriesDocumentModelDataSourceWrapper dataSourceWrapper)
    {
      // Only sources with speed data can be shown, since the angle is derived with respect to
      // rotation.
      return dataSourceWrapper.HasSpeed;
    }

    /// <summary>
    /// Gets all available <see cref="SeriesDimensionType"/> values in a given axis position group.
    /// </summary>
    /// <param name="axisPositionGroup">The axis position group.</param>
    /// <returns>All available <see cref="SeriesDimensionType"/> values in a given axis position group.</returns>
    public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
    {
      var angleAxisPosition = new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain);

      // Only the angle group offers a choice of dimension types; every other group, including
      // amplitude, offers none.
      return axisPositionGroup.AxisPositions.Contains(angleAxisPosition) ? AvailableDimensionType : Array.Empty<SeriesDimensionType>();
    }

    /// <summary>
    /// Gets the configurable dimension type for each given axis.
    /// </summary>
    /// <param name="axisId">The axis for which the available <see cref="SeriesDimensionType"/> values are requested.</param>
    /// <param name="subAreaComponentType">The component type.</param>
    /// <returns>The configurable dimension type for each given axis.</returns>
    public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
    {
      if (axisId != AxisId.PolarAngle)
      {
        // Only the polar angle axis is configurable; the sub area component type is ignored.
        throw new NotSupportedException($"Axis '{axisId}' cannot be configured.");
      }

      return AngularDimensionType;
    }

    /// <summary>
    /// Applies the default axis settings for the axis.
    /// </summary>
    /// <param name="axis">The axis to configure.</param>
    public override void ApplyDefaultAxisSettings(Axis axis)
    {
      axis.MinMaxLinked = true;

      if (axis is WaveformXAxis)
      {
        // Waveform x axes take their range mode from the waveform settings and keep their value
        // mode unchanged; every other axis uses the general settings.
        axis.MinScaleMode = WaveformPlotSettings.Instance.AxisRangeScaleMode;
        axis.MaxScaleMode = WaveformPlotSettings.Instance.AxisRangeScaleMode;
        return;
      }

      axis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
      axis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;

      if (axis is ValueAxis valueAxis)
      {
        ((ValueAxis)axis).ValueMode = GeneralPlotSettings.Instance.QuantityAsFdr && axis.AxisPositionGroup != null && axis.AxisPositionGroup.AllowFdr ? ValueMode.Fsd : ValueMode.EngineeringUnits;
      }
    }

    #region XML Interface

    /// <summary>
    /// Writes the plot model properties to the xml writer.
    /// </summary>
    /// <param name="writer">The xml writer to write to.</param>
    public override void WriteXml(XmlWriter writer)
    {
      writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
      writer.WriteStartElement(XML_ELEMENT_ANGLE_DIMENSION_TYPE);
      // The angle type is written before Base, but ReadXml matches elements by name, so element
      // order is not relied on when reading.
      writer.WriteAttributeString(XML_ATTRIBUTE_ANGLE_DIMENSION_TYPE_ID, AngularDimensionType.Id);
      writer.WriteEndElement();
      writer.WriteStartElement(XML_ELEMENT_BASE);
      base.WriteXml(writer);
      writer.WriteEndElement();
      writer.WriteEndElement();
    }

    /// <summary>
    /// Reads the plot model properties from the xml reader in.
    /// </summary>
    /// <param name="reader">The xml reader to read from.</param>
    public override void ReadXml(XmlReader reader)
    {
      do
      {
        // Only element nodes are dispatched; unknown elements, including the outer plot model
        // element, are ignored while the loop moves through the whole remaining document.
        if (reader.NodeType != XmlNodeType.Element)
        {
          continue;
        }

        switch (reader.LocalName)
        {
          case XML_ELEMENT_BASE:
            // ReadSubtree limits the base reader to the Base element; disposing it leaves the
            // outer reader on the Base end tag, so the loop continues with the next sibling.
            using (XmlReader subReader = reader.ReadSubtree())
            {
              // read root element
              subReader.Read();

              // read first actual element description
              subReader.Read();

              base.ReadXml(subReader);
            }

            break;
          case XML_ELEMENT_ANGLE_DIMENSION_TYPE:
            string xmlAttributeValue = reader.GetAttribute(XML_ATTRIBUTE_ANGLE_DIMENSION_TYPE_ID);
            // A missing or empty id stops loading; an id that is not a valid GUID makes the Guid
            // constructor throw a FormatException.
            if (string.IsNullOrEmpty(xmlAttributeValue))
            {
              throw new InvalidOperationException("Missing angular dimension type");
            }

            AngularDimensionType = SeriesDimensionType.GetSeriesDimensionType(new Guid(xmlAttributeValue));
            break;
        }
      } while (reader.Read());

      // Initialize runs after every element has been read, so it sees the restored angle type and
      // base settings.
      Initialize();
    }

    #endregion

    /// <summary>
    /// Adds the specified <see cref="SeriesDimensionType"/>s to be available on the <see cref="PolarWaveformPlotModel"/>.
    /// </summary>
    /// <param name="package">The package to add available dimension types for.</param>
    /// <param name="seriesDimensionTypes">The <see cref="SeriesDimensionType"/>s to add.</param>
    public static void AddAvailableSeriesDimensionType(PackageIdentifier package, IEnumerable<SeriesDimensionType> seriesDimensionTypes)
    {
      _additionalSeriesDimensionType[package] = seriesDimensionTypes;
    }

    #region ProtectedMethods

    protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
    {
      // Only the amplitude group gets the custom auto-scale manager; this compares against this
      // instance's id, which depends on the constructor used.
      return axisPositionGroup.Id == _polarAmplitudeMainAxisGroupId;
    }

    protected override IValueAxisAutoScaleManager CreateCustomAutoScaleManager(YAxisMode yAxisMode, AxisPositionGroup axisPositionGroup)
    {
      return new PolarWaveformValueAxisAutoScaleManager(0.05f, 1);
    }

    protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
    {
      switch (displayMode)
      {
        case PlotDisplayMode.Overlaid:
          return new AxisSystemManager_PolarWaveformPlotModel(this);
        case PlotDisplayMode.Separated:
          return new PolarWaveformAxisSystemManager(this);
      }

      // This message shows the current DisplayMode property, not the displayMode argument that was
      // rejected.
      throw new NotSupportedException($"Display mode '{DisplayMode}' is not supported");
    }

    protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
      base.HandleSeriesAdded(seriesList);

      seriesList.OfType<IDataSeries>().ForEach(RegisterSeriesEvents);

      // The upgradeable read lock lets the cursor check and SetDataCursorType run as one step, so
      // two concurrent adds cannot both create a cursor.
      DataCursorLock.EnterUpgradeableReadLock();

      try
      {
        // The cursor is created lazily once a series exists, since cursor setup needs a series to
        // attach to.
        if (DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
        {
          SetDataCursorType(DataCursorType);
        }
      }
      finally
      {
        DataCursorLock.ExitUpgradeableReadLock();
      }
    }

    protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
    {
      base.HandleSeriesRemoved(seriesList);

      seriesList.OfType<IDataSeries>().ForEach(UnregisterSeriesEvents);

      // The cursor is removed only when the last series goes, not when just the series it was
      // attached to is removed.
      if (Series.Count == 0)
      {
        RemoveDataCursor();
      }
    }

    protected override void HandleAllSeriesRemoved()
    {
      base.HandleAllSeriesRemoved();

      RemoveDataCursor();
    }

    protected override void HandleDataSettingModeChanged()
    {
      // The mode is pushed to the series before the base handler runs, so the base sees series
      // already in the new mode.
      Series.OfType<IDynamicTimeNavigableSeries>().ForEach(s => s.DataSettingMode = DataSettingMode);

      base.HandleDataSettingModeChanged();
    }

    protected override void HandleSetSpecificData(DateTime timestamp)
    {
      // ToArray takes a snapshot, so SetDataItem may change the series collection without breaking
      // this enumeration.
      Series.OfType<IDynamicTimeNavigableSeries>().ToArray().ForEach(s => s.SetDataItem(timestamp));

      base.HandleSetSpecificData(timestamp);
    }

    protected override void SetDataCursorType(DataCursorType dataCursorType)
    {
      // Dual cursor is handled here even though SupportedDataCursorTypes lists only none and
      // single. Any other type sets only the base state and changes no cursor.
      base.SetDataCursorType(dataCursorType);

      if (dataCursorType.Equals(DataCursorType.NoDataCursor))
      {
        RemoveDataCursor();
      }
      else if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
      {
        InitializeSingleDataCursor();
      }
      else if (dataCursorType.Equals(DataCursorType.DualDataCursor))
      {
        InitializeDualDataCursor();
      }
    }

    #endregion

    #region PrivateMethods

    private void InitializeAxisPositionGroups()
    {
      RegisterAxisPositionGroup(new AxisPositionGroup(_polarAmplitudeMainAxisGroupId, new[]
      {
        new AxisPosition(AxisId.PolarAmplitude, SubAreaComponentType.PolarMain)
      }, true, false));

      RegisterAxisPositionGroup(new AxisPositionGroup(_polarAngleMainGroupId, new[]
      {
        new AxisPosition(AxisId.PolarAngle, SubAreaComponentType.PolarMain)
      }, false, false));
    }

    private void InitializeSingleDataCursor()
    {
      DataCursorLock.EnterUpgradeableReadLock();
      try
      {
        // Returning early skips the change notifications entirely, so listeners hear nothing when
        // the cursor already has the requested type.
        if (DataCursor is SingleDataCursor1Index singleIndexCursor1D)
        {
          return;
        }

        // The before-change notifications are raised inside the lock, but the after-change ones
        // run after it is released, and they run even when no suitable series was found and
        // DataCursor is left null.
        NotifyBeforeDataCursorChanged();
        HandleBeforeDataCursorChanged();

        if (DataCursor != null)
        {
          RemoveDataCursor();
        }

        ISeries1Index series = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries);

        if (series != null)
        {
          DataCursor = new SingleDataCursor1Index(this, series);
        }
      }
      finally
      {
        DataCursorLock.ExitUpgradeableReadLock();
      }

      HandleDataCursorChanged();
      NotifyDataCursorChanged();
    }

    private void InitializeDualDataCursor()
    {
      DataCursorLock.EnterUpgradeableReadLock();
      try
      {
        if (DataCursor is DualDataCursor1Index dualIndexCursor1D)
        {
          return;
        }

        NotifyBeforeDataCursorChanged();
        HandleBeforeDataCursorChanged();

        if (DataCursor != null)
        {
          RemoveDataCursor();
        }

        // The dual cursor falls back to the first visible series when no series passes
        // CanShowDataCursorForSeries; the single cursor has no such fallback.
        ISeries1Index series = Series.OfType<ISeries1Index>().FirstOrDefault(CanShowDataCursorForSeries) ??
                               Series.OfType<ISeries1Index>().FirstOrDefault(s => s.Visible);

        if (series != null)
        {
          DataCursor = new DualDataCursor1Index(this, series);
        }
      }
      finally
      {
        DataCursorLock.ExitUpgradeableReadLock();
      }

      HandleDataCursorChanged();
      NotifyDataCursorChanged();
    }

    private void RegisterSeriesEvents(IDataSeries series)
    {
      if (series != null)
      {
        // Every add subscribes once; HandleSeriesRemoved unsubscribes, so adding the same series
        // twice without removing it would make it fire twice.
        series.SeriesModified += OnSeriesModified;
      }
    }

    private void UnregisterSeriesEvents(IDataSeries series)
    {
      if (series != null)
      {
        series.SeriesModified -= OnSeriesModified;
      }
    }

    private void OnSeriesModified(IDataSeries series, EventArgs args)
    {
      UpdateSeriesDataLimitation(series);
    }

    private void UpdateSeriesDataLimitation(IDataSeries series)
    {
      if (series == null)
      {
        throw new ArgumentNullException(nameof(series));
      }

      // A series without the current angular dimension leaves the curves untouched. When it does
      // have it, the limit is reapplied to every curve in every axis system, not just the modified
      // series' curves.
      if (series.IsDimensionAvailable(AngularDimensionType))
      {
        foreach (Curve curve in AllAxisSystemElements.SelectMany(s => s.AxisSystems).SelectMany(s => s.Curves))
        {
          curve.SeriesAdapter.SetLastValuesDataLimitation(AngularDimensionType);
        }
      }
    }

    #endregion
  }
}
