/*
 * Models a 3D waterfall cascade spectrum plot whose X axis carries frequency or orders, whose Y
 * axis carries amplitude and whose Z axis carries time or rotation speed. Both constructors
 * register zoom-sync dimension types, three axis position groups and error manager events, and the
 * named constructor also calls Initialize and seeds cursor and projection defaults from global
 * settings. Projections are tied to the data cursor: turning projections on forces a single data
 * cursor, and turning the cursor off hides projections. XML persistence writes the projection
 * flag, the view point and a nested base element, reads them back by element name, and then calls
 * Initialize.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Represents a 'waterfall cascade' spectrum plot.
	/// </summary>
	public sealed class WaterfallCascadePlotModel : Cartesian3DPlotModel
	{
		/// <summary>
		/// Event raised when the 'ProjectionsVisible' property changed.
		/// </summary>
		public event EventHandler<WaterfallCascadePlotModel, EventArgs> ProjectionsVisibleChanged;

		protected override bool SupportDataCursorSmartLoading => true;

		protected override double SeriesRatio => SERIES_RATIO;

		/// <summary>
		/// Cursor sync on the first index follows the X dimension, while the second index is
		/// synchronised as time even when Z holds rotation speed.
		/// </summary>
		public override SeriesDimensionType CursorSyncSeriesDimensionType => BaseDimensionType;

		public override SeriesDimensionType CursorSyncSeriesDimensionType2 => SeriesDimensionType.Time;

		public override double PerformancePlotOverhead => PLOT_OVERHEAD; // 2MB

		public override IDocumentType Type => StandardDocumentTypeProvider.WaterfallCascadePlotType;

		public override SeriesDimensionType BaseDimensionType => XDimensionType;

		public override SeriesDimensionType BaseDimensionType2 => ZDimensionType;

		public override SeriesDimensionType HorizontalDimension => XDimensionType;

		public override bool IsHorizontalDimensionOnIndex1 => true;

		/// <summary>
		/// Only these two types are handled by SetDataCursorType, which either removes the cursor
		/// or builds a single one.
		/// </summary>
		public override IEnumerable<DataCursorType> SupportedDataCursorTypes => new[] { DataCursorType.NoDataCursor, DataCursorType.SingleDataCursor };

		/// <summary>
		/// Specifies if the plot projections are visible.
		/// </summary>
		public bool ProjectionsVisible
		{
			get => _projectionsVisible;
			set
			{
				// Returning early on an unchanged value avoids change notifications and the
				// automatic cursor switch.
				if (_projectionsVisible == value)
				{
					return;
				}

				// The changing notification precedes the field update, and the changed
				// notification comes last, after the cursor switch and the event.
				NotifyModelChanging();
				_projectionsVisible = value;

				if (_projectionsVisible && DataCursorType.Equals(DataCursorType.NoDataCursor)) // If we want to show projections we should automatically display the data cursor
				{
					DataCursorType = DataCursorType.SingleDataCursor;
				}

				NotifyProjectionsVisibleChanged();
				NotifyModelChanged();
			}
		}

		/// <summary>
		/// Only the separated mode is offered, so SeparatedAxisSystemManager is the manager that
		/// GetAxisSystemElementSeries casts.
		/// </summary>
		public override IEnumerable<PlotDisplayMode> SupportedDisplayModes => new List<PlotDisplayMode> { PlotDisplayMode.Separated };

		public override IPlotModelErrorManager CreateErrorManager() => new WaterfallCascadePlotModelPlotModelErrorManager(this);

		public override DataCategory DataCategory => DataCategory.Collected;

		// The z data cursor is always snapped to a point.
		public override bool SnapToPointOnIndex1 => true;

		/// <summary>
		/// Both flags are passed into each WaterfallCascadeDataCursor when
		/// InitializeSingleDataCursor creates it.
		/// </summary>
		public override bool SnapToPointOnIndex2 => true;

		public Chart3DViewPoint ViewPoint { get; set; }

		/// <summary>
		/// These ids are used by the parameterless constructor; the named constructor replaces all
		/// three before the groups are registered, so saved and newly created plots can carry
		/// different group ids.
		/// </summary>
		private readonly Guid _cartesianXMainAxisGroupId = new Guid("80C13C2B-6F96-4F3A-9280-EAE5BAD1BD84");
		private readonly Guid _cartesianYMainAxisGroupId = new Guid("930d9d3d-4f42-4d33-af9e-f5a309e70086");
		private readonly Guid _cartesianZMainAxisGroupId = new Guid("3664C3A4-BF0D-4BA9-A8F7-8EB0EB273325");

		/// <summary>
		/// Initializes a new instance of the <see cref="WaterfallCascadePlotModel"/> class. This constructor should only be called from serialization. 
		/// </summary>
		public WaterfallCascadePlotModel()
			: base(Plot.Properties.Resources.DocumentType_WaterfallCascadePlot, DATA_COMMAND_QUEUE_CAPACITY)
		{
			// Serialization
			RegisterZoomSyncSeriesDimensionTypes();
			RegisterErrorManagerEvents();
			// Initialize is not called here; ReadXml calls it once every XML element has been
			// processed.
			InitializeAxisPositionGroups();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WaterfallCascadePlotModel"/> class.
		/// </summary>
		/// <param name="name">The name of the plot.</param>
		/// <param name="xDimensionType">The dimension type on the x-axis.</param>
		/// <param name="zDimensionType">The dimension type on the z-axis.</param>
		public WaterfallCascadePlotModel(string name, SeriesDimensionType xDimensionType, SeriesDimensionType zDimensionType)
			: base(name, DATA_COMMAND_QUEUE_CAPACITY, xDimensionType, zDimensionType)
		{
			// Reassigned before InitializeAxisPositionGroups so that the registered groups and
			// HasCustomAutoScaleManager use this set of ids.
			_cartesianXMainAxisGroupId = new Guid("6429DAF0-7F3E-45F3-9C37-482EF9B43800");
			_cartesianYMainAxisGroupId = new Guid("F3625EC0-F9FE-42E5-BF36-6FAF3783A672");
			_cartesianZMainAxisGroupId   = new Guid("C55C0225-09B4-4607-B9A9-84AD88A42C36");
			RegisterZoomSyncSeriesDimensionTypes();
			InitializeAxisPositionGroups();
			Initialize();
			RegisterErrorManagerEvents();

			// Set initial display mode to let RadioButtons handle the check-state correctly
			DisplayMode = PlotDisplayMode.Separated;

			// The starting cursor comes from the global setting, and projections below depend on
			// it.
			DataCursorType = GeneralPlotSettings.Instance.DisplayMainCursor
				? DataCursorType.SingleDataCursor
				: DataCursorType.NoDataCursor;

			// Written to the field directly, bypassing the setter, so no notifications fire; for
			// example, DisplayProjections true but DisplayMainCursor false gives NoDataCursor and
			// therefore projections off.
			_projectionsVisible = WaterfallCascadePlotSettings.Instance.DisplayProjections && !Equals(DataCursorType, DataCursorType.NoDataCursor);
		}

		/// <summary>
		/// Collects the X range and then the Z range from the shared axes of the main sub-area; an
		/// axis that is not found adds nothing, so the list holds zero to two entries.
		/// </summary>
		public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
		{
			var dimensionRanges = new List<ISeriesDimensionRange>();
			var xAxis = GetSharedAxis(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeMain, AxisType.ValueAxis) as ValueAxis;
			if (xAxis != null)
			{
				dimensionRanges.Add(GetDimensionRange(xAxis, XDimensionType));
			}

			// A time Z dimension lives on a time axis, and any other Z dimension (such as rotation
			// speed) lives on a value axis.
			if (Equals(ZDimensionType, SeriesDimensionType.Time))
			{
				var zAxis = GetSharedAxis(AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain, AxisType.TimeAxis) as TimeAxis;
				if (zAxis != null)
				{
					dimensionRanges.Add(GetDimensionRange(zAxis, ZDimensionType));
				}
			}
			else
			{
				var zAxis = GetSharedAxis(AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain, AxisType.ValueAxis) as ValueAxis;
				if (zAxis != null)
				{
					dimensionRanges.Add(GetDimensionRange(zAxis, ZDimensionType));
				}
			}

			return dimensionRanges;
		}

		public override bool IsSeriesSupported(ISeries series) => series is WaterfallCascadeSeries;

		public override bool IsDataTypeSupported(DataType dataType) => dataType == DataType.Spectrum;

		/// <summary>
		/// Groups are matched by whether they contain the main sub-area position for X, then Y,
		/// then Z, and the first match wins; a group containing none of them gets an empty list.
		/// </summary>
		public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
		{
			// Cartesian X
			if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeMain)))
			{
				return new[] { SeriesDimensionType.Frequency, SeriesDimensionType.Orders };
			}

			if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.WaterfallCascadeMain)))
			{
				return new[] { SeriesDimensionType.Amplitude };
			}

			// Cartesian Z
			if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain)))
			{
				return new[] { SeriesDimensionType.Time, SeriesDimensionType.RotationSpeed };
			}

			return Array.Empty<SeriesDimensionType>();
		}

		public override void SetDimensionTypeForAxis(AxisId axisId, SeriesDimensionType dimensionType, SubAreaComponentType subAreaComponentType)
		{
			base.SetDimensionTypeForAxis(axisId, dimensionType, subAreaComponentType);

			// Only a change on the main X axis is pushed to the series; for example, switching to
			// Orders sets FrequencyDimensionType to Orders on each waterfall cascade series.
			if (axisId is AxisId.CartesianX && subAreaComponentType == SubAreaComponentType.WaterfallCascadeMain)
			{
				ApplyDimensionTypeToWaterfallCascadeSeries(dimensionType);
			}
		}

		/// <summary>
		/// The equality checks skip the dimension setters when nothing changes; the Y group has no
		/// selectable dimension and falls through to the exception.
		/// </summary>
		public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
		{
			if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeMain)))
			{
				if (!Equals(XDimensionType, dimensionType))
				{
					XDimensionType = dimensionType;
				}
			}
			else if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain)))
			{
				if (!Equals(ZDimensionType, dimensionType))
				{
					ZDimensionType = dimensionType;
				}
			}
			else
			{
				throw new NotSupportedException("Only X-Cartesian and Z-Cartesian axis position group are supported");
			}
		}

		/// <summary>
		/// On the YZ sub-area the horizontal Cartesian X axis shows the Z dimension, matching the Z
		/// position group, which contains that axis; other sub-areas for X, and every other axis
		/// id, throw.
		/// </summary>
		public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
		{
			switch (axisId)
			{
				case AxisId.CartesianX:
					switch (subAreaComponentType)
					{
						case SubAreaComponentType.WaterfallCascadeMain:
						case SubAreaComponentType.WaterfallCascadeXy:
							return XDimensionType;

						case SubAreaComponentType.WaterfallCascadeYz:
							return ZDimensionType;
					}

					throw new NotSupportedException($"Axis is not known within the '{subAreaComponentType}' Model.");

				case AxisId.CartesianZ:
					return ZDimensionType;

				default:
					throw new NotSupportedException($"Axis is not known within the 'AxisID': {axisId}.");
			}
		}

		public override void ApplyDefaultAxisSettings(Axis axis)
		{
			// Every axis starts linked; only the main Y branch below may unlink it.
			axis.MinMaxLinked = true;

			if (axis is ValueAxis valueAxis)
			{
				// The amplitude axis is pinned to start at zero. With FullDisplayRange the minimum
				// stays manual and unlinked while the maximum follows the setting; otherwise both
				// ends follow the setting and stay linked.
				if (valueAxis.AxisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.WaterfallCascadeMain)))
				{
					// Ensures that the 0 value is visible in the plot
					valueAxis.ManualRangeMin = 0.0f;
					if (GeneralPlotSettings.Instance.AxisRangeScaleMode == ScaleMode.FullDisplayRange)
					{
						valueAxis.MinMaxLinked = false;
						valueAxis.MinScaleMode = ScaleMode.Manual;
						valueAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
					}
					else
					{
						valueAxis.MinMaxLinked = true;
						valueAxis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
						valueAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
					}

					valueAxis.ValueMode = GeneralPlotSettings.Instance.QuantityAsFdr
						? ValueMode.Fsd
						: ValueMode.EngineeringUnits;
				}
				else
				{
					// The global scale mode is used unless it is FullDisplayRange on a group that
					// does not allow FDR, in which case both ends fall back to Auto.
					if (valueAxis.AxisPositionGroup.AllowFdr || GeneralPlotSettings.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
					{
						valueAxis.MinScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
						valueAxis.MaxScaleMode = GeneralPlotSettings.Instance.AxisRangeScaleMode;
					}
					else
					{
						// No 'FullDisplayRange' when linear
						valueAxis.MinScaleMode = ScaleMode.Auto;
						valueAxis.MaxScaleMode = ScaleMode.Auto;
					}

					valueAxis.ValueMode = ValueMode.EngineeringUnits;
				}

				return;
			}

			// Non-value axes, such as the time axis on Z, always scale automatically.
			axis.MinScaleMode = ScaleMode.Auto;
			axis.MaxScaleMode = ScaleMode.Auto;
		}

		public override IEnumerable<IDataSeries> GetAxisSystemElementSeries(IAxisSystemElement axisSystemElement, YAxisMode yAxisMode)
		{
			// The cast relies on the separated manager, the only display mode this plot offers;
			// the result is a single-item array or an empty one.
			var axisSystem = ((WaterfallCascadePlotSeparatedAxisSystemManager)SeparatedAxisSystemManager).GetAxisSystemSeries(axisSystemElement, yAxisMode);
			if (axisSystem != null)
			{
				return new[] { axisSystem };
			}

			return Array.Empty<IDataSeries>();
		}

		public override bool TryGetMaxResolution(SeriesDimensionType seriesDimensionType, out float maxResolution)
		{
			// The resolution is derived from spectrum series only, interpreted against the current
			// X dimension.
			return XDimensionResolutionUtil.TryGetMaxResolution(seriesDimensionType, XDimensionType, Series.OfType<ISpectrumSeries>(), out maxResolution);
		}

		/// <summary>
		/// Layout is the plot model element with the projection flag, then a ViewPoint child, then
		/// a Base child wrapping the base model's XML. ViewPoint must be set before writing, and
		/// the invariant culture keeps numbers like 1.5 from becoming "1,5" on other locales.
		/// </summary>
		public override void WriteXml(XmlWriter writer)
		{
			// MainElement
			writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
			writer.WriteAttributeString(XML_ATTRIBUTE_TRENDS_VISIBLE, _projectionsVisible.ToString());

			// ViewPoint
			writer.WriteStartElement(XML_ELEMENT_VIEWPOINT);

			writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_X, ViewPoint.RotationX.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_Y, ViewPoint.RotationY.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_Z, ViewPoint.RotationZ.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_VIEW_DISTANCE, ViewPoint.ViewDistance.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_X, ViewPoint.TargetX.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_Y, ViewPoint.TargetY.ToString(CultureInfo.InvariantCulture));
			writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_Z, ViewPoint.TargetZ.ToString(CultureInfo.InvariantCulture));
			writer.WriteEndElement();

			// Base PlotModel Element
			writer.WriteStartElement(XML_ELEMENT_BASE);
			base.WriteXml(writer);
			writer.WriteEndElement();

			// End MainElement
			writer.WriteEndElement();
		}

		/// <summary>
		/// Scans every node of the reader and dispatches on element name, so the elements are
		/// recognised wherever they appear.
		/// </summary>
		public override void ReadXml(XmlReader reader)
		{
			do
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}

				switch (reader.LocalName)
				{
					case XML_ELEMENT_PLOT_MODEL:
						// The projection flag is stored under the TrendsVisible attribute name.
						var projectionsVisibleAttribute = reader.GetAttribute(XML_ATTRIBUTE_TRENDS_VISIBLE);
						if (string.IsNullOrEmpty(projectionsVisibleAttribute))
						{
							// Inside a do-while, continue jumps to reader.Read(), so a missing
							// attribute leaves the field at its current value.
							continue;
						}
						_projectionsVisible = bool.Parse(projectionsVisibleAttribute);
						break;
					case XML_ELEMENT_BASE:
						// The first Read moves the subtree reader onto the Base element and the
						// second onto its first child, where the base reader starts; disposing the
						// subtree reader leaves the outer reader at the end of Base.
						using (var subReader = reader.ReadSubtree())
						{
							subReader.Read();
							subReader.Read();
							base.ReadXml(subReader);
						}
						break;
					// A view point is rebuilt only when all six rotation and target attributes are
					// present, otherwise the existing one is kept; any parse failure, including
					// one in ViewDistance, resets it to a default view point.
					case XML_ELEMENT_VIEWPOINT:
						try
						{
							var rotationXAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_X);
							var rotationYAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_Y);
							var rotationZAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_Z);
							var targetXAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_X);
							var targetYAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_Y);
							var targetZAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_Z);

							if (!string.IsNullOrEmpty(rotationXAttribute) && !string.IsNullOrEmpty(rotationYAttribute) && !string.IsNullOrEmpty(rotationZAttribute) &&
									!string.IsNullOrEmpty(targetXAttribute) && !string.IsNullOrEmpty(targetYAttribute) && !string.IsNullOrEmpty(targetZAttribute))
							{
								ViewPoint = new Chart3DViewPoint(Double.Parse(rotationXAttribute, CultureInfo.InvariantCulture),
									Double.Parse(rotationYAttribute, CultureInfo.InvariantCulture),
									Double.Parse(rotationZAttribute, CultureInfo.InvariantCulture),
									Double.Parse(reader.GetAttribute(XML_ATTRIBUTE_VIEW_DISTANCE), CultureInfo.InvariantCulture),
									Single.Parse(targetXAttribute, CultureInfo.InvariantCulture),
									Single.Parse(targetYAttribute, CultureInfo.InvariantCulture),
									Single.Parse(targetZAttribute, CultureInfo.InvariantCulture));
							}
						}
						catch (Exception ex)
						{
							_logger.Error(ex, "Read: Error reading viewpoint");
							ViewPoint = new Chart3DViewPoint();
						}

						break;
				}
			} while (reader.Read());

			// Usually this is done in the base method, however its required (not in the base method) to do it after all xml elements processed (for setting the datacursor ant the row managers snap to point part)
			Initialize();
		}

		/// <summary>
		/// Every group for which HasCustomAutoScaleManager is true gets the same margin manager;
		/// the Y axis mode and the group do not change it.
		/// </summary>
		protected override IValueAxisAutoScaleManager CreateCustomAutoScaleManager(YAxisMode yAxisMode, AxisPositionGroup axisPositionGroup)
		{
			return new MarginValueAxisAutoScaleManager(0.05f, 0f);
		}

		/// <summary>
		/// Only the amplitude group gets the custom manager, and its id depends on which
		/// constructor ran.
		/// </summary>
		protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup) => axisPositionGroup.Id == _cartesianYMainAxisGroupId;

		/// <summary>
		/// An overlaid manager can still be built, even though SupportedDisplayModes lists only
		/// Separated.
		/// </summary>
		protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
		{
			switch (displayMode)
			{
				case PlotDisplayMode.Overlaid:
					return new WaterfallCascadePlotOverlaidAxisSystemManager(this);

				case PlotDisplayMode.Separated:
					return new WaterfallCascadePlotSeparatedAxisSystemManager(this);
			}

			throw new NotSupportedException($"No axis system manager found for plot display mode {DisplayMode}.");
		}

		/// <summary>
		/// A cursor type chosen while no series existed leaves DataCursor null, because
		/// InitializeSingleDataCursor needs a reference series; adding series gives it one.
		/// </summary>
		protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
		{
			base.HandleSeriesAdded(seriesList);

			DataCursorLock.EnterUpgradeableReadLock();
			try
			{
				if (DataCursor == null && !DataCursorType.Equals(DataCursorType.NoDataCursor))
				{
					//This situation arrives when a datacursor type change was done while no series was present. The datacursor is then created when a series is added
					SetDataCursorType(DataCursorType);
				}
			}
			finally
			{
				DataCursorLock.ExitUpgradeableReadLock();
			}

			// Newly added series receive the current X dimension so they match the axis.
			ApplyDimensionTypeToWaterfallCascadeSeries(XDimensionType);
		}

		/// <summary>
		/// Projections are cleared first because they require a cursor; the base then records the
		/// new type, and afterwards the cursor object is removed or built.
		/// </summary>
		protected override void SetDataCursorType(DataCursorType dataCursorType)
		{
			if (DataCursorType.Equals(DataCursorType.SingleDataCursor) && dataCursorType.Equals(DataCursorType.NoDataCursor) && ProjectionsVisible) // projections implies datacursor
			{
				ProjectionsVisible = false;
			}

			base.SetDataCursorType(dataCursorType);

			// Code corresponding to the new type
			if (dataCursorType.Equals(DataCursorType.NoDataCursor))
			{
				RemoveDataCursor();
			}
			else if (dataCursorType.Equals(DataCursorType.SingleDataCursor))
			{
				InitializeSingleDataCursor();
			}
		}

		/// <summary>
		/// X is the base dimension and Z is the second base dimension, so these handlers forward to
		/// the matching base notifications.
		/// </summary>
		protected override void HandleXDimensionTypeChanging()
		{
			NotifyBaseDimensionTypeChanging();
		}

		protected override void HandleZDimensionTypeChanging()
		{
			NotifyBaseDimensionType2Changing();
		}

		protected override void HandleXDimensionTypeChanged()
		{
			NotifyBaseDimensionTypeChanged();
		}

		protected override void HandleZDimensionTypeChanged()
		{
			NotifyBaseDimensionType2Changed();
		}

		private void ApplyDimensionTypeToWaterfallCascadeSeries(SeriesDimensionType dimensionType)
		{
			// Only waterfall cascade series have the frequency dimension property; other data
			// series are left as they are.
			DataSeries.OfType<WaterfallCascadeSeries>().ForEach(s => s.FrequencyDimensionType = dimensionType);
		}

		private void RegisterZoomSyncSeriesDimensionTypes()
		{
			// All four dimension types of the X and Z axes sync their zoom as base axes.
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time, ZoomSyncAxisType.Base);
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Frequency, ZoomSyncAxisType.Base);
			RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Orders, ZoomSyncAxisType.Base);
		}

		/// <summary>
		/// X links the main X axis with the XY view's X; Y links amplitude across all three
		/// sub-areas; Z links the main Z axis with the YZ view's horizontal X, so that view shares
		/// the Z range.
		/// </summary>
		private void InitializeAxisPositionGroups()
		{
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianXMainAxisGroupId, new[]
			{
				new AxisPosition(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeMain),
				new AxisPosition(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeXy)
			}, false, true));
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianYMainAxisGroupId, new[]
			{
				new AxisPosition(AxisId.CartesianY, SubAreaComponentType.WaterfallCascadeMain),
				new AxisPosition(AxisId.CartesianY, SubAreaComponentType.WaterfallCascadeXy),
				new AxisPosition(AxisId.CartesianY, SubAreaComponentType.WaterfallCascadeYz)
			}, true, false));
			RegisterAxisPositionGroup(new AxisPositionGroup(_cartesianZMainAxisGroupId, new[]
			{
				new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.WaterfallCascadeMain),
				new AxisPosition(AxisId.CartesianX, SubAreaComponentType.WaterfallCascadeYz)
			}, false, true));
		}

		/// <summary>
		/// Builds a single cursor unless one already exists; an early return skips the changed
		/// notifications at the end, but the finally block still releases the lock.
		/// </summary>
		private void InitializeSingleDataCursor()
		{
			DataCursorLock.EnterUpgradeableReadLock();
			try
			{
				if (DataCursor is SingleDataCursor2Indexes) // if already a single data cursor, no conversion needed
				{
					return;
				}

				// Listeners are told before the old cursor is removed, so they still see it.
				NotifyBeforeDataCursorChanged();
				HandleBeforeDataCursorChanged();

				if (DataCursor != null)
				{
					RemoveDataCursor();
				}

				// The reference series is the first one that can show a cursor, otherwise the
				// first visible two-index series; with neither, no cursor is created, but the
				// changed notifications still fire.
				var reference = Series.OfType<ISeries2Indexes>().FirstOrDefault(CanShowDataCursorForSeries);
				reference ??= Series.OfType<ISeries2Indexes>().FirstOrDefault(s => s.Visible);

				var series = reference;

				if (series != null)
				{
					DataCursor = new WaterfallCascadeDataCursor(this, series, SnapToPointOnIndex1, SnapToPointOnIndex2);
				}
			}
			finally
			{
				DataCursorLock.ExitUpgradeableReadLock();
			}

			// Notifications run after the lock is released.
			HandleDataCursorChanged();
			NotifyDataCursorChanged();
		}
		private void NotifyProjectionsVisibleChanged()
		{
			ProjectionsVisibleChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// These names form the persisted format, so changing any of them stops saved plots from
		/// being read.
		/// </summary>
		private const string XML_ELEMENT_PLOT_MODEL = "WaterfallCascadePlotModel";
		private const string XML_ELEMENT_VIEWPOINT = "ViewPoint";
		private const string XML_ELEMENT_BASE = "Base";
		private const string XML_ATTRIBUTE_TRENDS_VISIBLE = "TrendsVisible";
		private const string XML_ATTRIBUTE_ROTATION_X = "RotationX";
		private const string XML_ATTRIBUTE_ROTATION_Y = "RotationY";
		private const string XML_ATTRIBUTE_ROTATION_Z = "RotationZ";
		private const string XML_ATTRIBUTE_VIEW_DISTANCE = "ViewDistance";
		private const string XML_ATTRIBUTE_TARGET_X = "TargetX";
		private const string XML_ATTRIBUTE_TARGET_Y = "TargetY";
		private const string XML_ATTRIBUTE_TARGET_Z = "TargetZ";

		private const double PLOT_OVERHEAD = 2.0 * 1000 * 1000; // 2MB
		private const double SERIES_RATIO = 0.6;
		/// <summary>
		/// Passed to both base constructors as the data command queue capacity.
		/// </summary>
		private const int DATA_COMMAND_QUEUE_CAPACITY = 32;

		/// <summary>
		/// Used by ReadXml to log view point parse failures.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger("WaterfallCascadePlotModel");
		/// <summary>
		/// Set directly by the named constructor and by ReadXml without notifications; only the
		/// property setter raises events.
		/// </summary>
		private bool _projectionsVisible;
	}
}
