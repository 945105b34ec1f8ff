/*
 * Keeps value-axis auto-scale managers in step with the axes of each Y axis mode, removes unused
 * axes, strips a series' curves when it is unplotted, reads and writes axes and axis system
 * elements as XML, and raises the per-mode add and remove events. Managers are kept in three
 * dictionaries, one per mode: Single is keyed by position group, OnePerCurve by position group
 * plus axis id, and GroupedByPhysicalQuantity by position group plus physical quantity. A manager
 * is created the first time an axis needs it and is disposed once its last axis is removed. Axis
 * removal unsubscribes the axis's view-range events, detaches the axis from its manager, and then
 * drops it from its mode collection or from the shared axis group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using Curve = ch.AlraBex.Lantaria.Client.AxisSystem.Curve;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
	{
        #region AutoScaleManagement

        /// <summary>
        /// Creates the manager for this axis's key if there is none yet, adds the axis to it, and
        /// stores the manager on the axis. Axes with the same key share one manager. For example,
        /// two Single-mode axes in one position group share a manager, while in OnePerCurve each
        /// axis id gets its own. Non-value axes, and groups for which HasCustomAutoScaleManager is
        /// false, return before the mode is checked, so an unknown mode only throws for axes that
        /// pass this test.
        /// </summary>
        protected virtual void HandleNewAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis, PhysicalQuantity physicalQuantity)
        {
            var valueAxis = axis as ValueAxis;
            if (valueAxis == null || !HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
                return;

            switch (yAxisMode)
            {
                case YAxisMode.Single:
                    if (!_singleModeValueAxisAutoScaleManager.ContainsKey(valueAxis.AxisPositionGroup.Id))
                    {
                        _singleModeValueAxisAutoScaleManager.Add(valueAxis.AxisPositionGroup.Id, CreateCustomAutoScaleManager(yAxisMode, valueAxis.AxisPositionGroup));
                    }

                    _singleModeValueAxisAutoScaleManager[valueAxis.AxisPositionGroup.Id].AddAxis(valueAxis);
                    valueAxis.ValueAxisAutoScaleManager = _singleModeValueAxisAutoScaleManager[valueAxis.AxisPositionGroup.Id];
                    break;
                case YAxisMode.OnePerCurve:
                    var onePerCurveAutoScaleManagerKey = new Tuple<Guid, Guid>(valueAxis.AxisPositionGroup.Id, valueAxis.Id);
                    if (!_perCurveValueAxisAutoScaleManagers.ContainsKey(onePerCurveAutoScaleManagerKey))
                    {
                        _perCurveValueAxisAutoScaleManagers.Add(onePerCurveAutoScaleManagerKey, CreateCustomAutoScaleManager(yAxisMode, valueAxis.AxisPositionGroup));
                    }

                    _perCurveValueAxisAutoScaleManagers[onePerCurveAutoScaleManagerKey].AddAxis(valueAxis);
                    valueAxis.ValueAxisAutoScaleManager = _perCurveValueAxisAutoScaleManagers[onePerCurveAutoScaleManagerKey];

                    break;
                case YAxisMode.GroupedByPhysicalQuantity:
                    // The key uses the physicalQuantity argument, not the axis's own property, so
                    // this argument decides which grouped manager the axis joins.
                    var groupedByPhysicalQuantityAutoScaleManagerKey = new Tuple<Guid, PhysicalQuantity>(valueAxis.AxisPositionGroup.Id, physicalQuantity);
                    if (!_perPhysicalQuantityValueAxisAutoScaleManagers.ContainsKey(groupedByPhysicalQuantityAutoScaleManagerKey))
                    {
                        _perPhysicalQuantityValueAxisAutoScaleManagers.Add(groupedByPhysicalQuantityAutoScaleManagerKey, CreateCustomAutoScaleManager(yAxisMode, valueAxis.AxisPositionGroup));
                    }

                    _perPhysicalQuantityValueAxisAutoScaleManagers[groupedByPhysicalQuantityAutoScaleManagerKey].AddAxis(valueAxis);
                    valueAxis.ValueAxisAutoScaleManager = _perPhysicalQuantityValueAxisAutoScaleManagers[groupedByPhysicalQuantityAutoScaleManagerKey];
                    break;
                default:
                    throw new NotSupportedException($@"Unknown {yAxisMode}");
            }
        }

        /// <summary>
        /// Mirrors HandleNewAxisInAutoScaleManagers. It finds the manager by the same key, removes
        /// the axis, and, when the manager has no axes left, removes it from its dictionary and
        /// disposes it. An axis with no matching manager is ignored.
        /// </summary>
        protected virtual void HandleRemovedAxisInAutoScaleManagers(YAxisMode yAxisMode, Axis axis)
        {
            var valueAxis = axis as ValueAxis;
            if (valueAxis == null || !HasCustomAutoScaleManager(valueAxis.AxisPositionGroup))
                return;

            IValueAxisAutoScaleManager autoScaleManager;
            switch (yAxisMode)
            {
                case YAxisMode.Single:
                    if (_singleModeValueAxisAutoScaleManager.TryGetValue(valueAxis.AxisPositionGroup.Id, out autoScaleManager))
                    {
                        autoScaleManager.RemoveAxis(valueAxis);
                        if (!autoScaleManager.AnyAxis)
                        {
                            _singleModeValueAxisAutoScaleManager.Remove(valueAxis.AxisPositionGroup.Id);
                            autoScaleManager.Dispose();
                        }
                    }
                    break;
                case YAxisMode.OnePerCurve:
                    var onePerCurveAutoScaleManagerKey = new Tuple<Guid, Guid>(valueAxis.AxisPositionGroup.Id, valueAxis.Id);
                    if (_perCurveValueAxisAutoScaleManagers.TryGetValue(onePerCurveAutoScaleManagerKey, out autoScaleManager))
                    {
                        autoScaleManager.RemoveAxis(valueAxis);
                        if (!autoScaleManager.AnyAxis)
                        {
                            _perCurveValueAxisAutoScaleManagers.Remove(onePerCurveAutoScaleManagerKey);
                            autoScaleManager.Dispose();
                        }
                    }
                    break;
                case YAxisMode.GroupedByPhysicalQuantity:
                    // The key is built from valueAxis.PhysicalQuantity, so the lookup only finds
                    // the manager if this equals the quantity that was passed when the axis was
                    // added.
                    var groupedByPhysicalQuantityAutoScaleManagerKey = new Tuple<Guid, PhysicalQuantity>(valueAxis.AxisPositionGroup.Id, valueAxis.PhysicalQuantity);
                    if (_perPhysicalQuantityValueAxisAutoScaleManagers.TryGetValue(groupedByPhysicalQuantityAutoScaleManagerKey, out autoScaleManager))
                    {
                        autoScaleManager.RemoveAxis(valueAxis);
                        if (!autoScaleManager.AnyAxis)
                        {
                            _perPhysicalQuantityValueAxisAutoScaleManagers.Remove(groupedByPhysicalQuantityAutoScaleManagerKey);
                            autoScaleManager.Dispose();
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException($@"Unknown {yAxisMode}");
            }
        }

        /// <summary>
        /// The default ignores both arguments, so every call returns a new instance built with the
        /// same two values. Overrides can vary the manager by mode or position group.
        /// </summary>
        protected virtual IValueAxisAutoScaleManager CreateCustomAutoScaleManager(YAxisMode yAxisMode, AxisPositionGroup axisPositionGroup)
        {
            return new MarginValueAxisAutoScaleManager(0.05f, 0.05f);
        }

		#endregion AutoScaleManagemen

		#region Axis System Elements Add/Remove

		/// <summary>
		///     Removes the unused axes of all Y axis modes.
		///     An unused axis is the peculiarity of the separation axis mode in which axes are statically instantiated for all
		///     axis physical quantities, but there are no curves (Plot Dataset) currently.
		/// </summary>
		/// <returns>
		///     True if any axis was removed, false otherwise.
		/// </returns>
		private bool RemoveUnusedAxes()
		{
			// The three calls are combined with the non-short-circuiting |=, so every mode is
			// pruned even after an earlier mode has already removed an axis.
			var reorganizationDone = false;

			reorganizationDone |= RemoveUnusedAxes(YAxisMode.Single);
			reorganizationDone |= RemoveUnusedAxes(YAxisMode.GroupedByPhysicalQuantity);
			reorganizationDone |= RemoveUnusedAxes(YAxisMode.OnePerCurve);
			return reorganizationDone;
		}

		private bool RemoveUnusedAxes(YAxisMode yAxisMode)
		{
			// An axis counts as unused when no axis system references it. The result is copied
			// with ToArray because RemoveAxis changes the collection being filtered.
			var axisToRemove =
				_axis[yAxisMode].Where(axis => !axis.AxisSystems.Any())
					.ToArray();

			axisToRemove.ForEach(axis => RemoveAxis(yAxisMode, axis));
			return axisToRemove.Any();
		}

		/// <summary>
		/// Unsubscribes the axis's view-range events first, so it no longer reaches this model's
		/// handlers. It then detaches the axis from its auto-scale manager, which may dispose the
		/// manager. Finally it removes the axis from the shared group if its position group is
		/// shared across modes, and otherwise from the collection of the given mode.
		/// </summary>
		private void RemoveAxis(YAxisMode yAxisMode, Axis axis)
		{
			UnregisterAxisEvents(axis);

			HandleRemovedAxisInAutoScaleManagers(yAxisMode, axis);


			if (axis.AxisPositionGroup.IsSharedAcrossYModes)
			{
				RemoveSharedAxis(axis);
			}
			else
			{
				_axis[yAxisMode].RemoveAxis(axis.AxisPositionGroup, axis);
			}
		}

		/// <summary>
		/// Accepts only axes whose position group is shared across Y axis modes. Those axes live in
		/// SharedAxisGroup, not in a per-mode collection.
		/// </summary>
		private void RemoveSharedAxis(Axis axis)
		{
			if (!axis.AxisPositionGroup.IsSharedAcrossYModes)
				throw new NotSupportedException(
					@"This method handles removal of shared axes between YAxisModes like cursor axes!");

			_axis.SharedAxisGroup.RemoveAxis(axis.AxisPositionGroup, axis);
		}

		#endregion

		private void UpdateZoomSynchronizationPlotGroupName(bool synchronizeZoom)
		{
			ZoomSynchronizationPlotGroupName = GetZoomSynchronizationPlotGroupName(synchronizeZoom);
		}

		/// <summary>
		/// Plots that synchronize zoom all get the same fixed name and so share one group. Each
		/// unsynchronized call gets a fresh GUID, so such a plot shares its group with no other
		/// plot.
		/// </summary>
		private static string GetZoomSynchronizationPlotGroupName(bool synchronizeZoom)
		{
			if (!synchronizeZoom)
			{
                //There is no synchronization, we need an unique name
                return Guid.NewGuid().ToString();
            }

            return @"SynchronizeZoom";
		}

		#region Register / Unregister

		/// <summary>
		/// UnregisterAxisEvents must detach exactly these two handlers. Otherwise a removed axis
		/// would keep invoking this model's handlers.
		/// </summary>
		private void RegisterAxisEvents(Axis axis)
		{
			axis.ViewRangeChanged += OnAxisViewRangeChanged;
			axis.ViewRangeReset += OnAxisViewRangeReset;
		}

		private void UnregisterAxisEvents(Axis axis)
		{
			axis.ViewRangeChanged -= OnAxisViewRangeChanged;
			axis.ViewRangeReset -= OnAxisViewRangeReset;
		}

		/// <summary>
		/// Both property objects share one Changing handler. The Changed events go to one shared
		/// handler for the separated properties and to two separate handlers for the overlaid
		/// properties. UnRegisterModeProperties has to mirror each subscription one for one.
		/// </summary>
		private void RegisterModeProperties()
		{
			_separatedModeProperties.RowsPerPageChanging += OnModePropertiesChanging;
			_separatedModeProperties.ColumnCountChanging += OnModePropertiesChanging;
			_overlaidModeProperties.RowsPerPageChanging += OnModePropertiesChanging;
			_overlaidModeProperties.ColumnCountChanging += OnModePropertiesChanging;
			_separatedModeProperties.RowsPerPageChanged += OnSeparatedModePropertiesChanged;
			_separatedModeProperties.ColumnCountChanged += OnSeparatedModePropertiesChanged;
			_overlaidModeProperties.RowsPerPageChanged += OnOverlaidModePropertiesRowsPerPageChanged;
			_overlaidModeProperties.ColumnCountChanged += OnOverlaidModePropertiesColumnCountChanged;
		}

		private void UnRegisterModeProperties()
		{
			_separatedModeProperties.RowsPerPageChanging -= OnModePropertiesChanging;
			_separatedModeProperties.ColumnCountChanging -= OnModePropertiesChanging;
			_overlaidModeProperties.RowsPerPageChanging -= OnModePropertiesChanging;
			_overlaidModeProperties.ColumnCountChanging -= OnModePropertiesChanging;
			_separatedModeProperties.RowsPerPageChanged -= OnSeparatedModePropertiesChanged;
			_separatedModeProperties.ColumnCountChanged -= OnSeparatedModePropertiesChanged;
			_overlaidModeProperties.RowsPerPageChanged -= OnOverlaidModePropertiesRowsPerPageChanged;
			_overlaidModeProperties.ColumnCountChanged -= OnOverlaidModePropertiesColumnCountChanged;
		}

		#endregion

		#region UnplotSeries

		/// <summary>
		/// Besides collecting results, this removes every curve of the given series from the axis
		/// systems, so it changes the model. It returns, per Y axis mode, the axis systems and
		/// groups that have no curves afterwards. That includes elements that had no curves before
		/// the call. Modes with no such element get no key. Any element that is neither an
		/// AxisSystem nor an AxisSystemGroup throws.
		/// </summary>
		private Dictionary< YAxisMode, List< IAxisSystemElement > > GetAxisSystemElementsToRemove(
            Guid seriesId, AxisSystemElementCollection axisSystemElements)
		{
			var seriesAxisSystemElements =
				new Dictionary< YAxisMode, List< ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement > >();

			foreach (var yMode in axisSystemElements)
			{
				// Snapshots each mode's elements, and each set of curves is copied before
				// RemoveCurve runs, so removal does not change a sequence while it is being
				// enumerated.
				foreach (var axisSystemElement in axisSystemElements[yMode].ToArray())
				{
					var axisSystem = axisSystemElement as ch.AlraBex.Lantaria.Client.AxisSystem.AxisSystem;
					List< IAxisSystemElement > axisSystemElementsToReturn;
					if (axisSystem != null)
					{
						axisSystem.Curves.Where( curve => curve.Series.Id == seriesId ).ToArray()
							.ForEach( axisSystem.RemoveCurve );
						if ( !axisSystem.Curves.Any() )
						{
							if ( seriesAxisSystemElements.TryGetValue( yMode, out axisSystemElementsToReturn ) )
							{
								axisSystemElementsToReturn.Add( axisSystem );
							}
							else
							{
								seriesAxisSystemElements.Add( yMode, new List< IAxisSystemElement > { axisSystem } );
							}
						}
					}
					else
					{
						var axisSystemGroup = axisSystemElement as AxisSystemGroup;
						if ( axisSystemGroup != null )
						{
							foreach ( var system in axisSystemGroup.AxisSystems.ToArray() )
							{
								system.Curves.Where( curve => curve.Series.Id == seriesId ).ToArray()
									.ForEach( system.RemoveCurve );
							}

							// A group is returned only when none of its axis systems keeps any
							// curve, whichever series those curves belong to.
							if ( !axisSystemGroup.AxisSystems.SelectMany( s => s.Curves ).Any() )
							{
								if ( seriesAxisSystemElements.TryGetValue( yMode, out axisSystemElementsToReturn ) )
								{
									axisSystemElementsToReturn.Add( axisSystemGroup );
								}
								else
								{
									seriesAxisSystemElements.Add( yMode,
										new List< IAxisSystemElement > { axisSystemGroup } );
								}
							}
						}
						else
						{
							throw new NotSupportedException();
						}
					}
				}
			}

			return seriesAxisSystemElements;
		}

		#endregion UnplotSeries

		#region PlotModel Handlers

		/// <summary>
		///     Executes custom code immediately prior to the occurrence of an event YAxisModeChanging.
		/// </summary>
		private void HandleBeforeYAxisModeChanged()
		{
			// Deactivates the current active elements before the mode switch.
			// HandleYAxisModeChanged reads ActiveAxisSystemElements again after the switch and
			// activates what it then yields.
			SetAxisSystemsActiveState(ActiveAxisSystemElements, false);
		}

		/// <summary>
		///     Executes custom code immediately prior to the occurrence of an event YAxisModeChanged.
		/// </summary>
		private void HandleYAxisModeChanged()
		{
			SetAxisSystemsActiveState(ActiveAxisSystemElements, true);
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Reads every axis element until the reader is exhausted. Each axis is both returned and
		/// registered at once through AddAxis or AddSharedAxis. All three mode lists are created up
		/// front, so axes[yAxisMode] cannot miss for a parsed mode.
		/// </summary>
		private void ReadAxes(XmlReader reader, out Dictionary<YAxisMode, List<Axis>> axes, out List<Axis> sharedAxes)
		{
			axes = new Dictionary<YAxisMode, List<Axis>>
                   {
                       {YAxisMode.Single, new List<Axis>()},
                       {YAxisMode.OnePerCurve, new List<Axis>()},
                       {YAxisMode.GroupedByPhysicalQuantity, new List<Axis>()}
                   };
			sharedAxes = new List<Axis>();

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals(XML_ELEMENT_AXIS_ITEM))
				{
					using (var axesELementReader = reader.ReadSubtree())
					{
						axesELementReader.Read();

                        // After the subtree's first Read, the outer reader is positioned on the
                        // same axis element, so attributes can be read from either reader.
                        var axisPositionGroupIdString = reader.GetAttribute(XML_ATTRIBUTE_AXIS_ITEM_AXIS_POSITION_GROUP_ID);
                        if (string.IsNullOrEmpty(axisPositionGroupIdString))
                            throw new InvalidOperationException("Missing axisPositionGroupId attribute");

                        var axisPositionGroupId = Guid.Parse(axisPositionGroupIdString);
						// Single throws unless exactly one known position group has this id, so
						// position groups must be loaded before axes.
						var axisPositionGroup = _axisPositionGroups.Single(apg => apg.Id == axisPositionGroupId);

						var axisTypeStr = axesELementReader.GetAttribute(XML_ATTRIBUTE_AXIS_ITEM_TYPE);
						if (axisTypeStr == null)
						{
							throw new InvalidOperationException("Missing axis type");
						}

						// Enum.Parse throws on a type name that is not an AxisType member.
						var axis = AxisFactory.CreateAxis(
                            (AxisType) Enum.Parse(typeof (AxisType), axisTypeStr), this);
						axis.AxisPositionGroup = axisPositionGroup;

						// Only non-shared axes carry a yAxisMode attribute. Shared axes go into
						// sharedAxes and the shared group instead of a mode list.
						if (!axisPositionGroup.IsSharedAcrossYModes)
						{
							var yAxisModeStr = reader.GetAttribute( XML_ATTRIBUTE_AXIS_ITEM_Y_AXIS_MODE );
							if ( string.IsNullOrEmpty( yAxisModeStr ) )
								throw new InvalidOperationException( "Missing yAxisMode attribute" );

							var yAxisMode = (YAxisMode)Enum.Parse( typeof( YAxisMode ), yAxisModeStr );

							// Moves past the axis element's start tag, so axis.ReadXml starts on
							// its first child node.
							axesELementReader.Read();
							axis.ReadXml( axesELementReader );
							axes[ yAxisMode ].Add( axis );
							AddAxis( yAxisMode, axis );
						}
						else
						{
							axesELementReader.Read();
							axis.ReadXml( axesELementReader );
							sharedAxes.Add( axis );
                            AddSharedAxis(axis);
						}
					}
				}
			}
		}

		/// <summary>
		/// Wraps each element in an AxisSystemElement element with an elementType attribute.
		/// ReadAxisSystemElements depends on exactly this element name and attribute, and on Type
		/// matching an AxisSystemElementType name.
		/// </summary>
		private static void WriteAxisSystemElements(IEnumerable<IAxisSystemElement> axisSystemElements, XmlWriter writer)
		{
			foreach (var axisSystemElement in axisSystemElements)
			{
				writer.WriteStartElement("AxisSystemElement");
				writer.WriteAttributeString("elementType", axisSystemElement.Type);

				axisSystemElement.WriteXml(writer);

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Keeps reading until the given reader returns false, so it consumes everything left in
		/// that reader. Each element is built by the factory from its elementType attribute and
		/// then fills itself from its own subtree.
		/// </summary>
		private IEnumerable<IAxisSystemElement> ReadAxisSystemElements(XmlReader reader)
		{
			var axisSystemElements = new List<IAxisSystemElement>();

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element && reader.LocalName.Equals("AxisSystemElement"))
				{
					using (var axisSystemElementReader = reader.ReadSubtree())
					{
						axisSystemElementReader.Read();

						var axisSystemElementTypeStr = axisSystemElementReader.GetAttribute("elementType");
						if (axisSystemElementTypeStr == null)
						{
							throw new InvalidOperationException("Missing Axis system element type");
						}

                        // Enum.Parse throws when elementType is not an AxisSystemElementType
                        // member.
                        var axisSystemElement = AxisSystemElementFactory.CreateAxisSystemElement(
                            (AxisSystemElementType) Enum.Parse(typeof (AxisSystemElementType), axisSystemElementTypeStr), this);

						axisSystemElementReader.Read();
						axisSystemElement.ReadXml(axisSystemElementReader);
						axisSystemElements.Add(axisSystemElement);
					}
				}
			}

			return axisSystemElements;
		}

		#endregion

		#region Notifications

		/// <summary>
		/// Raises the overlaid added event for the given mode with the same element sequence. A
		/// mode with no subscribers does nothing, and a mode outside the three known values throws.
		/// </summary>
		private void NotifyOverlaidAxisSystemElementsAdded(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
		{
			switch (yAxisMode)
			{
				case YAxisMode.Single:
					if (OverlaidSingleAxisSystemElementsAdded != null)
						OverlaidSingleAxisSystemElementsAdded(this,
															  new AxisSystemElementsAddedEventArgs(
																  axisSystemElements));
					break;
				case YAxisMode.GroupedByPhysicalQuantity:
					if (OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded != null)
						OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded(this,
																				 new AxisSystemElementsAddedEventArgs(
																					 axisSystemElements));
					break;
				case YAxisMode.OnePerCurve:
					if (OverlaidOnePerCurveAxisSystemElementsAdded != null)
						OverlaidOnePerCurveAxisSystemElementsAdded(this,
																   new AxisSystemElementsAddedEventArgs(
																	   axisSystemElements));
					break;
				default:
					throw new NotSupportedException("Unknow YAxisMode: " + yAxisMode);
			}
		}

		/// <summary>
		/// Separated counterpart of NotifyOverlaidAxisSystemElementsAdded, with the same null check
		/// per event and the same throw for an unknown mode.
		/// </summary>
		private void NotifySeparatedAxisSystemElementsAdded(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
		{
			switch (yAxisMode)
			{
				case YAxisMode.Single:
					if (SeparatedSingleAxisSystemElementsAdded != null)
						SeparatedSingleAxisSystemElementsAdded(this,
															   new AxisSystemElementsAddedEventArgs(
																   axisSystemElements));
					break;
				case YAxisMode.GroupedByPhysicalQuantity:
					if (SeparatedGroupedByPhysicalQuantityAxisSystemElementsAdded != null)
						SeparatedGroupedByPhysicalQuantityAxisSystemElementsAdded(this,
																				  new AxisSystemElementsAddedEventArgs(
																					  axisSystemElements));
					break;
				case YAxisMode.OnePerCurve:
					if (SeparatedOnePerCurveAxisSystemElementsAdded != null)
						SeparatedOnePerCurveAxisSystemElementsAdded(this,
																	new AxisSystemElementsAddedEventArgs(
																		axisSystemElements));
					break;
				default:
					throw new NotSupportedException("Unknow YAxisMode: " + yAxisMode);
			}
		}

		/// <summary>
		/// Raises the overlaid removed event for the given mode. The event is skipped when it has
		/// no subscribers, and an unknown mode throws.
		/// </summary>
		private void NotifyOverlaidAxisSystemElementsRemoved(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
		{
			switch (yAxisMode)
			{
				case YAxisMode.Single:
					if (OverlaidSingleAxisSystemElementsRemoved != null)
						OverlaidSingleAxisSystemElementsRemoved(this,
																new AxisSystemElementsRemovedEventArgs(
																	axisSystemElements));
					break;
				case YAxisMode.GroupedByPhysicalQuantity:
					if (OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved != null)
						OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved(this,
																				   new
																						   AxisSystemElementsRemovedEventArgs(
																						   axisSystemElements));
					break;
				case YAxisMode.OnePerCurve:
					if (OverlaidOnePerCurveAxisSystemElementsRemoved != null)
						OverlaidOnePerCurveAxisSystemElementsRemoved(this,
																	 new AxisSystemElementsRemovedEventArgs(
																		 axisSystemElements));
					break;
				default:
					throw new NotSupportedException("Unknow YAxisMode: " + yAxisMode);
			}
		}

		/// <summary>
		/// Separated counterpart of NotifyOverlaidAxisSystemElementsRemoved. Each mode maps to
		/// exactly one event, and an unknown mode throws NotSupportedException.
		/// </summary>
		private void NotifySeparatedAxisSystemElementsRemoved(IEnumerable<ch.AlraBex.Lantaria.Client.AxisSystem.IAxisSystemElement> axisSystemElements, YAxisMode yAxisMode)
		{
			switch (yAxisMode)
			{
				case YAxisMode.Single:
					if (SeparatedSingleAxisSystemElementsRemoved != null)
						SeparatedSingleAxisSystemElementsRemoved(this,
																 new AxisSystemElementsRemovedEventArgs(
																	 axisSystemElements));
					break;
				case YAxisMode.GroupedByPhysicalQuantity:
					if (SeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved != null)
						SeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved(this,
																					new
																							AxisSystemElementsRemovedEventArgs(
																							axisSystemElements));
					break;
				case YAxisMode.OnePerCurve:
					if (SeparatedOnePerCurveAxisSystemElementsRemoved != null)
						SeparatedOnePerCurveAxisSystemElementsRemoved(this,
																	  new AxisSystemElementsRemovedEventArgs(
																		  axisSystemElements));
					break;
				default:
					throw new NotSupportedException("Unknow YAxisMode: " + yAxisMode);
			}
		}

		#endregion Notifications
	}
}
