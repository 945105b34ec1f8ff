/*
 * Keeps the plot model's axis system elements in two groups, overlaid and separated, each holding
 * one list per Y axis mode and guarded by its own reader-writer lock. The public add, remove and
 * clear methods change a list under the write lock, set the elements' active state, and raise the
 * matching notification only after the lock is released. Other members decide whether a series may
 * show a data cursor and react when data loading finishes. ReadXml restores attributes, base
 * content, mode properties, axes and the six element lists from XML. It then resolves and prunes
 * axes, announces the ones still in use, and activates only the list that matches the restored
 * display and Y axis mode.
 */
using System.Collections;
using ch.AlraBex.Lantaria.Client.Configuration;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using AxisSystem;
    using Series;

    public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
    {
        #region Added line overlapping axis system helper stuff

        /// <summary>
        /// Appends the elements to the separated list for the given Y axis mode, then activates and
        /// announces them through InitializeAxisSystemElements. An empty sequence returns at once,
        /// so no lock is taken and no notification is raised. The sequence is enumerated by each
        /// step, so a lazy query is evaluated again each time.
        /// </summary>
        public void AddSeparatedAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
        {
            if (!axisSystemElements.Any())
            {
                return;
            }
            // The write lock covers only the list change; InitializeAxisSystemElements runs after
            // it is released, so notification handlers do not run while this lock is held.
            _separatedAxisSystemElementsLock.EnterWriteLock();
            try
            {
                _separatedAxisSystemElements[yAxisMode].AddRange(axisSystemElements);
            }
            finally
            {
                _separatedAxisSystemElementsLock.ExitWriteLock();
            }

            InitializeAxisSystemElements(axisSystemElements, yAxisMode);
        }

        /// <summary>
        /// Elements become active only when the plot shows separated mode and the given Y axis mode
        /// is the current one. For example, elements added for OnePerCurve while the plot uses
        /// Single stay inactive until the mode changes. This method does not add anything to a
        /// list; it only sets state and announces the elements as separated additions.
        /// </summary>
        public void InitializeAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
        {
            SetAxisSystemsActiveState(axisSystemElements, _displayMode.Equals(PlotDisplayMode.Separated) && _yAxisMode.Equals(yAxisMode));

            NotifySeparatedAxisSystemElementsAdded(axisSystemElements, yAxisMode);
        }

        /// <summary>
        /// Deactivates the elements, removes each from the overlaid list of the given mode, and
        /// then checks how many remain. The elements are not disposed here.
        /// </summary>
        public void RemoveOverlaidAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
        {
            SetAxisSystemsActiveState(axisSystemElements, false);

            _overlaidAxisSystemElementsLock.EnterWriteLock();
            bool singleAxisSystemOverlaidAxisSystemElements;
            try
            {
                foreach (var axisSystemElement in axisSystemElements)
                {
                    _overlaidAxisSystemElements[yAxisMode].Remove(axisSystemElement);
                }
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitWriteLock();
            }

            // The remaining count is read under a separate read lock after the write lock has been
            // released.
            _overlaidAxisSystemElementsLock.EnterReadLock();
            try
            {
                singleAxisSystemOverlaidAxisSystemElements = _overlaidAxisSystemElements[yAxisMode].Count <= 1;
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitReadLock();
            }

            // The overlaid layout falls back to one row per page and one column only when the
            // changed list belongs to the current Y axis mode and holds at most one element. For
            // example, removing two of three elements leaves one, and the layout is reset to 1 by
            // 1.
            if (yAxisMode == _yAxisMode && singleAxisSystemOverlaidAxisSystemElements)
            {
                OverlaidModeProperties.RowsPerPage = 1;
                OverlaidModeProperties.ColumnCount = 1;
            }

            NotifyOverlaidAxisSystemElementsRemoved(axisSystemElements, yAxisMode);
        }

        /// <summary>
        /// Deactivates and removes the elements from the separated list of the given mode. Unlike
        /// the overlaid variant, it leaves the layout properties untouched and does not dispose the
        /// elements.
        /// </summary>
        public void RemoveSeparatedAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
        {
            SetAxisSystemsActiveState(axisSystemElements, false);
            _separatedAxisSystemElementsLock.EnterWriteLock();
            try
            {
                foreach (var axisSystemElement in axisSystemElements)
                {
                    _separatedAxisSystemElements[yAxisMode].Remove(axisSystemElement);
                }
            }
            finally
            {
                _separatedAxisSystemElementsLock.ExitWriteLock();
            }

            NotifySeparatedAxisSystemElementsRemoved(axisSystemElements, yAxisMode);
        }

        /// <summary>
        /// Clears the overlaid list for one Y axis mode and disposes each element first unless
        /// disposeAxisSystemElements is false, which lets a caller keep using the elements. An
        /// empty list returns inside the try, so the finally block still releases the lock, but no
        /// notification is raised.
        /// </summary>
        public void RemoveAllOverlaidAxisSystemElements(YAxisMode yAxisMode, bool disposeAxisSystemElements = true)
        {
            _overlaidAxisSystemElementsLock.EnterWriteLock();
            try
            {
                if (_overlaidAxisSystemElements[yAxisMode].Count <= 0)
                {
                    return;
                }
                // Disposal happens while the write lock is held, before the list is cleared.
                if (disposeAxisSystemElements)
                {
                    foreach (var axisSystemElement in _overlaidAxisSystemElements[yAxisMode])
                    {
                        axisSystemElement.Dispose();
                    }
                }
                _overlaidAxisSystemElements[yAxisMode].Clear();
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitWriteLock();
            }

            // Raised after the lock is released, and only when the list was not empty.
            NotifyAllOverlaidAxisSystemElementsRemoved(yAxisMode);
        }

        /// <summary>
        /// Like the overlaid variant, but every element is always disposed before the list is
        /// cleared. An empty list returns without raising a notification.
        /// </summary>
        public void RemoveAllSeparatedAxisSystemElements(YAxisMode yAxisMode)
        {
            _separatedAxisSystemElementsLock.EnterWriteLock();
            try
            {
                if (_separatedAxisSystemElements[yAxisMode].Count <= 0)
                {
                    return;
                }
                foreach (var axisSystemElement in _separatedAxisSystemElements[yAxisMode])
                {
                    axisSystemElement.Dispose();
                }
                _separatedAxisSystemElements[yAxisMode].Clear();
            }
            finally
            {
                _separatedAxisSystemElementsLock.ExitWriteLock();
            }

            NotifyAllSeparatedAxisSystemElementsRemoved(yAxisMode);
        }

        /// <summary>
        /// Only the OnePerCurve mode records anything. The query flattens elements into axis
        /// systems and then curve descriptors, groups the descriptors by SeriesId, and joins the
        /// values of their dimensions. Each dimension's AxisIdentifier is then added to that
        /// series' set.
        /// </summary>
        private void StoreTemporaryAxisSeriesMapping(YAxisMode yAxisMode, AxisSystemElementCollection axisSystemElements)
        {
            //OnePerCurve: store a mapping between series ids and the identifiers of the axes their curves use.
            if (yAxisMode != YAxisMode.OnePerCurve)
            {
                return;
            }
            var query = axisSystemElements[yAxisMode]
                .SelectMany(a => a.AxisSystems)
                .SelectMany(a => a.Curves.Select(c => c.Descriptor))
                .GroupBy(c => c.SeriesId, v => v.Dimensions.Select(d => d.Value))
                .ToDictionary(k => k.Key, v => v.SelectMany(d => d));
            // Entries are merged into PerCurveAxisSeriesMapping, not replaced, and the HashSet
            // drops repeats. For example, two curves of series S whose dimensions use axes A and
            // B, and A and C, leave S mapped to {A, B, C}.
            foreach (var a in query)
            {
                if (!PerCurveAxisSeriesMapping.ContainsKey(a.Key)) PerCurveAxisSeriesMapping.Add(a.Key, new HashSet<Guid>());

                foreach (var d in a.Value)
                {
                    PerCurveAxisSeriesMapping[a.Key].Add(d.AxisIdentifier);
                }
            }
        }


        /// <summary>
        /// Returns a copy made with ToList under the read lock, so callers can enumerate it after
        /// the lock is released while other threads change the list. Any display mode other than
        /// Overlaid or Separated throws NotSupportedException.
        /// </summary>
        public IEnumerable<IAxisSystemElement> GetAxisSystemElements(PlotDisplayMode plotDisplayMode, YAxisMode yAxisMode)
        {
            switch (plotDisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    _overlaidAxisSystemElementsLock.EnterReadLock();
                    try
                    {
                        return _overlaidAxisSystemElements[yAxisMode].ToList();
                    }
                    finally
                    {
                        _overlaidAxisSystemElementsLock.ExitReadLock();
                    }
                case PlotDisplayMode.Separated:
                    _separatedAxisSystemElementsLock.EnterReadLock();
                    try
                    {
                        return _separatedAxisSystemElements[yAxisMode].ToList();
                    }
                    finally
                    {
                        _separatedAxisSystemElementsLock.ExitReadLock();
                    }
                default:
                    throw new NotSupportedException($"PlotDisplayMode '{plotDisplayMode}' is not supported");
            }
        }

        /// <summary>
        /// Collects the series behind every data entry of every axis system of the element.
        /// Duplicates are removed before OfType drops anything that is not an IDataSeries, and the
        /// result is materialized as an array.
        /// </summary>
        public virtual IEnumerable<IDataSeries> GetAxisSystemElementSeries(IAxisSystemElement axisSystemElement, YAxisMode yAxisMode)
        {
            return axisSystemElement.AxisSystems.SelectMany(a => a.AxisSystemDataList).Select(d => d.Series).Distinct().OfType<IDataSeries>().ToArray();
        }

        #endregion

        #region DataCursor stuff

        /// <summary>
        /// A series qualifies only if it supports the data cursor, is visible and has data, and,
        /// when an ErrorManager is set, has no errors reported by it. A null ErrorManager counts as
        /// no errors.
        /// </summary>
        public bool CanShowDataCursorForSeries(IDataSeries series)
        {
            return series.IsDataCursorSupported && series.Visible && series.HasData &&
                   (ErrorManager == null || !ErrorManager.TryGetErrors(series, out _));
        }

        #endregion

        #region Store and restore axes for measurements

        /// <summary>
        /// For data that is not live, series changes are processed and, unless this load was itself
        /// smart loading, smart loading is updated. The base handler runs last in every case.
        /// </summary>
        public override void HandleDataLoadingFinished(bool isSmartLoading)
        {
            if (!IsLiveData)
            {
                HandleSeriesModified();

                if (!isSmartLoading)
                {
                    UpdateSmartLoading();
                }
            }

            base.HandleDataLoadingFinished(isSmartLoading);
        }

        #endregion


        /// <summary>
        /// The do-while handles the reader's current node before the first Read, so the reader may
        /// already be positioned on the plot model element. Each known element is consumed through
        /// a subtree reader; disposing that reader leaves the main reader on the element's end tag,
        /// and the loop's Read moves past it.
        /// </summary>
        public override void ReadXml(XmlReader reader)
        {
            // Filled by ReadAxes when the Axes element is read, and used after the loop to
            // announce the axes that are still in use.
            Dictionary<YAxisMode, List<Axis>> axesFromFile = null;

            do
            {
                // A continue in this loop jumps to the while condition, so it advances the reader
                // just as a break from the switch would.
                if (reader.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                switch (reader.LocalName)
                {
                    case XML_ELEMENT_PLOT_MODEL:
                        {
                            // Each attribute is parsed on its own. A missing attribute leaves the
                            // field unchanged, and a parse failure is logged while the field keeps
                            // its previous value.
                            var zoomMode = reader.GetAttribute(XML_ATTRIBUTE_ZOOM_MODE);
                            if (!string.IsNullOrEmpty(zoomMode))
                            {
                                try
                                {
                                    _zoomMode = (ZoomMode)Enum.Parse(typeof(ZoomMode), zoomMode);
                                }
                                catch (Exception exc)
                                {
                                    _logger.Error(exc);
                                }
                            }

                            var zoomSynchronizationPlotGroupName = reader.GetAttribute(XML_ATTRIBUTE_ZOOM_SYNCHRONIZATION_PLOT_GROUP_NAME);
                            if (!string.IsNullOrEmpty(zoomSynchronizationPlotGroupName))
                            {
                                try
                                {
                                    _zoomSynchronizationPlotGroupName = zoomSynchronizationPlotGroupName;
                                }
                                catch (Exception exc)
                                {
                                    _logger.Error(exc);
                                }
                            }

                            var dataCursorTypeId = reader.GetAttribute(XML_ATTRIBUTE_DATA_CURSOR_TYPE);
                            if (!string.IsNullOrEmpty(dataCursorTypeId))
                            {
                                try
                                {
                                    // The Guid constructor throws on a malformed string, and that
                                    // exception is logged like the others.
                                    _dataCursorType = DataCursorType.Get(new Guid(dataCursorTypeId));
                                }
                                catch (Exception exc)
                                {
                                    _logger.Error(exc);
                                }
                            }

                            var displayModeAttribute = reader.GetAttribute(XML_ATTRIBUTE_DISPLAY_MODE);
                            if (!string.IsNullOrEmpty(displayModeAttribute))
                            {
                                try
                                {
                                    _displayMode = (PlotDisplayMode)Enum.Parse(typeof(PlotDisplayMode), displayModeAttribute);
                                }
                                catch (Exception exc)
                                {
                                    _logger.Error(exc);
                                }
                            }
                            var yAxisModeAttribute = reader.GetAttribute(XML_ATTRIBUTE_Y_AXIS_MODE);
                            // No Y axis mode attribute keeps the current _yAxisMode; the continue
                            // then moves on to the next node.
                            if (string.IsNullOrEmpty(yAxisModeAttribute))
                            {
                                continue;
                            }
                            try
                            {
                                _yAxisMode = (YAxisMode)Enum.Parse(typeof(YAxisMode), yAxisModeAttribute);
                            }
                            catch (Exception exc)
                            {
                                _logger.Error(exc);
                            }
                        }
                        break;
                    case XML_ELEMENT_BASE:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            // A fresh subtree reader is not yet on a node. The first Read moves it
                            // to the Base start tag and the second to its first
                            // child, which is where base.ReadXml starts.
                            subTreeReader.Read(); // Read the start tag.
                            subTreeReader.Read();
                            base.ReadXml(subTreeReader);
                        }
                        break;
                    case OverlaidModeProperties.XML_ELEMENT_ROOT:
                        {
                            // The mode properties readers receive the subtree reader before its
                            // first Read, unlike the Base and Axes cases, which position it
                            // themselves.
                            using var subTreeReader = reader.ReadSubtree();
                            _overlaidModeProperties.ReadXml(subTreeReader);
                        }
                        break;
                    case SeparatedModeProperties.XML_ELEMENT_ROOT:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            _separatedModeProperties.ReadXml(subTreeReader);
                        }
                        break;
                    case XML_ELEMENT_AXES:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            // A single Read places the fresh subtree reader on the Axes start tag
                            // before ReadAxes parses it; the second out value is discarded.
                            subTreeReader.Read();
                            ReadAxes(subTreeReader, out axesFromFile, out _);
                        }
                        break;
                    // Each of the six element names fills one list: overlaid or separated, in the
                    // Single, GroupedByPhysicalQuantity or OnePerCurve mode.
                    case XML_ELEMENT_OVERLAID_SINGLE_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            // The elements are parsed by ReadAxisSystemElements while the write
                            // lock is held, so readers of the overlaid lists wait until the whole
                            // element list has been read. The entries are appended to any elements
                            // already in the list.
                            _overlaidAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _overlaidAxisSystemElements[YAxisMode.Single].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _overlaidAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                    case XML_ELEMENT_OVERLAID_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            _overlaidAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _overlaidAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _overlaidAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                    case XML_ELEMENT_OVERLAID_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            _overlaidAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _overlaidAxisSystemElements[YAxisMode.OnePerCurve].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _overlaidAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                    // The separated cases mirror the overlaid ones, using the separated lists and
                    // their lock.
                    case XML_ELEMENT_SEPARATED_SINGLE_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            _separatedAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _separatedAxisSystemElements[YAxisMode.Single].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _separatedAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                    case XML_ELEMENT_SEPARATED_GROUPED_BY_PHYSICAL_QUANTITY_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            _separatedAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _separatedAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _separatedAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                    case XML_ELEMENT_SEPARATED_ONE_PER_CURVE_AXIS_SYSTEM_ELEMENTS:
                        {
                            using var subTreeReader = reader.ReadSubtree();
                            subTreeReader.Read();
                            _separatedAxisSystemElementsLock.EnterWriteLock();
                            try
                            {
                                _separatedAxisSystemElements[YAxisMode.OnePerCurve].AddRange(ReadAxisSystemElements(subTreeReader));
                            }
                            finally
                            {
                                _separatedAxisSystemElementsLock.ExitWriteLock();
                            }
                        }
                        break;
                }
            } while (reader.Read());

            //Resolution of axes
            AllAxisSystemElements.SelectMany(a => a.AxisSystems).ForEach(a => a.ResolveAxes());
            // Axes are resolved for every axis system of all elements before unused axes are
            // pruned; a true result from RemoveUnusedAxes is logged as a warning.
            if (RemoveUnusedAxes())
            {
                _logger.Warning("Some axes were not used and have been deleted.");
            }
            // Only axes from the file that are attached to at least one axis system are announced.
            // For the grouped and per-curve modes, only ValueAxis instances pass, and the grouped
            // mode also passes each axis's physical quantity.
            axesFromFile[YAxisMode.Single].Where(a => a.AxisSystems.Any()).ForEach(a => HandleAxisAdded(YAxisMode.Single, a));
            axesFromFile[YAxisMode.GroupedByPhysicalQuantity].Where(a => a.AxisSystems.Any()).OfType<ValueAxis>().ForEach(a => HandleAxisAdded(YAxisMode.GroupedByPhysicalQuantity, a, a.PhysicalQuantity));
            axesFromFile[YAxisMode.OnePerCurve].Where(a => a.AxisSystems.Any()).OfType<ValueAxis>().ForEach(a => HandleAxisAdded(YAxisMode.OnePerCurve, a));

            // Of the six lists, only the one matching both the restored display mode and Y axis
            // mode is activated; for example, Overlaid with OnePerCurve activates only the
            // overlaid OnePerCurve list. A read lock is enough because only the elements' state
            // changes, not the lists.
            _overlaidAxisSystemElementsLock.EnterReadLock();
            try
            {
                SetAxisSystemsActiveState(_overlaidAxisSystemElements[YAxisMode.Single], _displayMode.Equals(PlotDisplayMode.Overlaid) && _yAxisMode.Equals(YAxisMode.Single));
                SetAxisSystemsActiveState(_overlaidAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity], _displayMode.Equals(PlotDisplayMode.Overlaid) && _yAxisMode.Equals(YAxisMode.GroupedByPhysicalQuantity));
                SetAxisSystemsActiveState(_overlaidAxisSystemElements[YAxisMode.OnePerCurve], _displayMode.Equals(PlotDisplayMode.Overlaid) && _yAxisMode.Equals(YAxisMode.OnePerCurve));
            }
            finally
            {
                _overlaidAxisSystemElementsLock.ExitReadLock();
            }

            // The same rule is applied to the separated lists, where activation requires the
            // Separated display mode.
            _separatedAxisSystemElementsLock.EnterReadLock();
            try
            {
                SetAxisSystemsActiveState(_separatedAxisSystemElements[YAxisMode.Single], _displayMode.Equals(PlotDisplayMode.Separated) && _yAxisMode.Equals(YAxisMode.Single));
                SetAxisSystemsActiveState(_separatedAxisSystemElements[YAxisMode.GroupedByPhysicalQuantity], _displayMode.Equals(PlotDisplayMode.Separated) && _yAxisMode.Equals(YAxisMode.GroupedByPhysicalQuantity));
                SetAxisSystemsActiveState(_separatedAxisSystemElements[YAxisMode.OnePerCurve], _displayMode.Equals(PlotDisplayMode.Separated) && _yAxisMode.Equals(YAxisMode.OnePerCurve));
            }
            finally
            {
                _separatedAxisSystemElementsLock.ExitReadLock();
            }
        }
    }
}
