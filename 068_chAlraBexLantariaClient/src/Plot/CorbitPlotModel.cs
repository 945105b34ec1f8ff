/*
 * Provides a 3D Cartesian plot model for orbit data. It accepts only `CorbitSeries` and
 * `DataType.Orbit`. X and Y are fixed plane dimensions, and Z carries the configurable dimension
 * type. Both constructors create the auto-scale managers, register one axis position group per
 * main Cartesian axis, and register zoom-sync dimension types. Value axes in the X and Y groups
 * are then routed to auto-scale managers chosen by `YAxisMode`. The camera view point is persisted
 * in XML around the base model's content, and a single data cursor is created once a suitable
 * series exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

public sealed class CorbitPlotModel : Cartesian3DPlotModel
{
    /// <summary>
    /// Manager shared by every X/Y value axis in `YAxisMode.Single`; it lives for the whole model
    /// and is disposed only in `Dispose`.
    /// </summary>
    private readonly CorbitXyValueAxisAutoScaleManager               _singleModeValueAxisAutoScaleManager;
    /// <summary>
    /// Managers for `YAxisMode.GroupedByPhysicalQuantity`, one per quantity, created on the first
    /// axis of a quantity and removed and disposed when its last axis leaves.
    /// </summary>
    private readonly Dictionary<PhysicalQuantity, CorbitXyValueAxisAutoScaleManager> _perPhysicalQuantityValueAxisAutoScaleManagers;
    /// <summary>
    /// Managers for `YAxisMode.OnePerCurve`, keyed by the value axis `Id`, so each axis normally
    /// has a manager of its own.
    /// </summary>
    private readonly Dictionary<Guid, CorbitXyValueAxisAutoScaleManager>             _perCurveValueAxisAutoScaleManagers;

    protected override bool SupportDataCursorSmartLoading => true;

    protected override double SeriesRatio => SERIES_RATIO;

    public override IDocumentType Type => StandardDocumentTypeProvider.CorbitPlotType;

    public override double PerformancePlotOverhead => PLOT_OVERHEAD;

    public override DataCategory DataCategory => DataCategory.Collected;

    public override SeriesDimensionType BaseDimensionType => XDimensionType;

    /// <summary>
    /// X is the first base dimension and Z the second, matching how the dimension-change handlers
    /// below forward their notifications.
    /// </summary>
    public override SeriesDimensionType BaseDimensionType2 => ZDimensionType;

    public override SeriesDimensionType HorizontalDimension => XDimensionType;

    public override bool IsHorizontalDimensionOnIndex1 => true;

    public override SeriesDimensionType CursorSyncSeriesDimensionType => BaseDimensionType;

    /// <summary>
    /// The second cursor-sync dimension is `Time` whatever `ZDimensionType` currently holds.
    /// </summary>
    public override SeriesDimensionType CursorSyncSeriesDimensionType2 => SeriesDimensionType.Time;

    /// <summary>
    /// Only these two cursor types are handled by `SetDataCursorType`; other types reach the base
    /// implementation only.
    /// </summary>
    public override IEnumerable<DataCursorType> SupportedDataCursorTypes => new[]
                                                                            {
                                                                                DataCursorType.NoDataCursor,
                                                                                DataCursorType.SingleDataCursor
                                                                            };

    public Chart3DViewPoint ViewPoint { get; set; }

    /// <summary>
    /// The X and Y group Ids are compared in `HasCustomAutoScaleManager` to decide which axes get
    /// the managers above.
    /// </summary>
    public Guid CartesianXMainAxisGroupId { get; } = new("8AED348F-7612-4e82-8D18-ED71F9195808");

    public Guid CartesianYMainAxisGroupId { get; } = new("38f390c3-fa08-494d-9f7f-c9df9d541ca2");

    public Guid CartesianZMainAxisGroupId { get; } = new("d3ea0fcc-2e90-4309-8208-380c49f31e0e");

    /// <summary>
    /// Leaves the dimension types to the base defaults. The managers must exist before the groups
    /// and events are registered, because later axis additions use them.
    /// </summary>
    public CorbitPlotModel()
        : base(Resources.DocumentType_CorbitPlot, DATA_COMMAND_QUEUE_CAPACITY)
    {
        _singleModeValueAxisAutoScaleManager       = new CorbitXyValueAxisAutoScaleManager(this);
        _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, CorbitXyValueAxisAutoScaleManager>();
        _perCurveValueAxisAutoScaleManagers        = new Dictionary<Guid, CorbitXyValueAxisAutoScaleManager>();

        InitializeAxisPositionGroups();
        RegisterZoomSyncSeriesDimensionTypes();

        RegisterErrorManagerEvents();
    }

    /// <summary>
    /// X is always `SeriesDimensionType.X`; only the Z dimension comes from the caller.
    /// </summary>
    public CorbitPlotModel(string name, SeriesDimensionType zDimensionType)
        : base(name, DATA_COMMAND_QUEUE_CAPACITY, SeriesDimensionType.X, zDimensionType)
    {
        _singleModeValueAxisAutoScaleManager       = new CorbitXyValueAxisAutoScaleManager(this);
        _perPhysicalQuantityValueAxisAutoScaleManagers = new Dictionary<PhysicalQuantity, CorbitXyValueAxisAutoScaleManager>();
        _perCurveValueAxisAutoScaleManagers        = new Dictionary<Guid, CorbitXyValueAxisAutoScaleManager>();

        InitializeAxisPositionGroups();
        RegisterZoomSyncSeriesDimensionTypes();

        RegisterErrorManagerEvents();
    }

    public override IPlotModelErrorManager CreateErrorManager() => new CorbitPlotModelErrorManager(this);

    public override IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup)
    {
        // Positions are tested in X, Y, Z order, so a group holding several of them reports only
        // the first match.
        if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)))
        {
            return new[] { SeriesDimensionType.X };
        }

        if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)))
        {
            return new[] { SeriesDimensionType.Y };
        }

        if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.Main)))
        {
            // The Z axis can carry either a time base or a rotation-speed base.
            return new[] { SeriesDimensionType.Time, SeriesDimensionType.RotationSpeed };
        }

        // Groups without a main Cartesian axis expose no dimension types.
        return Array.Empty<SeriesDimensionType>();
    }

    public override SeriesDimensionType GetConfigurableDimensionTypeForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
    {
        // Only the Z axis is configurable; `subAreaComponentType` is not consulted and the current
        // `ZDimensionType` is returned.
        if (axisId == AxisId.CartesianZ)
        {
            return ZDimensionType;
        }

        // Asking for the X or Y axis throws, matching `SetDimensionTypeForAxis`.
        throw new NotSupportedException($"Series Dimension Type not configurable for Axis {axisId}.");
    }

    public override bool IsSeriesSupported(ISeries series) => series is CorbitSeries;

    public override bool IsDataTypeSupported(DataType dataType) => dataType == DataType.Orbit;

    /// <summary>
    /// Reports only the Z range; `includeHiddenChartDimensions` is not used. If the shared Z axis
    /// is missing or is not of the expected kind, the `as` cast yields null and an empty list is
    /// returned.
    /// </summary>
    public override IEnumerable<ISeriesDimensionRange> GetDimensionRanges(bool includeHiddenChartDimensions)
    {
        var dimensionRanges = new List<ISeriesDimensionRange>();

        // A time Z dimension is served by a `TimeAxis`, and any other dimension by a `ValueAxis`,
        // so the lookup type must follow `ZDimensionType`.
        if (ZDimensionType.Equals(SeriesDimensionType.Time))
        {
            var timeAxis = (GetSharedAxis(AxisId.CartesianZ, SubAreaComponentType.Main, AxisType.TimeAxis) as TimeAxis);
            if (timeAxis != null)
            {
                dimensionRanges.Add(GetDimensionRange(timeAxis, ZDimensionType));
            }
        }
        else
        {
            var valueAxis = (GetSharedAxis(AxisId.CartesianZ, SubAreaComponentType.Main, AxisType.ValueAxis) as ValueAxis);
            if (valueAxis != null)
            {
                dimensionRanges.Add(GetDimensionRange(valueAxis, ZDimensionType));
            }
        }

        return dimensionRanges;
    }

    public override void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType)
    {
        if (axisPositionGroup.AxisPositions.Contains(new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.Main)))
        {
            // Assigns only on an actual change, so setting the current type again does nothing.
            if (!ZDimensionType.Equals(dimensionType))
            {
                ZDimensionType = dimensionType;
            }
        }
        else
        {
            // Any group not containing the Z main axis lands here, not just the X/Y ones.
            throw new NotSupportedException("Cannot set DimensionTypes on the Axes of the X/Y plane.");
        }
    }

    public override void ApplyDefaultAxisSettings(Axis axis)
    {
        // Min and max are linked on every axis, whatever its type.
        axis.MinMaxLinked = true;

        switch (axis)
        {
            case ValueAxis valueAxis:
            {
                // Value axes take the global scale mode, except when that mode is
                // `FullDisplayRange` and the group disallows FDR. For example, with a global
                // `FullDisplayRange` and `AllowFdr` false, both ends fall back to `Auto`.
                if (valueAxis.AxisPositionGroup.AllowFdr ||
                    LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode != ScaleMode.FullDisplayRange)
                {
                    // we'll not show FDR on RPM axis if it is set as default 
                    valueAxis.MinScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                    valueAxis.MaxScaleMode = LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance.AxisRangeScaleMode;
                }
                else
                {
                    valueAxis.MinScaleMode = ScaleMode.Auto;
                    valueAxis.MaxScaleMode = ScaleMode.Auto;
                }

                // Value axes always show engineering units after defaults are applied.
                valueAxis.ValueMode = ValueMode.EngineeringUnits;

                break;
            }

            default:
                // Non-value axes, such as a time axis, always scale automatically at both ends.
                axis.MinScaleMode = ScaleMode.Auto;
                axis.MaxScaleMode = ScaleMode.Auto;
                break;
        }
    }

    /// <summary>
    /// Writes `&lt;CorbitPlotModel&gt;&lt;ViewPoint
    /// .../&gt;&lt;Base&gt;…&lt;/Base&gt;&lt;/CorbitPlotModel&gt;`. Numbers use the invariant
    /// culture so that `ReadXml`'s invariant parsing reads them back regardless of the user's
    /// locale.
    /// </summary>
    public override void WriteXml(XmlWriter writer)
    {    
        // write the root element
        writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);

        // write the view point
        writer.WriteStartElement(XML_ELEMENT_VIEWPOINT);

        writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_X,    ViewPoint.RotationX.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_Y,    ViewPoint.RotationY.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_ROTATION_Z,    ViewPoint.RotationZ.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_VIEW_DISTANCE, ViewPoint.ViewDistance.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_X,      ViewPoint.TargetX.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_Y,      ViewPoint.TargetY.ToString(CultureInfo.InvariantCulture));
        writer.WriteAttributeString(XML_ATTRIBUTE_TARGET_Z,      ViewPoint.TargetZ.ToString(CultureInfo.InvariantCulture));

        writer.WriteEndElement();

        // write the base
        writer.WriteStartElement(XML_ELEMENT_BASE);
        // The base content is nested inside its own element so that `ReadXml` can hand it to the
        // base via a subtree reader.
        base.WriteXml(writer);
        writer.WriteEndElement();

        writer.WriteEndElement();
    }
    
    /// <summary>
    /// Walks every remaining node until the reader ends and reacts only to the `ViewPoint` and
    /// `Base` elements. Unknown elements, including the root, are passed over.
    /// </summary>
    public override void ReadXml(XmlReader reader)
    {
        do
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                // In a do-while, `continue` jumps to the `reader.Read()` condition, so the reader
                // still advances.
                continue;
            }

            switch (reader.LocalName)
            {
                case XML_ELEMENT_VIEWPOINT:
                {
                    var rotationXAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_X);
                    var rotationYAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_Y);
                    var rotationZAttribute = reader.GetAttribute(XML_ATTRIBUTE_ROTATION_Z);

                    var viewDistanceAttribute = reader.GetAttribute(XML_ATTRIBUTE_VIEW_DISTANCE);

                    var targetXAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_X);
                    var targetYAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_Y);
                    var targetZAttribute = reader.GetAttribute(XML_ATTRIBUTE_TARGET_Z);

                    try
                    {
                        // The view point is replaced only when all rotation and target attributes
                        // are present; otherwise the current value stays. `ViewDistance` is not
                        // checked here: if it is missing, `double.Parse(null)` throws
                        // `ArgumentNullException`, which the catch below handles.
                        if (!string.IsNullOrEmpty(rotationXAttribute) &&
                            !string.IsNullOrEmpty(rotationYAttribute) &&
                            !string.IsNullOrEmpty(rotationZAttribute) &&
                            !string.IsNullOrEmpty(targetXAttribute) &&
                            !string.IsNullOrEmpty(targetYAttribute) &&
                            !string.IsNullOrEmpty(targetZAttribute))
                        {
                            var rotationX = double.Parse(rotationXAttribute, CultureInfo.InvariantCulture);
                            var rotationY = double.Parse(rotationYAttribute, CultureInfo.InvariantCulture);
                            var rotationZ = double.Parse(rotationZAttribute, CultureInfo.InvariantCulture);

                            var viewDistance = double.Parse(viewDistanceAttribute, CultureInfo.InvariantCulture);

                            // Target coordinates are stored as `float`, while rotations and
                            // distance stay `double`.
                            var targetX = float.Parse(targetXAttribute, CultureInfo.InvariantCulture);
                            var targetY = float.Parse(targetYAttribute, CultureInfo.InvariantCulture);
                            var targetZ = float.Parse(targetZAttribute, CultureInfo.InvariantCulture);

                            ViewPoint = new Chart3DViewPoint(rotationX, rotationY, rotationZ, viewDistance, targetX, targetY, targetZ);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any parse failure, such as a malformed number, is logged and replaced by
                        // a default view point, so loading continues.
                        _logger.Error(ex, "Failed to read Chart3DViewPoint from plot model xml.");

                        ViewPoint = new Chart3DViewPoint();
                    }

                    continue;
                }

                case XML_ELEMENT_BASE:
                {
                    // The subtree reader is limited to the `Base` element. The first `Read`
                    // positions it on `Base` itself and the second on its first child, where the
                    // base reader expects to start. Disposing it leaves the outer reader on the
                    // `Base` end tag, which the loop then reads past.
                    using (var subReader = reader.ReadSubtree())
                    {
                        subReader.Read();
                        subReader.Read();

                        base.ReadXml(subReader);
                    }

                    continue;
                }
            }
        }
        while (reader.Read());

        // Runs once after the whole document has been consumed, whether or not either element was
        // found.
        Initialize();
    }

    /// <summary>
    /// Base resources are released first, then every auto-scale manager. The maps are emptied so
    /// that no disposed manager stays reachable.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();

        _singleModeValueAxisAutoScaleManager.Dispose();

        _perCurveValueAxisAutoScaleManagers?.Values.ForEach(m => m.Dispose());
        _perCurveValueAxisAutoScaleManagers?.Clear();

        _perPhysicalQuantityValueAxisAutoScaleManagers?.Values.ForEach(m => m.Dispose());
        _perPhysicalQuantityValueAxisAutoScaleManagers?.Clear();
    }

    /// <summary>
    /// X and Z changes are forwarded as first and second base-dimension notifications, following
    /// `BaseDimensionType` = X and `BaseDimensionType2` = Z.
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

    /// <summary>
    /// Only the X and Y main groups use this model's managers; Z axes are not assigned one in the
    /// handlers below.
    /// </summary>
    protected override bool HasCustomAutoScaleManager(AxisPositionGroup axisPositionGroup) =>
        axisPositionGroup.Id == CartesianXMainAxisGroupId ||
        axisPositionGroup.Id == CartesianYMainAxisGroupId;

    /// <summary>
    /// Non-value axes and value axes outside the X/Y groups fall through the outer switch
    /// untouched. For a matching axis, the manager chosen by mode gets the axis and is stored back
    /// on it, so the axis and its manager stay consistent.
    /// </summary>
    protected override void HandleNewAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis, PhysicalQuantity physicalQuantity)
    {
        switch (axis)
        {
            case ValueAxis valueAxis when HasCustomAutoScaleManager(valueAxis.AxisPositionGroup):

                switch (yAxisMode)
                {
                    case YAxisMode.Single:

                        _singleModeValueAxisAutoScaleManager.AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _singleModeValueAxisAutoScaleManager;

                        break;

                    case YAxisMode.OnePerCurve:

                        // The manager is created on first use. Adding the same axis again reuses
                        // the existing manager rather than replacing it.
                        if (!_perCurveValueAxisAutoScaleManagers.ContainsKey(valueAxis.Id))
                        {
                            _perCurveValueAxisAutoScaleManagers.Add(valueAxis.Id, new CorbitXyValueAxisAutoScaleManager(this));
                        }

                        _perCurveValueAxisAutoScaleManagers[valueAxis.Id].AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _perCurveValueAxisAutoScaleManagers[valueAxis.Id];

                        break;

                    case YAxisMode.GroupedByPhysicalQuantity:

                        // For example, two axes with the same physical quantity end up sharing one
                        // manager, and a third with another quantity gets a second.
                        if (!_perPhysicalQuantityValueAxisAutoScaleManagers.ContainsKey(physicalQuantity))
                        {
                            _perPhysicalQuantityValueAxisAutoScaleManagers.Add(physicalQuantity, new CorbitXyValueAxisAutoScaleManager(this));
                        }

                        _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity].AddAxis(valueAxis);
                        valueAxis.ValueAxisAutoScaleManager = _perPhysicalQuantityValueAxisAutoScaleManagers[physicalQuantity];

                        break;

                    default:
                        throw new NotSupportedException($"YAxisMode '{yAxisMode}' not supported.");

                }
                break;
        }
    }

    /// <summary>
    /// Mirrors `HandleNewAxisInAutoScaleManagers`. The single-mode manager is never disposed here
    /// because it lives as long as the model.
    /// </summary>
    protected override void HandleRemovedAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis)
    {
        switch (axis)
        {
            case ValueAxis valueAxis when HasCustomAutoScaleManager(valueAxis.AxisPositionGroup):


                switch (yAxisMode)
                {
                    case YAxisMode.Single:

                        _singleModeValueAxisAutoScaleManager.RemoveAxis(valueAxis);

                        break;

                    case YAxisMode.OnePerCurve:

                        if (_perCurveValueAxisAutoScaleManagers.TryGetValue(valueAxis.Id, out var curveAutoScaleManager))
                        {
                            curveAutoScaleManager.RemoveAxis(valueAxis);

                            // An emptied manager is removed and disposed, so a later add for the
                            // same key creates a fresh one.
                            if (!curveAutoScaleManager.AnyAxis)
                            {
                                _perCurveValueAxisAutoScaleManagers.Remove(valueAxis.Id);
                                curveAutoScaleManager.Dispose();
                            }
                        }

                        break;

                    case YAxisMode.GroupedByPhysicalQuantity:

                        // The lookup key comes from the axis's own `PhysicalQuantity`; no quantity
                        // parameter is passed to this method.
                        if (_perPhysicalQuantityValueAxisAutoScaleManagers.TryGetValue(valueAxis.PhysicalQuantity,
                            out var physicalQuantityAutoScaleManager))
                        {
                            physicalQuantityAutoScaleManager.RemoveAxis(valueAxis);

                            if (!physicalQuantityAutoScaleManager.AnyAxis)
                            {
                                _perPhysicalQuantityValueAxisAutoScaleManagers.Remove(valueAxis.PhysicalQuantity);
                                physicalQuantityAutoScaleManager.Dispose();
                            }
                        }

                        break;

                    default:
                        throw new NotSupportedException($"YAxisMode '{yAxisMode}' not supported.");
                }

                break;
        }
    }

    protected override IAxisSystemManager CreateAxisSystemManager(PlotDisplayMode displayMode)
    {
        // The overlaid manager is built without a model reference, while the separated one
        // receives this model.
        switch (displayMode)
        {
            case PlotDisplayMode.Overlaid:
                return new CorbitPlotOverlaidAxisSystemManager();

            case PlotDisplayMode.Separated:
                return new CorbitPlotSeparatedAxisSystemManager(this);

            default:
                throw new NotSupportedException($"Display mode {DisplayMode} not supported.");
        }
    }

    /// <summary>
    /// After the base adds the series, a cursor is created if the configured type needs one and
    /// none exists. This covers the case where an earlier attempt found no eligible series. The
    /// check runs under the cursor lock.
    /// </summary>
    protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
    {
        base.HandleSeriesAdded(seriesList);

        DataCursorLock.EnterUpgradeableReadLock();

        try
        {
            if (DataCursor == null &&
                !DataCursorType.Equals(DataCursorType.NoDataCursor))
            {
                SetDataCursorType(DataCursorType);
            }
        }
        finally
        {
            DataCursorLock.ExitUpgradeableReadLock();
        }
    }

    /// <summary>
    /// The base records the type first. Then `NoDataCursor` removes any cursor and
    /// `SingleDataCursor` builds one; other types change nothing here.
    /// </summary>
    protected override void SetDataCursorType(DataCursorType dataCursorType)
    {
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

    /// <summary>
    /// Each group holds exactly one main Cartesian axis position under a fixed Id. X and Y share
    /// the same flag pair, and Z has the opposite one.
    /// </summary>
    private void InitializeAxisPositionGroups()
    {
        RegisterAxisPositionGroup(new AxisPositionGroup(CartesianXMainAxisGroupId,
            [new AxisPosition(AxisId.CartesianX, SubAreaComponentType.Main)],
            true, false));

        RegisterAxisPositionGroup(new AxisPositionGroup(CartesianYMainAxisGroupId,
            [new AxisPosition(AxisId.CartesianY, SubAreaComponentType.Main)],
            true, false));

        RegisterAxisPositionGroup(new AxisPositionGroup(CartesianZMainAxisGroupId,
            [new AxisPosition(AxisId.CartesianZ, SubAreaComponentType.Main)],
            false, true));
    }

    /// <summary>
    /// An existing `SingleDataCursor2Indexes` makes this a no-op. The early return also skips the
    /// change notifications after the lock. Otherwise, before-change notifications fire, any old
    /// cursor is removed, and a series is picked.
    /// </summary>
    private void InitializeSingleDataCursor()
    {
        DataCursorLock.EnterUpgradeableReadLock();

        try
        {
            if (DataCursor is SingleDataCursor2Indexes) return;

            NotifyBeforeDataCursorChanged();
            HandleBeforeDataCursorChanged();

            if (DataCursor != null)
            {
                RemoveDataCursor();
            }

            // Prefers the first two-index series that `CanShowDataCursorForSeries` accepts, and
            // falls back to the first visible one.
            var series = Series.OfType<ISeries2Indexes>().FirstOrDefault(CanShowDataCursorForSeries);

            if (series == null)
            {
                series = Series.OfType<ISeries2Indexes>().FirstOrDefault(s => s.Visible);
            }

            // With no suitable series, the cursor stays null, yet the changed notifications below
            // still fire because the old cursor may have been removed.
            if (series != null)
            {
                DataCursor =
                    new                                   CorbitDataCursor(this, series, SnapToPointOnIndex1, SnapToPointOnIndex2);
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

    /// <summary>
    /// X, Y, Time and RotationSpeed are all registered as base zoom-sync dimensions, so zooms on
    /// any of them can be synchronised.
    /// </summary>
    private void RegisterZoomSyncSeriesDimensionTypes()
    {
        RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Time        , ZoomSyncAxisType.Base);
        RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.RotationSpeed, ZoomSyncAxisType.Base);
        RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.X           , ZoomSyncAxisType.Base);
        RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType.Y           , ZoomSyncAxisType.Base);
    }

    #region Definitions

    /// <summary>
    /// These names define the persisted XML layout. Renaming one means stored documents using the
    /// old name are no longer matched by `ReadXml`.
    /// </summary>
    private const string XML_ELEMENT_PLOT_MODEL = "CorbitPlotModel";
    private const string XML_ELEMENT_VIEWPOINT  = "ViewPoint";
    private const string XML_ELEMENT_BASE       = "Base";

    private const string XML_ATTRIBUTE_ROTATION_X    = "RotationX";
    private const string XML_ATTRIBUTE_ROTATION_Y    = "RotationY";
    private const string XML_ATTRIBUTE_ROTATION_Z    = "RotationZ";
    private const string XML_ATTRIBUTE_VIEW_DISTANCE = "ViewDistance";

    private const string XML_ATTRIBUTE_TARGET_X = "TargetX";
    private const string XML_ATTRIBUTE_TARGET_Y = "TargetY";
    private const string XML_ATTRIBUTE_TARGET_Z = "TargetZ";

    /// <summary>
    /// `PLOT_OVERHEAD` and `SERIES_RATIO` are exposed through `PerformancePlotOverhead` and
    /// `SeriesRatio`.
    /// </summary>
    private const double PLOT_OVERHEAD = 2e+6;
    private const double SERIES_RATIO  = 0.6;
    /// <summary>
    /// Passed to both base constructors as the data command queue capacity.
    /// </summary>
    private const int    DATA_COMMAND_QUEUE_CAPACITY = 32;

    /// <summary>
    /// Static logger, currently used only to report view-point read failures.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Client.Plot.CplotPlotModel");

    #endregion
}
