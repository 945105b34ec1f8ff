/*
 * Keeps the plot model's axes and axis system elements in line with its series, and saves that
 * state to XML. Axes live in per-Y-axis-mode collections plus a shared group in _axis. Axis system
 * elements are kept in separate overlaid and separated maps, each guarded by its own lock with
 * read and write modes. Series lifecycle hooks pass each change to the overlaid manager and then
 * the separated manager, in before/after pairs. Those managers are created in Initialize and must
 * exist before any series hook runs. RebuildAxisSystems, UpdateSeriesDescriptorId and Dispose walk
 * the same shared collections.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>Defines the <see cref="PlotModel" /> class.</summary>
    public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
    {
        #region Public Methods

        /// <summary>
        /// Writes one plot model element: attributes, then the base content, the overlaid and
        /// separated mode properties, the axes, and last the overlaid and separated axis system
        /// elements for all three Y axis modes.
        /// </summary>
        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(XML_ELEMENT_PLOT_MODEL);
            // All attributes come before the first child element, because XmlWriter rejects an
            // attribute once child content has been written to the element.
            writer.WriteAttributeString(XML_ATTRIBUTE_DATA_CURSOR_TYPE, @_dataCursorType.Id);
            writer.WriteAttributeString(XML_ATTRIBUTE_DISPLAY_MODE, @_displayMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_Y_AXIS_MODE, @_yAxisMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_ZOOM_MODE, @_zoomMode);
            writer.WriteAttributeString(XML_ATTRIBUTE_ZOOM_SYNCHRONIZATION_PLOT_GROUP_NAME, ZoomSynchronizationPlotGroupName);
            // The base class output is wrapped in its own element so it stays apart from this
            // class's child elements.
            writer.WriteStartElement(XML_ELEMENT_BASE);
            base.WriteXml(writer);
            writer.WriteEndElement();
            @_overlaidModeProperties.WriteXml(writer);
            @_separatedModeProperties.WriteXml(writer);
            writer.WriteStartElement(XML_ELEMENT_AXES);
            // Per-mode axes store their Y axis mode, position group id and type, so each saved
            // axis can be matched to its mode and group.
            foreach (YAxisMode yAxisMode in @_axis.YAxisModes)
            {
                foreach (Axis axis in @_axis[yAxisMode])
                {
                    writer.WriteStartElement(XML_ELEMENT_AXIS_ITEM);
                    writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_ITEM_Y_AXIS_MODE, yAxisMode);
                    writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_ITEM_AXIS_POSITION_GROUP_ID, axis.AxisPositionGroup.Id);
                    writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_ITEM_TYPE, axis.Type);
                    axis.WriteXml(writer);
                    writer.WriteEndElement();
                }
            }

            // Shared axes are written with no Y axis mode attribute because they sit in
            // SharedAxisGroup and belong to every mode.
            foreach (Axis axis in @_axis.SharedAxisGroup)
            {
                writer.WriteStartElement(XML_ELEMENT_AXIS_ITEM);
                writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_ITEM_AXIS_POSITION_GROUP_ID, axis.AxisPositionGroup.Id);
                writer.WriteAttributeString(XML_ATTRIBUTE_AXIS_ITEM_TYPE, axis.Type);

                axis.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
            // The overlaid read lock is released before the separated one is taken, so this method
            // never holds both locks at once.
            @_overlaidAxisSystemElementsLock.EnterReadLock();
            try
            {
                writer.WriteStartElement(XML_ELEMENT_OVERLAID_SINGLE_AXIS_SYSTEM_ELEMENTS);
                // All three Y axis modes are written in a fixed order, each in its own named
                // element, whatever the current YAxisMode is.
                WriteAxisSystemElements(@_overlaidAxisSystemElements[YAxisMode.Single], writer);
                writer.WriteEndElement();
                writer.WriteStartElement(XML_ELEMENT_OVERLAID_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS);
                WriteAxisSystemElements(@_overlaidAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity], writer);
                writer.WriteEndElement();
                writer.WriteStartElement(XML_ELEMENT_OVERLAID_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS);
                WriteAxisSystemElements(@_overlaidAxisSystemElements[YAxisMode.OnePerCurve], writer);
                writer.WriteEndElement();
            }
            finally
            {
                @_overlaidAxisSystemElementsLock.ExitReadLock();
            }

            @_separatedAxisSystemElementsLock.EnterReadLock();
            try
            {
                writer.WriteStartElement(XML_ELEMENT_SEPARATED_SINGLE_AXIS_SYSTEM_ELEMENTS);
                WriteAxisSystemElements(@_separatedAxisSystemElements[YAxisMode.Single], writer);
                writer.WriteEndElement();
                writer.WriteStartElement(XML_ELEMENT_SEPARATED_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS);
                WriteAxisSystemElements(@_separatedAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity], writer);
                writer.WriteEndElement();
                writer.WriteStartElement(XML_ELEMENT_SEPARATED_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS);
                WriteAxisSystemElements(@_separatedAxisSystemElements[YAxisMode.OnePerCurve], writer);
                writer.WriteEndElement();
            }
            finally
            {
                @_separatedAxisSystemElementsLock.ExitReadLock();
            }

            // Closes the plot model element opened at the start of this method.
            writer.WriteEndElement();
        }

        /// <summary>
        /// The whole teardown runs inside ExecuteInBeginEndModification. Each axis is disposed in
        /// its own try, so one failing axis is logged and the loop goes on to the others.
        /// </summary>
        public override void Dispose()
        {
            ExecuteInBeginEndModification(() =>
            {
                foreach (Axis axis in @_axis)
                {
                    try
                    {
                        axis.Dispose();
                    }
                    catch (Exception ex)
                    {
                        @_logger.Error(ex);
                    }
                }

                // Axis events are unregistered only after every axis has been disposed, and then
                // the collections are emptied.
                @_axis.ForEach(UnregisterAxisEvents);
                @_axis.Clear();
                @_axisPositionGroups.Clear();
                PerCurveAxisSeriesMapping.Clear();

                // An exception from any step in this block skips the rest of the block but is
                // logged. base.Dispose still runs in the finally.
                try
                {
                    // The null checks let this block run even when these fields were never
                    // assigned.
                    @_overlaidAxisSystemElements?.Dispose();
                    @_separatedAxisSystemElements?.Dispose();

                    // Every auto-scale manager in each dictionary is disposed before that
                    // dictionary is cleared.
                    if (@_singleModeValueAxisAutoScaleManager != null)
                    {
                        foreach (IValueAxisAutoScaleManager singleModeManager in @_singleModeValueAxisAutoScaleManager.Values)
                        {
                            singleModeManager.Dispose();
                        }

                        @_singleModeValueAxisAutoScaleManager.Clear();
                    }

                    if (@_perCurveValueAxisAutoScaleManagers != null)
                    {
                        foreach (IValueAxisAutoScaleManager perCurveManager in @_perCurveValueAxisAutoScaleManagers.Values)
                        {
                            perCurveManager.Dispose();
                        }

                        @_perCurveValueAxisAutoScaleManagers.Clear();
                    }

                    if (@_perPhysicalQuantityValueAxisAutoScaleManagers != null)
                    {
                        foreach (IValueAxisAutoScaleManager perPhysicalQuantityManager in @_perPhysicalQuantityValueAxisAutoScaleManagers.Values)
                        {
                            perPhysicalQuantityManager.Dispose();
                        }

                        @_perPhysicalQuantityValueAxisAutoScaleManagers.Clear();
                    }

                    @_axisPositionGroups?.Clear();
                    UnRegisterModeProperties();
                }
                catch (Exception ex)
                {
                    @_logger.Error(ex);
                }
                finally
                {
                    base.Dispose();
                }
            });
        }

        /// <summary>
        /// Default behaviour reports no resolution: it returns false and sets maxResolution to 0.
        /// Derived models override this.
        /// </summary>
        public virtual bool TryGetMaxResolution(SeriesDimensionType seriesDimensionType, out float maxResolution)
        {
            maxResolution = 0;
            return false;
        }

        /// <summary>
        /// This hook has an empty body here. It is called from UpdateSmartLoading,
        /// HandleSeriesAdded and HandleSeriesRemoved.
        /// </summary>
        public virtual void HandleZoomSmartLoaderConstraintsChanged()
        {
        }

        public override void UpdateSmartLoading()
        {
            base.UpdateSmartLoading();
            // The base update always runs, but the hook only runs when the model has at least one
            // series.
            if (!@Series.Any())
            {
                return;
            }

            HandleZoomSmartLoaderConstraintsChanged();
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// SingleOrDefault throws if two axes share the position group id. When no axis matches,
        /// this returns false and axis is null.
        /// </summary>
        internal virtual bool TryGetAxis(Guid id, out Axis axis)
        {
            axis = @_axis.SingleOrDefault(a => a.AxisPositionGroup.Id.Equals(id));
            return axis != null;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Each manager receives before-all-removed, then all-removed, then the full current
        /// Series. The overlaid manager is refreshed completely before the separated one starts.
        /// </summary>
        protected void RefreshAxisSystemManagersSeries()
        {
            @OverlaidAxisSystemManager.HandleBeforeAllSeriesRemoved();
            @OverlaidAxisSystemManager.HandleAllSeriesRemoved();

            @OverlaidAxisSystemManager.HandleSeriesAdded(@Series);
            SeparatedAxisSystemManager.HandleBeforeAllSeriesRemoved();
            SeparatedAxisSystemManager.HandleAllSeriesRemoved();
            @SeparatedAxisSystemManager.HandleSeriesAdded(@Series);
        }

        /// <summary>Handles the zoom resetting.</summary>
        protected void HandleZoomResetting()
        {
            // Paired with HandleZoomReset, which clears this flag once the reset has finished.
            ZoomResetInProgress = true;
        }

        protected virtual void HandleZoomReset()
        {
            // The flag is cleared before the view range change is handled, so handlers see the
            // reset as finished.
            ZoomResetInProgress = false;
            HandlePlotViewRangeChanged(notifyEvent: true);
        }

        protected void NotifyPlotViewRangeChanged()
        {
            PlotViewRangeChanged?.Invoke(this, EventArgs.Empty);
        }

        protected void RegisterSeriesDimensionTypeForZoomSync(SeriesDimensionType seriesDimensionType, ZoomSyncAxisType zoomSyncAxisType)
        {
            @_seriesDimensionTypesRegisteredForZoomSyncDictionary.Add(seriesDimensionType, zoomSyncAxisType);
        }

        protected override void UpdateSeriesDescriptorId(SeriesDescriptor seriesDescriptor, Guid newGuid)
        {
            // The old id is captured before the base call, which changes the descriptor's id. It
            // is then swapped for newGuid in every axis system of both maps, across all Y axis
            // modes.
            var previousId = seriesDescriptor.Id;
            base.UpdateSeriesDescriptorId(seriesDescriptor, newGuid);

            // Only a read lock is taken: the maps themselves are not changed, only the series ids
            // inside their axis systems.
            @_overlaidAxisSystemElementsLock.EnterReadLock();
            try
            {
                foreach (YAxisMode yAxisMode in @_overlaidAxisSystemElements)
                {
                    @_overlaidAxisSystemElements[yAxisMode].SelectMany(v => v.AxisSystems).ForEach(a => a.UpdateSeriesId(previousId, newGuid));
                }
            }
            finally
            {
                @_overlaidAxisSystemElementsLock.ExitReadLock();
            }

            @_separatedAxisSystemElementsLock.EnterReadLock();
            try
            {
                foreach (YAxisMode yAxisMode in @_separatedAxisSystemElements)
                {
                    @_separatedAxisSystemElements[yAxisMode].SelectMany(v => v.AxisSystems).ForEach(a => a.UpdateSeriesId(previousId, newGuid));
                }
            }
            finally
            {
                @_separatedAxisSystemElementsLock.ExitReadLock();
            }
        }

        protected Axis GetAxis(AxisId axisId, SubAreaComponentType subAreaComponentType, IDataSeries series)
        {
            // Single throws unless exactly one position group contains this position. Within that
            // group, the axis for the current YAxisMode is the one with a dimension bound to this
            // exact series instance, compared by reference. The result is null when no axis has
            // such a dimension.
            var axisPosition = new AxisPosition(axisId, subAreaComponentType);
            AxisPositionGroup axisGroup = AxisPositionGroups.Single(apg => apg.AxisPositions.Contains(axisPosition));
            return GetAxes(YAxisMode, axisGroup).SingleOrDefault(a => a.Dimensions.Any(d => ReferenceEquals(d.AxisSystemData.Series, series)));
        }

        protected SeriesDimensionRange<DateTime> GetDimensionRange(TimeAxis timeAxis, SeriesDimensionType seriesDimensionType)
        {
            // The zoom range is preferred. If it is not valid, the full axis range is used
            // instead, and the result is always tagged as a time dimension.
            IReadOnlyTimeRange viewRange = timeAxis.ZoomRange;
            if (!viewRange.IsValid)
            {
                viewRange = timeAxis.Range;
            }

            return new SeriesDimensionRange<DateTime>(SeriesDimensionType.Time, viewRange.Min, viewRange.Max);
        }

        protected SeriesDimensionRange<float> GetDimensionRange(ValueAxis valueAxis, SeriesDimensionType seriesDimensionType)
        {
            // The same zoom-then-full-range fallback applies here, but the result carries the
            // dimension type passed by the caller.
            IReadOnlyFloatRange viewRange = valueAxis.ZoomRange;
            if (!viewRange.IsValid)
            {
                viewRange = valueAxis.Range;
            }

            return new SeriesDimensionRange<float>(seriesDimensionType, viewRange.Min, viewRange.Max);
        }

        /// <summary>Handles the series descriptor removed.</summary>
        /// <param name="seriesDescriptor">The series descriptor.</param>
        protected override void HandleSeriesDescriptorRemoved(SeriesDescriptor seriesDescriptor)
        {
            // A write lock is needed because entries are removed from the map. Each element set is
            // copied with ToArray before its elements are disposed. The overlaid map is finished
            // and unlocked before the separated map is locked.
            @_overlaidAxisSystemElementsLock.EnterWriteLock();
            try
            {
                foreach (var axisSystemElementsMapping in GetAxisSystemElementsToRemove(seriesDescriptor.Id, @_overlaidAxisSystemElements))
                {
                    RemoveOverlaidAxisSystemElements(axisSystemElementsMapping.Value, axisSystemElementsMapping.Key);
                    axisSystemElementsMapping.Value.ToArray().ForEach(e => e.Dispose());
                }
            }
            finally
            {
                @_overlaidAxisSystemElementsLock.ExitWriteLock();
            }

            @_separatedAxisSystemElementsLock.EnterWriteLock();
            try
            {
                foreach (var axisSystemElementsMapping in GetAxisSystemElementsToRemove(seriesDescriptor.Id, @_separatedAxisSystemElements))
                {
                    RemoveSeparatedAxisSystemElements(axisSystemElementsMapping.Value, axisSystemElementsMapping.Key);
                    axisSystemElementsMapping.Value.ToArray().ForEach(e => e.Dispose());
                }
            }
            finally
            {
                @_separatedAxisSystemElementsLock.ExitWriteLock();
            }
        }

        protected void RegisterAxisPositionGroup(AxisPositionGroup axisPositionGroup)
        {
            @_axisPositionGroups.Add(axisPositionGroup);
        }

        protected void AddAxis(YAxisMode yAxisMode, Axis axis)
        {
            // Shared axes go to SharedAxisGroup whatever yAxisMode is. Other axes go into that
            // mode's collection, keyed by position group. Both paths register axis events, which
            // Dispose later unregisters.
            if (axis.AxisPositionGroup.IsSharedAcrossYModes)
            {
                AddSharedAxis(axis);
            }
            else
            {
                @_axis[yAxisMode].AddAxis(axis.AxisPositionGroup, axis);
                RegisterAxisEvents(axis);
            }
        }

        protected virtual void AddSharedAxis(Axis axis)
        {
            // Rejects, with NotSupportedException, any axis whose position group is not shared
            // across Y modes.
            if (!@axis.AxisPositionGroup.IsSharedAcrossYModes)
            {
                throw new NotSupportedException(Properties.Resources.Message_error_WrongAxisGroup);
            }

            @_axis.SharedAxisGroup.AddAxis(axis.AxisPositionGroup, axis);
            RegisterAxisEvents(axis);
        }

        /// <summary>Initializes this instance.</summary>
        protected override void Initialize()
        {
            // Both managers are created after base initialization and are given the current series
            // straight away. The error list is refreshed only after both managers hold those
            // series.
            base.Initialize();

            _overlaidAxisSystemManager = CreateAxisSystemManager(PlotDisplayMode.Overlaid);
            @_overlaidAxisSystemManager.HandleSeriesAdded(@Series);

            _separatedAxisSystemManager = CreateAxisSystemManager(PlotDisplayMode.Separated);
            @_separatedAxisSystemManager.HandleSeriesAdded(@Series);

            @ErrorManager.RefreshErrorListAndNotify(true);
        }
        /// <summary>
        /// Raises SeriesDimensionTypeChanged for the given axis id. Nothing is raised when there
        /// are no subscribers.
        /// </summary>
        protected void NotifySeriesDimensionTypeChanged(AxisId axisId)
        {
            SeriesDimensionTypeChanged?.Invoke(this, new SeriesDimensionTypeChangedEventArgs(axisId));
        }

        protected void HandleAxisAdded(YAxisMode yAxisMode, Axis axis)
        {
            // Without a physical quantity, null is passed on to the auto-scale managers.
            HandleNewAxisInAutoScaleManagers(yAxisMode, axis, null);
        }

        protected void HandleAxisAdded(YAxisMode yAxisMode, Axis axis, PhysicalQuantity physicalQuantity)
        {
            HandleNewAxisInAutoScaleManagers(yAxisMode, axis, physicalQuantity);
        }

        protected virtual void HandleBeforeDisplayModeChanged()
        {
            // Called before the mode switch: it deactivates the axis systems that are active for
            // the outgoing mode.
            @SetAxisSystemsActiveState(@ActiveAxisSystemElements, false);
        }

        protected virtual void HandleDisplayModeChanged()
        {
            // Called after the switch: it activates the new mode's axis systems, and activation
            // also refreshes the error list.
            @SetAxisSystemsActiveState(@ActiveAxisSystemElements, true);
        }

        protected virtual void HandleOverlaidModePropertiesRowsPerPageChanged()
        {
        }

        protected virtual void HandleOverlaidModePropertiesColumnCountChanged()
        {
        }

        protected override void HandleBeforeSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Both managers are told about the incoming series before they are added.
            @OverlaidAxisSystemManager.HandleBeforeSeriesAdded(seriesList);
            @SeparatedAxisSystemManager.HandleBeforeSeriesAdded(seriesList);
        }

        protected override void HandleSeriesAdded(IEnumerable<ISeries> seriesList)
        {
            // Order matters here: the base handler first, then both managers, then the error list,
            // then the data cursor check. The smart loader hook runs last and only when the list
            // is not empty.
            base.HandleSeriesAdded(seriesList);
            @_overlaidAxisSystemManager.HandleSeriesAdded(seriesList);
            @_separatedAxisSystemManager.HandleSeriesAdded(seriesList);
            @ErrorManager.RefreshErrorListAndNotify(true);
            CheckDataCursorSeries(true, true);

            if (@seriesList.Any())
            {
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        /// <summary>
        /// Removal is left entirely to HandleSeriesRemoved.
        /// </summary>
        protected override void HandleBeforeSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            //nop
        }

        protected override void HandleSeriesRemoved(IEnumerable<ISeries> seriesList)
        {
            // Curves showing removed series are deactivated in every axis system element, working
            // from a ToArray snapshot, before the managers process the removal. Axes left unused
            // are then removed and the data cursor is checked.
            @AllAxisSystemElements.SelectMany(ase => ase.AxisSystems.SelectMany(a => a.Curves)).ToArray().Where(c => seriesList.Contains(c.Series)).ForEach(c => c.Active = false);
            @_overlaidAxisSystemManager.HandleSeriesRemoved(seriesList);
            @_separatedAxisSystemManager.HandleSeriesRemoved(seriesList);
            @RemoveUnusedAxes();
            CheckDataCursorSeries(true, true);

            if (@seriesList.Any())
            {
                HandleZoomSmartLoaderConstraintsChanged();
            }
        }

        protected override void HandleBeforeAllSeriesRemoved()
        {
            // Both managers are told before all series are removed.
            @_overlaidAxisSystemManager.HandleBeforeAllSeriesRemoved();
            @_separatedAxisSystemManager.HandleBeforeAllSeriesRemoved();
        }

        protected override void HandleAllSeriesRemoved()
        {
            // The data cursor is removed first. Then the OnePerCurve axis-series mapping of both
            // maps is stored before the managers drop their contents. Only the OnePerCurve mode is
            // stored.
            RemoveDataCursor();
            StoreTemporaryAxisSeriesMapping(YAxisMode.OnePerCurve, @_overlaidAxisSystemElements);
            StoreTemporaryAxisSeriesMapping(YAxisMode.OnePerCurve, @_separatedAxisSystemElements);
            @_overlaidAxisSystemManager.HandleAllSeriesRemoved();
            @_separatedAxisSystemManager.HandleAllSeriesRemoved();
        }

        protected override void HandleSeriesDisplayStateChanged(ISeries series, bool propagateSync, bool useCursorSmartLoader)
        {
            // Data command processing stays paused for the whole update and is resumed in the
            // finally, even if an exception is thrown.
            PauseDataCommandProcessing();
            try
            {
                base.HandleSeriesDisplayStateChanged(series, propagateSync, useCursorSmartLoader);
                foreach (AxisSystem.AxisSystem axisSystem in @ActiveAxisSystemElements.SelectMany(a => a.AxisSystems))
                {
                    axisSystem.SetErrorState(series);
                }

                CheckDataCursorSeries(propagateSync, useCursorSmartLoader);
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        protected virtual void HandleAxisViewRangeChanged(ZoomSyncEventArgs zoomSyncEventArgs)
        {
        }

        /// <summary>
        /// Null axis systems are skipped. The error list is refreshed only when activating, not
        /// when deactivating.
        /// </summary>
        protected void SetAxisSystemsActiveState(IEnumerable<IAxisSystemElement> axisSystemElements, bool active)
        {
            foreach (AxisSystem.AxisSystem axisSystem in @axisSystemElements.SelectMany(e => e.AxisSystems).Where(a => a != null))
            {
                axisSystem.Active = active;
            }

            if (active)
            {
                @ErrorManager.RefreshErrorListAndNotify(true);
            }
        }

        /// <summary>
        /// Order of steps: before-all-removed notifications go out first, then command processing
        /// is paused and both data locks are taken. The managers are then cleared and action runs
        /// while _axisSystemRebuildInProgress is true. Series are re-added only if any exist. The
        /// finally clears the flag, then releases the locks, then resumes command processing. A
        /// manager that is null is skipped at each step.
        /// </summary>
        protected void RebuildAxisSystems(Action action)
        {
            @OverlaidAxisSystemManager?.HandleBeforeAllSeriesRemoved();
            @SeparatedAxisSystemManager?.HandleBeforeAllSeriesRemoved();
            PauseDataCommandProcessing();
            try
            {
                @OverlaidAxisSystemManager?.AcquireDataLock();
                @SeparatedAxisSystemManager?.AcquireDataLock();
                try
                {
                    @OverlaidAxisSystemManager?.HandleAllSeriesRemoved();
                    @SeparatedAxisSystemManager?.HandleAllSeriesRemoved();
                    _axisSystemRebuildInProgress = true;
                    action();

                    if (@Series.Any())
                    {
                        @OverlaidAxisSystemManager?.HandleSeriesAdded(@Series);
                        @SeparatedAxisSystemManager?.HandleSeriesAdded(@Series);
                    }
                }
                finally
                {
                    _axisSystemRebuildInProgress = false;
                    @OverlaidAxisSystemManager?.ExitDataLock();
                    @SeparatedAxisSystemManager?.ExitDataLock();
                }
            }
            finally
            {
                ResumeDataCommandProcessing();
            }
        }

        protected void NotifyBaseDimensionTypeChanging()
        {
            // Raised with empty arguments before the base dimension type changes.
            // NotifyBaseDimensionTypeChanged is the matching event for afterwards.
            BaseDimensionTypeChanging?.Invoke(this, EventArgs.Empty);
        }

        protected void NotifyBaseDimensionTypeChanged()
        {
            BaseDimensionTypeChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
