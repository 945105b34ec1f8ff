/*
 * Configures a three-dimensional cartesian plot model that shows spectrum data from waterfall
 * cascade series as a spectrogram. The X dimension (time or rotation speed) serves as the second
 * base dimension and the Z dimension (frequency or orders) as the main base dimension. Both
 * constructors register zoom-sync dimension types, three axis position groups and error manager
 * events, and those groups then decide which dimension types each axis offers and which changes
 * are accepted. A change of the Z dimension type or of the Z axis view range is pushed into the
 * waterfall cascade series. The projections flag is tied to the data cursor, and state is saved as
 * an XML element holding two flags, with the base model nested inside a Base element.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Spectrogram plot model.
    /// </summary>
    public sealed class SpectrogramPlotModel : Cartesian3DPlotModel
    {
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(SpectrogramPlotModel));
        /// <summary>
        /// Fixed identifiers of the three axis position groups registered in
        /// InitializeAxisPositionGroups; the Y group id also decides which group gets a custom
        /// auto-scale manager in HasCustomAutoScaleManager.
        /// </summary>
        private readonly Guid _cartesianXMainAxisGroupId = new Guid("{36B5C12F-4C32-4E69-A9B9-15BB07B8844B}");
        private readonly Guid _cartesianYMainAxisGroupId = new Guid("{29ABC726-A21B-41A6-A6B3-8606FB20F126}");
        private readonly Guid _cartesianZMainAxisGroupId = new Guid("{B66C4065-C56B-44E2-A568-79AE3AC3DC47}");

        /// <summary>
        /// Passed as the data command queue capacity to the base constructor by both constructors.
        /// </summary>
        private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

        /// <summary>
        /// Element and attribute names shared by WriteXml and ReadXml; renaming any of them stops
        /// previously written documents from loading their values.
        /// </summary>
        private const string XML_ELEMENT_PLOT_MODEL = "SpectrogramPlotModel";
        private const string XML_ELEMENT_BASE = "Base";
        private const string XML_ATTRIBUTE_TRENDS_VISIBLE = "ProjectionsVisible";
        private const string XML_ATTRIBUTE_USE_DECIBELS = "UseDecibels";

        /// <summary>
        /// Returned unchanged by PerformancePlotOverhead and SeriesRatio below.
        /// </summary>
        private const double PLOT_OVERHEAD = 2000000.0;
        private const double SERIES_RATIO = 0.6;

        /// <summary>
        /// Backing field for ProjectionsVisible; the constructor and ReadXml assign it directly, so
        /// those paths raise no change events and force no data cursor.
        /// </summary>
        private bool _projectionsVisible;

        /// <summary>
        /// Only persisted: it is written by WriteXml and loaded by ReadXml, and this class reads it
        /// nowhere else.
        /// </summary>
        private bool _useDecibels;

        /// <summary>
        /// Event that is raised when the projections visibility was changed in the spectrogram plot.
        /// </summary>
        public event EventHandler<SpectrogramPlotModel, EventArgs> ProjectionsVisibleChanged;

        #region Overrides of Cartesian3DPlotModel

        /// <summary>
        /// Returns if data cursor data loading by following the data cursor's position is supported.
        /// </summary>
        protected override bool SupportDataCursorSmartLoading => true;

        /// <summary>
        /// Returns the ratio occupied by all series exclusively
        /// </summary>
        protected override double SeriesRatio => SERIES_RATIO;

        /// <inheritdoc />
        public override SeriesDimensionType CursorSyncSeriesDimensionType => BaseDimensionType;

        /// <inheritdoc />
        public override SeriesDimensionType CursorSyncSeriesDimensionType2 => SeriesDimensionType.Time;

        /// <inheritdoc />
        public override double PerformancePlotOverhead => PLOT_OVERHEAD;

        /// <summary>
        /// Returns the plot type.
        /// </summary>
        public override IDocumentType Type => StandardDocumentTypeProvider.SpectrogramPlotType;

        /// <summary>
        /// Returns the types of the dimensions of the base dimension that are displayed in this plot model.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType => ZDimensionType;

        /// <summary>
        ///  Returns the type of the dimensions of the second dimension that are displayed in this plot model.
        /// </summary>
        public override SeriesDimensionType BaseDimensionType2 => XDimensionType;

        /// <summary>
        ///  Returns the type of the dimension of the horizontal axis that are displayed in this plot model.
        /// </summary>
        public override SeriesDimensionType HorizontalDimension => XDimensionType;


        /// <summary>
        /// Returns if the dimensions on the horizontal axes are on index 1 or 0.
        /// </summary>
        public override bool IsHorizontalDimensionOnIndex1 => false;


        /// <summary>
        /// Returns the supported data cursor types.
        /// </summary>
        public override IEnumerable<DataCursorType> SupportedDataCursorTypes => new[] { DataCursorType.NoDataCursor, DataCursorType.SingleDataCursor };

        /// <summary>
        /// Returns or sets whether the projections are visible.
        /// </summary>
        public bool ProjectionsVisible
        {
            get
            {
                return _projectionsVisible;
            }
            set
            {
                // Assigning the current value again returns early, so no model or projections
                // notifications are raised.
                if (_projectionsVisible == value)
                {
                    return;
                }

                // The changing notification is raised before any state changes, and
                // NotifyModelChanged closes the bracket after the event.
                NotifyModelChanging();

                _projectionsVisible = value;
                // Projections need a cursor: turning them on while no data cursor is set switches
                // to a single data cursor, and SetDataCursorType turns them off again when the
                // cursor is removed.
                if (DataCursorType.Equals(DataCursorType.NoDataCursor) && _projectionsVisible)
                {
                    DataCursorType = DataCursorType.SingleDataCursor;
                }

                // Listeners of ProjectionsVisibleChanged run while the model-changing bracket is
                // still open.
                NotifyProjectionsVisibleChanged();

                NotifyModelChanged();
            }
        }

        /// <summary>
        /// Returns the supported display modes.
        /// </summary>
        public override IEnumerable<PlotDisplayMode> SupportedDisplayModes => new List<PlotDisplayMode> { PlotDisplayMode.Separated };

        /// <inheritdoc />
        public override IPlotModelErrorManager CreateErrorManager()
        {
            return new SpectrogramPlotModelErrorManager(this);
        }

        /// <inheritdoc />
        public override DataCategory DataCategory => DataCategory.Collected;

        /// <inheritdoc />
        public override bool SnapToPointOnIndex1 => true;

        /// <inheritdoc />
        public override bool SnapToPointOnIndex2 => true;
        #endregion

        /// <summary>
        /// Plot model for a spectrogram plot.
        /// </summary>
        public SpectrogramPlotModel()
            : base(Resources.DocumentType_SpectrogramPlot, DATA_COMMAND_QUEUE_CAPACITY) // default Constructor needed for factory to work
        {
            // Unlike the parameterised constructor, this one does not call Initialize or set
            // display mode, cursor type or projections; ReadXml calls Initialize once loading has
            // finished.
            RegisterZoomSyncSeriesDimensionTypes();
            RegisterErrorManagerEvents();
            InitializeAxisPositionGroups();
        }

        /// <summary>
        /// Plot model for a spectrogram plot.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="xDimensionType">The dimension type of the x axis.</param>
        /// <param name="zDimensionType">The dimension type of the z axis.</param>
        public SpectrogramPlotModel(string name, SeriesDimensionType xDimensionType, SeriesDimensionType zDimensionType)
            :base(name, DATA_COMMAND_QUEUE_CAPACITY, xDimensionType, zDimensionType)
        {
            RegisterZoomSyncSeriesDimensionTypes();
            InitializeAxisPositionGroups();
            // Initialize runs after the axis position groups are registered, so the groups exist
            // when it runs.
            Initialize();
            RegisterErrorManagerEvents();
            DisplayMode = PlotDisplayMode.Separated;
            // The cursor type comes from the general plot settings: a single data cursor when the
            // main cursor is to be displayed, otherwise none.
            DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor ? DataCursorType.SingleDataCursor : DataCursorType.NoDataCursor;
            // Projections start visible only when the spectrogram settings ask for them and a
            // cursor exists; for example, DisplayMainCursor false gives NoDataCursor and therefore
            // false, even with DisplayProjections true.
            _projectionsVisible = SpectrogramPlotSettings.Instance.DisplayProjections && !Equals(DataCursorType, DataCursorType.NoDataCursor);
        }


        /// <inheritdoc />
        public override void SetDimensionTypeForAxis(AxisId axisId, SeriesDimensionType dimensionType, SubAreaComponentType subAreaComponentType)
        {
            // The base handles the axis first; only the Z axis of the main sub-area also pushes
            // the new type into the waterfall cascade series as their frequency dimension type.
            base.SetDimensionTypeForAxis(axisId, dimensionType, subAreaComponentType);
            if (axisId == AxisId.CartesianZ && subAreaComponentType == SubAreaComponentType.SpectrogramMain)
            {
                ApplyDimensionTypeToWaterfallCascadeSeries(dimensionType);
            }
        }

        /// <inheritdoc />
        public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
        {
            var rangeList = new List<ISeriesDimensionRange>();

            // The X axis is looked up as a time axis when X shows time and as a value axis
            // otherwise, so the pattern match fits the axis type that is present.
            if (Equals(XDimensionType, SeriesDimensionType.Time)) {
                if (GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.SpectrogramMain, AxisType.TimeAxis) is TimeAxis xAxis)
                {
                    rangeList.Add(GetDimensionRange(xAxis, XDimensionType));
                }
            } else {
                if (GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.SpectrogramMain, AxisType.ValueAxis) is ValueAxis xAxis)
                {
                    rangeList.Add(GetDimensionRange(xAxis, XDimensionType));
                }
            }

            // The Z axis of the main sub-area supplies the Z range, so the list holds zero to two
            // entries, and the amplitude axis is never included.
            if (GetSharedAxis(AxisId.CartesianZ, SubAreaComponentType.SpectrogramMain, AxisType.ValueAxis) is ValueAxis yAxis)
            {
                rangeList.Add(GetDimensionRange(yAxis, ZDimensionType));
            }
            return rangeList;
        }

        /// <inheritdoc />
        public override bool IsSeriesSupported(ISeries series)
        {
            // Only waterfall cascade series can be added to this plot.
            return series is WaterfallCascadeSeries;
        }

        /// <inheritdoc />
        public override bool IsDataTypeSupported(DataType dataType)
        {
            // Only spectrum data is accepted.
            return dataType == DataType.Spectrum;
        }

        /// <inheritdoc />
        public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
        {
            // Groups are matched by their main sub-area position and checked in the order X, Y, Z;
            // a group holding none of these positions gets an empty array.
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrogramMain)))
            {
                return new[] { SeriesDimensionType.Time, SeriesDimensionType.RotationSpeed };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrogramMain)))
            {
                return new[] { SeriesDimensionType.Amplitude };
            }
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.SpectrogramMain)))
            {
                return new[] { SeriesDimensionType.Frequency, SeriesDimensionType.Orders };
            }
            return new SeriesDimensionType[0];
        }

        /// <inheritdoc />
        public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            // The Y axis is not configurable here and throws, like any other axis id. The X axis
            // of the YZ sub-area reports the Z dimension type, because it belongs to the Z axis
            // position group.
            switch (axisId)
            {
                case AxisId.CartesianX:
                    switch (subAreaComponentType)
                    {
                        case SubAreaComponentType.SpectrogramMain:
                        case SubAreaComponentType.SpectrogramXy:
                            return XDimensionType;
                        case SubAreaComponentType.SpectrogramYz:
                            // The YZ projection's horizontal axis shows frequency or orders,
                            // matching its membership in the Z group.
                            return ZDimensionType;
                        default:
                            throw new NotSupportedException($"SubAreaComponentType '{subAreaComponentType}' is not supported");
                    }
                case AxisId.CartesianZ:
                    return ZDimensionType;
                default:
                    throw new NotSupportedException($"Axis id '{axisId}' is not supported in a bode plot");
            }
        }

        /// <inheritdoc />
        public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
        {
            // Only the X and Z main groups accept a new dimension type; the amplitude group
            // throws. Each property is assigned only when the type really changes.
            if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrogramMain)))
            {
                if (!Equals(XDimensionType, dimensionType))
                {
                    XDimensionType = dimensionType;
                }
            }
            else if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.SpectrogramMain)))
            {
                if (!Equals(ZDimensionType, dimensionType))
                {
                    ZDimensionType = dimensionType;
                }
            }
            else
            {
                throw new NotSupportedException("It is not supported to change the dimension type for this axis system element");
            }
        }

        /// <inheritdoc />
        public override void ApplyDefaultAxisSettings(Axis axis)
        {
            // Every axis gets linked minimum and maximum before its scale modes are chosen.
            axis.MinMaxLinked = true;

            if (axis is DecibelValueAxis decibelAxis)
            {
                // Decibel axes take their value mode from the full-scale setting, and the colour
                // scale setting decides whether they use decibels.
                decibelAxis.ValueMode = GeneralPlotSettings.Instance.QuantityAsFdr ? ValueMode.DecibelsFsd : ValueMode.Decibels;
                var displayLogScale = SpectrogramPlotSettings.Instance.DisplayLogColourScale;
                decibelAxis.UseDecibels = displayLogScale;
                // Decibel axes in the amplitude group use the global scale mode when the group
                // allows full display range or the mode is something else; a group that disallows
                // it with the mode set to FullDisplayRange falls back to Auto.
                if (axis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.SpectrogramMain))
                    && (axis.AxisPositionGroup.AllowFdr || GeneralPlotSettings.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange))
                {
                    decibelAxis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                    decibelAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
                }
                else
                {
                    decibelAxis.MinScaleMode = ScaleMode.Auto;
                    decibelAxis.MaxScaleMode = ScaleMode.Auto;
                }
            }
            else
            {
                // Axes that are not decibel axes always scale automatically at both ends.
                axis.MinScaleMode = ScaleMode.Auto;
                axis.MaxScaleMode = ScaleMode.Auto;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<IDataSeries> GetAxisSystemElementSeries(IAxisSystemElement axisSystemElement, YAxisMode yAxisMode)
        {
            // The cast assumes the separated axis system manager, the only display mode listed as
            // supported. The result holds at most one series.
            var series = ((SpectrogramPlotSeparatedAxisSystemManager)SeparatedAxisSystemManager).GetAxisSystemSeries(axisSystemElement, yAxisMode);
            return series != null ? new[] { series } : new IDataSeries[0];
        }

        /// <inheritdoc />
        public override bool TryGetMaxResolution(SeriesDimensionType seriesDimensionType, out float maxResolution)
        {
            // Delegates to a helper, passing the current X dimension type and every spectrum
            // series.
            return XDimensionResolutionUtil.TryGetMaxResolution(seriesDimensionType, XDimensionType, Series.OfType<ISpectrumSeries>(), out maxResolution);
        }

        /// <summary>
        /// Sets the normalized frequency resolution of all waterfall cascade series.
        /// </summary>
        /// <param name="frequencyResolution">The frequency resolution.</param>
        public void SetSpectrogramFrequencyResolution(int frequencyResolution)
        {
            // Applies the same resolution to each waterfall cascade series in Series; with no such
            // series nothing happens.
            foreach (var waterfallCascadeSeries in Series.OfType<WaterfallCascadeSeries>())
            {
                waterfallCascadeSeries.SetNormalizedFrequencyResolution(frequencyResolution);
            }
        }
        /// <inheritdoc />

        public override void WriteXml(System.Xml.XmlWriter writer)
        {
            // bool.ToString writes "True" or "False", which bool.Parse in ReadXml accepts back.
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            writer.WriteAttributeString(XML_ATTRIBUTE_TRENDS_VISIBLE, _projectionsVisible.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_USE_DECIBELS, _useDecibels.ToString());

            // The base model is wrapped in its own element, so ReadXml can hand it to the base
            // through a subtree reader.
            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();

            writer.WriteEndElement(); //end element
        }

        /// <inheritdoc />
        public override void ReadXml(System.Xml.XmlReader reader)
        {
            // Walks every node from the current position until the reader ends, acting only on the
            // two known element names and ignoring all others.
            do
            {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) //read the element
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_PLOT_MODEL:
                            {
                                // A missing or empty projections attribute keeps the current
                                // value, while a non-empty value that is not a boolean makes
                                // bool.Parse throw.
                                var str = reader.GetAttribute(XML_ATTRIBUTE_TRENDS_VISIBLE);
                                if (!string.IsNullOrEmpty(str))
                                    _projectionsVisible = bool.Parse(str);
                                str = reader.GetAttribute(XML_ATTRIBUTE_USE_DECIBELS);
                                // TryParse leaves _useDecibels false on failure, so a missing or
                                // invalid attribute resets the flag and logs a warning instead of
                                // throwing.
                                if (!bool.TryParse(str, out _useDecibels))
                                {
                                    _logger.Warning("No valid value for attribute '{0}'", XML_ATTRIBUTE_USE_DECIBELS);
                                }
                                break;
                            }
                        case XML_ELEMENT_BASE:
                            {
                                //this creates a new xmlreader that only contains the content of the current node and its subtree.This reader will initially have ReadState Initial so the first Read call will position the reader at its top level element.
                                using (var subTreeReader = reader.ReadSubtree())
                                {
                                    // The two Read calls place the subtree reader on the base
                                    // model's content before the base implementation takes over.
                                    subTreeReader.Read(); //read type
                                    subTreeReader.Read(); //read plotmodel
                                    base.ReadXml(subTreeReader); //read rest
                                }
                                break;
                            }
                    }
                }
            } while (reader.Read());
            // Initialize runs only after both the own attributes and the base content are loaded,
            // which completes a model built with the default constructor.
            Initialize();
        }

        /// <inheritdoc />
        protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup)
        {
            // Only the amplitude (Y) group gets a custom auto-scale manager.
            return axisPositionGroup.Id == _cartesianYMainAxisGroupId;
        }

        /// <inheritdoc />
        protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
        {
            // The overlaid manager can be built here, although SupportedDisplayModes lists only
            // Separated.
            switch (displayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return new SpectrogramPlotOverlaidAxisSystemManager();
                case PlotDisplayMode.Separated:
                    return new SpectrogramPlotSeparatedAxisSystemManager(this);
                default:
                    throw new NotSupportedException($"The display mode '{DisplayMode}' is not supported in a spectrogram plot");
            }
        }

        /// <inheritdoc />
        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            base.HandleSeriesAdded(seriesList);
            // A cursor type may already be chosen while no cursor exists yet, because
            // InitializeSingleDataCursor creates none without a series; adding series is when it
            // can be created.
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {   
                if (DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
                {
                    SetDataCursorType(DataCursorType);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }
            // Newly added series pick up the current Z dimension type as their frequency dimension
            // type.
            ApplyDimensionTypeToWaterfallCascadeSeries(ZDimensionType);
        }

        /// <inheritdoc />
        protected override void SetDataCursorType(DataCursorType dataCursorType)
        {
            // Going from a single cursor to none hides the projections first; setting them to
            // false does not touch the cursor, so this cannot recurse.
            if (DataCursorType.Equals(DataCursorType.SingleDataCursor) && dataCursorType.Equals(DataCursorType.NoDataCursor) && ProjectionsVisible)
            {
                ProjectionsVisible = false;
            }
           

            // The base records the type first, then the cursor object is removed or created to
            // match.
            base.SetDataCursorType(dataCursorType);
            if (dataCursorType.Equals(DataCursorType.NoDataCursor))
            {
                RemoveDataCursor();
            }
            else if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
            {
                InitializeSingleDataCursor();
            }
        }

        /// <inheritdoc />
        protected override void HandleXDimensionTypeChanging()
        {
            // X changes are reported as second base dimension changes and Z changes as base
            // dimension changes, matching BaseDimensionType2 and BaseDimensionType.
            NotifyBaseDimensionType2Changing();
        }

        /// <inheritdoc />
        protected override void HandleZDimensionTypeChanging()
        {
            NotifyBaseDimensionTypeChanging();
        }

        /// <inheritdoc />
        protected override void HandleXDimensionTypeChanged()
        {
            NotifyBaseDimensionType2Changed();
        }

        /// <inheritdoc />
        protected override void HandleZDimensionTypeChanged()
        {
            // SingleOrDefault throws if more than one value axis carries the Z dimension type.
            // With no such axis, the frequency range update is skipped and only the notification
            // is raised.
            var zAxis = Axis.Where(a => Equals(a.SeriesDimensionType, ZDimensionType)).OfType<ValueAxis>().SingleOrDefault();
            if (zAxis != null)
            {
                UpdateFrequencyRange(zAxis);
            }

            NotifyBaseDimensionTypeChanged();
        }

        /// <inheritdoc />
        protected override void HandleAxisViewRangeChanged(ZoomSyncEventArgs args)
        {
            // A view range change on the axis showing the Z dimension is treated as a frequency
            // range change; the cast assumes that axis is a value axis.
            if (Equals(args.Axis.SeriesDimensionType, ZDimensionType))
            {
                var zAxis = (ValueAxis)args.Axis;
                UpdateFrequencyRange(zAxis);
            }

            // The base handling runs after the series have received the new frequency range.
            base.HandleAxisViewRangeChanged(args);
        }

        private void RegisterZoomSyncSeriesDimensionTypes()
        {
            // All four X and Z dimension types take part in zoom synchronisation as base axes.
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);

            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Frequency, ZoomSyncAxisType.Base);
            RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Orders, ZoomSyncAxisType.Base);
        }

        private void NotifyProjectionsVisibleChanged()
        {
            ProjectionsVisibleChanged?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeAxisPositionGroups()
        {
            // The X axis of the main and XY sub-areas share one group, and the Y axis is shared by
            // all three sub-areas. The Z group links the main Z axis with the YZ sub-area's X
            // axis, so frequency changes reach both.
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianXMainAxisGroupId, new[]
            {
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrogramMain),
                new AxisPosition(AxisId.CartesianX, SubAreaComponentType.SpectrogramXy),
            }, false, true));
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianYMainAxisGroupId, new AxisPosition[]
            {
                new(AxisId.CartesianY, SubAreaComponentType.SpectrogramMain),
                new(AxisId.CartesianY, SubAreaComponentType.SpectrogramXy),
                new(AxisId.CartesianY, SubAreaComponentType.SpectrogramYz),
            }, true, false));
            RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianZMainAxisGroupId, new AxisPosition[]
             {
                new(AxisId.CartesianZ, SubAreaComponentType.SpectrogramMain),
                new(AxisId.CartesianX, SubAreaComponentType.SpectrogramYz),
             }, false, true));
        }


        private void InitializeSingleDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                // If the current cursor is already of this type, nothing changes and no
                // notifications are raised.
                if (DataCursor is SingleDataCursor2Indexes)
                {
                    return;
                }

                // The before-change notifications are raised before the old cursor is removed.
                NotifyBeforeDataCursorChanged();
                HandleBeforeDataCursorChanged();

                if (DataCursor != null)
                {
                    RemoveDataCursor();
                }
                //find first visible series
                var initialSeries = Series.OfType<ISeries2Indexes>().FirstOrDefault(CanShowDataCursorForSeries) ??
                    Series.OfType<ISeries2Indexes>().FirstOrDefault(s => s.Visible);
                // The first series that CanShowDataCursorForSeries accepts is preferred, then any
                // visible one; with neither, DataCursor stays null, yet the changed notifications
                // still fire.
                if (initialSeries != null)
                {
                    DataCursor = new WaterfallCascadeDataCursor(this, initialSeries, SnapToPointOnIndex1, SnapToPointOnIndex2);
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            // The changed notifications are raised only after the lock is released.
            HandleDataCursorChanged();
            NotifyDataCursorChanged();
        }

        private void ApplyDimensionTypeToWaterfallCascadeSeries(SeriesDimensionType dimensionType)
        {

            // Iterates DataSeries, whereas the frequency range and resolution updates iterate
            // Series.
            DataSeries.OfType<WaterfallCascadeSeries>().ForEach(s => s.FrequencyDimensionType = dimensionType);
        }

        private void UpdateFrequencyRange(ValueAxis zAxis)
        {
            // The zoom range is used when it is valid, otherwise the full range; for example, an
            // axis covering 0 to 1000 and zoomed to 100 to 500 gives every series 100 to 500.
            IReadOnlyFloatRange zRange = zAxis.ZoomRange.IsValid ? zAxis.ZoomRange : zAxis.Range;
            foreach (var series in Series.OfType<WaterfallCascadeSeries>())
            {
                series.FrequencyRange = zRange;
            }
        }
    }
}
