using System;
using System.Collections.Generic; 
using System.Linq; 
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor; 
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using PhysicalQuantity = ch.AlraBex.Lantaria.PhysicalQuantity;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
    {
        #region Methods 

        /// <summary>
        /// Tries to get the range of the specified dimension type. These are the Minimum and Maximum dates of the specified dimension. Only visible data is considered.
        /// </summary>
        /// <param name="series"></param>
        /// <param name="dimensionType">must be a datetime type dimension</param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        public bool TryGetRange(IDataSeries series, SeriesDimensionType dimensionType, out DateTime minValue, out DateTime maxValue)
        {
            // SingleOrDefault throws if more than one DateTime range has this dimension type. The
            // series argument is not used; the range covers all visible series.
            SeriesDimensionRange<DateTime> dimensionRange = GetDimensionRanges(true).OfType<SeriesDimensionRange<DateTime>>().SingleOrDefault(range => range.SeriesDimensionType == dimensionType);
            if (dimensionRange != null)
            {
                minValue = dimensionRange.MinValue;
                maxValue = dimensionRange.MaxValue;
                return true;
            }
            // On failure both dates are DateTime.MinValue, which callers must not treat as a real
            // range.
            minValue = new DateTime();
            maxValue = new DateTime();
            return false;
        }

        /// <summary>
        /// Gets the ranges of the dimension of all Series that are displayed in the plot.
        /// </summary>
        /// <remarks>For example: min/max of the time range of all series.</remarks>
        /// <param name="dimensionType"></param>
        /// <param name="unit"></param>
        /// <param name="rectifierFamily"></param>
        /// <param name="compensateForOffset"></param>
        /// <returns></returns>
        public virtual FloatRange GetValueRange(SeriesDimensionType dimensionType, Unit unit, RectifierFamily rectifierFamily, bool compensateForOffset = false)
        {
            // Seeded with the extreme opposite values so the first valid series range always
            // replaces them; if they survive the loop, no series delivered a range and the bound
            // falls back to zero.
            var min = float.MaxValue; 
            var max = float.MinValue;
            Unit compatibleBaseUnit = null;
            Rectifier refRec = null;
            Rectifier targetRec = null;
            foreach (var currentSeries in DataSeries)
            {
                // Series lacking this dimension, or whose unit belongs to another units group, are
                // skipped and do not take part in the rectifier check.
                var dimension = (SeriesDimensionFloat)currentSeries[dimensionType];
                if (dimension == null || !dimension.Unit.UnitsGroup.Equals(unit.UnitsGroup))
                    continue;
                // The rectifier and unit of the first matching series become the reference for the
                // whole conversion; later series do not change them.
                if (compatibleBaseUnit == null)
                {
                    refRec = dimension.Rectifier;
                }
                // The target rectifier is looked up once among the rectifiers compatible with the
                // first rectifier found; if none matches the requested family, no rectifier
                // conversion is done.
                if (targetRec == null && dimension.Rectifier != null)
                {
                    targetRec = dimension.Rectifier.CompatibleRectifiers.FirstOrDefault(rec => Equals(rec.Family, rectifierFamily));
                }
                if (compatibleBaseUnit == null)
                {
                    compatibleBaseUnit = dimension.Unit;
                }
                // Every contributing series must carry a rectifier compatible with the one of the
                // first matching series, or none when the first had none; otherwise min and max
                // from different series could not share one conversion chain.
                if ((dimension.Rectifier == null && refRec != null) || (dimension.Rectifier != null && refRec == null) || (dimension.Rectifier != null && refRec != null && !dimension.Rectifier.CompatibleRectifiers.Contains(refRec)))
                    throw new NotSupportedException($"Mixing different data series types is currently not supported (Series has a different rectifier assigned to its {dimensionType.Name} data series dimension than the first series processed)");
                if (currentSeries.GetValueRange(dimension, out float minValueInner, out float maxValueInner))
                {
                    if (minValueInner < min)
                    {
                        min = minValueInner;
                    }
                    if (maxValueInner > max)
                    {
                        max = maxValueInner;
                    }
                }
            }
            // Only the first series' rectifier is converted to the requested family; a later
            // series with a different compatible rectifier is still read in its own raw terms.
            if (min.Equals(float.MaxValue))           
            {
                //No valid value found in all Series.
                min = default(float);
            }
            else
            {
                if (compatibleBaseUnit == null)
                {
                    throw new NullReferenceException("Unit is set to null");
                }
                // Conversion order is source unit to reference, then rectifier, then reference to
                // the requested unit. Rectifier conversion works on reference values, so swapping
                // these steps would mix units.
                min = compatibleBaseUnit.ConvertToReference(min);
                if (refRec != null && targetRec != null)
                {
                    min = refRec.ConvertTo(targetRec, min);
                }

                min = unit.ConvertFromReference(min);
            }

            // Min and max are checked apart, so one bound can fall back to zero while the other is
            // converted.
            if (max.Equals(float.MinValue))
            {
                max = default(float);
            }
            else
            {
                if (compatibleBaseUnit == null)
                {
                    throw new NullReferenceException("Unit is set to null");
                }
                max = compatibleBaseUnit.ConvertToReference(max);

                if (refRec != null && targetRec != null)
                {
                    max = refRec.ConvertTo(targetRec, max);
                }

                max = unit.ConvertFromReference(max);
            }

            return new FloatRange(min, max);
        }

        /// <summary>
        /// Gets the axes defined by <param name="yAxisMode"/>, <param name="axisId"/>, <param name="subAreaComponentType"/> and <param name="axisType"/>.
        /// </summary>
        /// <param name="yAxisMode">The y axis mode.</param>
        /// <param name="axisId">The axis id.</param>
        /// <param name="subAreaComponentType">The sub axis.</param>
        /// <param name="axisType">The type of the axis.</param>
        /// <returns>The axis with type <see cref="Axis"/>.</returns>
        /// <exception cref="ArgumentException">If no axis position group with the provided axis id and sub axis is found an ArgumentException is thrown as this implies hard coding errors - maybe fix the layout in that case?</exception>
        public Axis GetAxis(YAxisMode yAxisMode, AxisId axisId, SubAreaComponentType subAreaComponentType, AxisType axisType)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            // SingleOrDefault requires each axis position to belong to at most one position group;
            // a position in two groups throws.
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new ArgumentException($"There are not any axes at the specified axisId and subAreaComponentType ({nameof(GetAxis)}).");

            // Only axes not yet used by any axis system are reused, so each call either takes a
            // free axis of the right type or creates a new one.
            Axis axis = (axisPositionGroup.IsSharedAcrossYModes ? _axis.SharedAxisGroup : _axis[yAxisMode])[axisPositionGroup].FirstOrDefault(item => !item.AxisSystems.Any() && Equals(item.Type, axisType));
            if (axis == null)
            {
                axis = GetNewAxis(yAxisMode, axisPositionGroup, axisType);
                HandleAxisAdded(yAxisMode, axis);
            }
            return axis;
        }

        public ValueAxis GetAxis(YAxisMode yAxisMode, AxisId axisId, SubAreaComponentType subAreaComponentType, AxisType axisType, PhysicalQuantity physicalQuantity)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new ArgumentException($"There are not any axes at the specified axisId and subAreaComponentType ({nameof(GetAxis)}).");

            // Besides the axis type, the physical quantity must match too, so value axes of
            // different quantities at the same position are never shared.
            ValueAxis axis = (axisPositionGroup.IsSharedAcrossYModes ? _axis.SharedAxisGroup : _axis[yAxisMode])[axisPositionGroup].OfType<ValueAxis>().FirstOrDefault(item => !item.AxisSystems.Any() && Equals(item.Type, axisType) && Equals(item.PhysicalQuantity, physicalQuantity));
            if (axis == null)
            {
                // The cast relies on AxisFactory creating a ValueAxis for this axis type.
                axis = (ValueAxis)GetNewAxis(yAxisMode, axisPositionGroup, axisType);
                HandleAxisAdded(yAxisMode, axis, physicalQuantity);
            }
            return axis;
        }

        public StateAxis GetStateAxis(YAxisMode yAxisMode, AxisId axisId, SubAreaComponentType subAreaComponentType, AxisType axisType, ILantariaStateDefinition stateDefinition)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new ArgumentException($"There are not any axes at the specified axisId and subAreaComponentType ({nameof(GetStateAxis)}).");

            // Free state axes are matched on their state definition as well.
            StateAxis axis = (axisPositionGroup.IsSharedAcrossYModes ? _axis.SharedAxisGroup : _axis[yAxisMode])[axisPositionGroup].OfType<StateAxis>().FirstOrDefault(item => !item.AxisSystems.Any() && Equals(item.Type, axisType) && item.IsCompatible(stateDefinition));
            if (axis == null)
            {
                // Unlike the other lookups, a newly created state axis is not passed to
                // HandleAxisAdded here.
                axis = (StateAxis)GetNewAxis(yAxisMode, axisPositionGroup, axisType);
            }
            return axis;
        }

        /// <summary>
        /// Gets the axes defined by <param name="yAxisMode"/>, <param name="axisId"/>, <param name="subAreaComponentType"/>, <param name="axisType"/> and <param name="seriesId"/>.
        /// </summary>
        /// <param name="yAxisMode">The y axis mode.</param>
        /// <param name="axisId">The axis id.</param>
        /// <param name="subAreaComponentType">The sub axis.</param>
        /// <param name="axisType">The type of the axis.</param>
        /// <param name="seriesId">The series Id.</param>
        /// <returns>The axis with type <see cref="Axis"/>.</returns>
        /// <exception cref="ArgumentException">If no axis position group with the provided axis id and sub axis is found an ArgumentException is thrown as this implies hard coding errors - maybe fix the layout in that case?</exception>
        public virtual Axis GetAxis(YAxisMode yAxisMode, AxisId axisId, SubAreaComponentType subAreaComponentType,
                                    AxisType axisType, Guid seriesId)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new ArgumentException($"There are not any axes at the specified axisId and subAreaComponentType ({nameof(GetAxis)}).");

            var axisGroup = axisPositionGroup.IsSharedAcrossYModes ? _axis.SharedAxisGroup : _axis[yAxisMode];
            // An axis whose Id equals the series Id is the per-curve axis of that series and is
            // preferred over any shared one.
            Axis axis = axisGroup[axisPositionGroup].FirstOrDefault(item => item.Id.Equals(seriesId));

            var dataseries = Series.FirstOrDefault(item => item.Id.Equals(seriesId));

            if (axis == null && dataseries != null)
            {
                //try find axis with compatible physical quantity
                foreach (var pairedSeries in GetPairedSeries(dataseries))
                {
                    axis = axisGroup[axisPositionGroup].FirstOrDefault(item => item.Id.Equals(pairedSeries.Id));
                    if (axis != null)
                        break;
                }
            }

            if (axis == null)
            {
                axis = GetNewAxis(yAxisMode, axisPositionGroup, axisType);
                // A stored mapping means this series had an axis before; its settings are carried
                // over to the new axis and the mapping is consumed so this happens only once.
                if (PerCurveAxisSeriesMapping.TryGetValue(seriesId, out var oldAxisReferences))
                {
                    // The old axis is the one whose Id appears in the stored references; it may be
                    // null, and RestoreOldAxisSettings then applies defaults.
                    var oldAxis =
                        axisGroup[axisPositionGroup].FirstOrDefault(
                            item => item.Id == oldAxisReferences.FirstOrDefault(seriesIdRef => seriesIdRef == item.Id));
                    PerCurveAxisSeriesMapping.Remove(seriesId);
                    RestoreOldAxisSettings(axis, oldAxis);
                }
                HandleAxisAdded(yAxisMode, axis);
            }
            return axis;
        }

        private static void RestoreOldAxisSettings(Axis axis, Axis oldAxis)
        {
            // Without an old axis, min and max stay linked by default.
            axis.MinMaxLinked = oldAxis?.MinMaxLinked ?? true;
            // Not all axes are valueaxes, so check if it is possible to cast the axis to a valueaxis before applying new settings
            if (axis is ValueAxis valueAxis && oldAxis is ValueAxis oldValueAxis)
            {
                valueAxis.ValueMode = oldValueAxis.ValueMode;
                valueAxis.MaxScaleMode = oldValueAxis.MaxScaleMode;
                valueAxis.MinScaleMode = oldValueAxis.MinScaleMode;
                valueAxis.CurveFormat = oldValueAxis.CurveFormat;
                // The manual range goes through SetManualRange instead of property copies so the
                // axis applies it as a pair.
                valueAxis.SetManualRange(oldValueAxis.ManualRange.Min, oldValueAxis.ManualRange.Max);
            }
        }

        /// <summary>
        /// Gets a new axis with the specified <param name="axisType"/> and inits the axis using the provided axisPositions. Notifies the DataCursorCoordinateService and adds the axis to the Plot.
        /// </summary>
        /// <remarks>For the X-Axis a <see cref="TimeAxis"/> will be returned and for the Y-Axis a <see cref="ValueAxis"/>.</remarks>
        /// <param name="yAxisMode"></param>
        /// <param name="axisPositionGroup"></param>
        /// <param name="axisType"></param>
        /// <returns></returns>
        public Axis GetNewAxis(YAxisMode yAxisMode, AxisPositionGroup axisPositionGroup, AxisType axisType)
        {
            Axis axis = AxisFactory.CreateAxis(axisType, this);
            axis.AxisPositionGroup = axisPositionGroup;
            // Defaults are applied before AddAxis, so anything reacting to the added axis sees it
            // fully set up.
            ApplyDefaultAxisSettings(axis);
            AddAxis(yAxisMode, axis);
            // The format indices start at 1, so the axis Id passed as the first argument is not
            // written into the message.
            _logger.Trace("Creating a new Axis element for PlotModel for YAxisMode {1} with AxisPositionGroup {2}.", axis.Id, yAxisMode, axisPositionGroup, axisType);
            return axis;
        }

        /// <summary>
        /// Gets all used axes (that are used by Axis Systems) for a given AxisPositionGroup.
        /// </summary>
        /// <param name="yAxisMode"></param>
        /// <param name="axisPositionGroup"></param>
        /// <returns></returns>
        public IEnumerable<Axis> GetAxes(YAxisMode yAxisMode, AxisPositionGroup axisPositionGroup)
        {
            if (axisPositionGroup.IsSharedAcrossYModes)
            {
                return _axis.SharedAxisGroup[axisPositionGroup].Where(a => a.AxisSystems.Any());
            }
            return _axis[yAxisMode][axisPositionGroup].Where(a => a.AxisSystems.Any());
        }

        /// <summary>
        /// Gets all axes within the group of axes.
        /// </summary>
        /// <param name="yAxisMode"></param>
        /// <returns></returns>
        public IEnumerable<Axis> GetAxes(YAxisMode yAxisMode)
        {
            // Union also removes duplicates in case an axis is listed in both the mode group and
            // the shared group.
            return _axis[yAxisMode].Union(_axis.SharedAxisGroup).Where(a => a.AxisSystems.Any());
        }

        /// <summary>
        /// GetSharedAxes
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Axis> GetSharedAxes()
        {
            // ToArray takes a snapshot so callers can iterate while axes are added or removed.
            return _axis.SharedAxisGroup.Where(a => a.AxisSystems.Any()).ToArray();
        }


        /// <summary>
        /// Gets ALL existing axes, no matter which YModes, which axis position groups, etc...
        /// </summary>
        /// <returns></returns>
        public IEnumerable<Axis> GetAxes(bool onlyActiveAxes = true)
        {
            // With false, unused axes not attached to any axis system are returned as well.
            return onlyActiveAxes ? _axis.Where(a => a.AxisSystems.Any()).ToArray() : _axis.ToArray();
        }

        /// <summary>
        /// Gets all dimension types that can be set for the axis defined by axisId and subAreaCompnentType..
        /// </summary>
        /// <param name="axisId"></param>
        /// <param name="subAreaComponentType"></param>
        /// <returns></returns>
        public IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisId axisId, SubAreaComponentType subAreaComponentType)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new InvalidOperationException("No axis position group is assigned to this plot. This is a coding error!!");
            return GetAllDimensionTypesForAxis(axisPositionGroup);
        }

        public abstract IEnumerable<SeriesDimensionType> GetAllDimensionTypesForAxis(AxisPositionGroup axisPositionGroup);

        /// <summary>
        /// Sets the dimension type of the selected axis.
        /// </summary>
        /// <param name="axisId"></param>
        /// <param name="dimensionType"></param>
        /// <param name="subAreaComponentType"></param>
        public virtual void SetDimensionTypeForAxis(AxisId axisId, SeriesDimensionType dimensionType, SubAreaComponentType subAreaComponentType)
        {
            AxisPosition axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisPositionGroup = _axisPositionGroups.SingleOrDefault(item => item.AxisPositions.Contains(axisPosition));
            if (axisPositionGroup == null)
                throw new InvalidOperationException("No axis position group is assigned to this plot. This is a coding error!!");

            SetDimensionTypeForAxis(axisPositionGroup, dimensionType);
            NotifyModelChanged();
        }

        public abstract void SetDimensionTypeForAxis(AxisPositionGroup axisPositionGroup, SeriesDimensionType dimensionType);

        /// <summary>
        /// Gets the zoomSyncAxisTypes for the specified seriesDimensionType.
        /// </summary>
        /// <param name="seriesDimensionType"></param>
        /// <param name="zoomSyncAxisType">The corresponding zoom sync axis type. If the SeriesDimensionType is not registered for zoom sync, it will return the zero element of the enum.</param>
        /// <returns>true: if the _seriesDimensionTypesRegisteredForZoomSyncDictionary contains the key, and the out param zoomSyncAxisType is the corresponding ZoomSyncAxisType. false: otherwise, and out param zoomSyncAxisType is the zero value of the ZoomSyncAxisType enum.</returns>
        public bool TryGetZoomSyncAxisTypeForSeriesDimensionType(SeriesDimensionType seriesDimensionType, out ZoomSyncAxisType zoomSyncAxisType)
        {
            // A null type is answered here because dictionary lookup throws on a null key.
            if (seriesDimensionType == null)
            {
                zoomSyncAxisType = default(ZoomSyncAxisType);
                return false;
            }
            return _seriesDimensionTypesRegisteredForZoomSyncDictionary.TryGetValue(seriesDimensionType, out zoomSyncAxisType);
        }

        /// <summary>
        /// Handles the sync view range changed event (ZoomSync)
        /// </summary>
        /// <param name="zoomSyncEventArgs"></param>
        public void HandleSyncViewRangeChanged(ZoomSyncEventArgs zoomSyncEventArgs)
        {
            //Trend and Spectrum: Xaxis-> TimeAxis
            if (zoomSyncEventArgs is TimeAxisZoomSyncEventArgs timeAxisZoomSyncEventArgs && timeAxisZoomSyncEventArgs.IsSyncable)
            {
                // Every active time axis takes the incoming range unchanged; the event is not
                // raised again so synchronised charts do not echo zoom changes back and forth.
                foreach (var timeAxis in GetAxes(true).OfType<TimeAxis>())
                {
                    //set viewrange, but don't raise event
                    timeAxis.SetViewRange(timeAxisZoomSyncEventArgs.ViewRange.Min, timeAxisZoomSyncEventArgs.ViewRange.Max, false);
                }
            }
            //Trend and spectrum: Yaxis-> ValueAxis
            else if (zoomSyncEventArgs is ValueAxisZoomSyncEventArgs valueAxisZoomSyncEventArgs && valueAxisZoomSyncEventArgs.IsSyncable)
            {
                var incomingZoomSyncAxisType = valueAxisZoomSyncEventArgs.ZoomSyncAxisType;
                // Several local dimension types can map to the same zoom sync axis type, and all
                // of them follow the incoming zoom.
                var localSeriesDimensionTypesToSync = _seriesDimensionTypesRegisteredForZoomSyncDictionary.Where(kvp => kvp.Value.Equals(incomingZoomSyncAxisType)).Select(kvp => kvp.Key);

                foreach (var valueAxis in GetAxes(true).OfType<ValueAxis>().Where(valueAxis => localSeriesDimensionTypesToSync.Contains(valueAxis.SeriesDimensionType)))
                {
                    // The incoming range is in the sender's unit and is converted to each local
                    // axis unit, so axes in different units of a quantity stay aligned.
                    var convertedRange = valueAxisZoomSyncEventArgs.ViewRange.ConvertRangeToAnotherUnit(valueAxisZoomSyncEventArgs.Unit, valueAxis.Unit);
                    //only set the viewrange, don't raise the event.
                    valueAxis.SetViewRange(convertedRange.Min, convertedRange.Max, false);
                }
            }
            //all type of charts
            else
            {
                // Also reached for known event types whose IsSyncable is false, so callers must
                // not pass non-syncable events.
                throw new NotSupportedException("Unkown type of ZoomSyncEventArgs.");
            }
        }   

        /// <summary>
        /// Adds the axis system elements to the overlaid elements of the specified y axis mode, sets their active state and notifies about the added elements.
        /// </summary>
        /// <param name="axisSystemElements"></param>
        /// <param name="yAxisMode"></param>
        public void AddOverlaidAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
        {
            // An empty input returns early so no lock is taken and no notification is sent.
            if (!axisSystemElements.Any())
                return;
            _overlaidAxisSystemElementsLock.EnterWriteLock();
            try
            {
                _overlaidAxisSystemElements[yAxisMode].AddRange(axisSystemElements);
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitWriteLock();
            }
            // Active state and notification come after the write lock is released, so handlers
            // that read the overlaid elements do not deadlock on the lock.
            SetAxisSystemsActiveState(axisSystemElements, _displayMode.Equals(PlotDisplayMode.Overlaid) && _yAxisMode.Equals(yAxisMode));

            NotifyOverlaidAxisSystemElementsAdded(axisSystemElements, yAxisMode);
        }

        /// <summary>
        /// Checks if the overlaid layout has to be set to 1 or if both, rows and columns, are smaller/equal to 1.
        /// </summary>
        /// <param name="yAxisMode"></param>
        public void CheckOverlaidLayout(YAxisMode yAxisMode)
        {
            _overlaidAxisSystemElementsLock.EnterReadLock();
            bool hasMultipleOverlaidElements;
            try
            {                
                // Only the count is read under the lock; the layout is changed afterward without
                // holding it.
                hasMultipleOverlaidElements = _overlaidAxisSystemElements[yAxisMode].Count > 1;
            }
            finally 
            {
                _overlaidAxisSystemElementsLock.ExitReadLock();
            }            
            if (hasMultipleOverlaidElements)
            {
                // The separated layout is copied only outside a rebuild and when no layout was
                // loaded from the project file, so a saved layout is kept.
                if (!_axisSystemRebuildInProgress && !OverlaidModeProperties.RowsColumnsInitializedFromProjectFile)
                {
                    OverlaidModeProperties.RowsPerPage = SeparatedModeProperties.RowsPerPage;
                    OverlaidModeProperties.ColumnCount = SeparatedModeProperties.ColumnCount;
                }
            }
            else
            {
                //At least one axis
                OverlaidModeProperties.RowsPerPage = 1;
                // With zero or one overlaid element the layout is forced to one row and one
                // column, whatever was saved.
                OverlaidModeProperties.ColumnCount = 1;
            }
        }

        #endregion
    }
}
