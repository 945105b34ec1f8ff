/*
 * Keeps a pane holding only the axis display scale in step with the value-axis items. ApplyChanges
 * copies the pane's scale into the selected item, or into every ValueAxisPropertiesItem when no
 * series is selected. UpdateGui shows the selected item, or the first one. When the parent
 * controller implements IPerCurveAxisPaneController, a series change reselects the item whose
 * SeriesIds hold that series. The pane's single change event is detached while the pane is filled,
 * so filling never writes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class ValueAxisDisplayScaleModePaneController : IPlotPropertiesController, IDisposable
	{
		readonly PlotPropertiesValueAxisDisplayScaleModePane m_pane;
		readonly IEnumerable<AxisPropertiesItem> m_axisPropertiesItems;
		readonly IPerCurveAxisPaneController m_perCurveAxisPaneController;

		/// <summary>
		/// Null means no series is selected or none matched; edits then go to every value-axis
		/// item.
		/// </summary>
		ValueAxisPropertiesItem m_selectedPropertyItem;
		/// <summary>
		/// Inner lock around each transfer between pane and item; callers here take the item or
		/// collection lock before it.
		/// </summary>
		readonly Object m_updateLock = new Object();


		/// <summary>
		/// Pane events are first subscribed inside the UpdateGui fill, and series-change events
		/// only afterwards.
		/// </summary>
		public ValueAxisDisplayScaleModePaneController(PlotPropertiesValueAxisDisplayScaleModePane pane, IEnumerable<AxisPropertiesItem> axisPropertiesItems, IPlotPropertiesController plotPropertiesController)
		{
			if (pane == null)
			{
				throw new ArgumentNullException("pane");
			}

			m_pane = pane;
			m_axisPropertiesItems = axisPropertiesItems;

			m_perCurveAxisPaneController = plotPropertiesController as IPerCurveAxisPaneController;
			if (m_perCurveAxisPaneController != null)
			{
				SetSelectedSeries(m_perCurveAxisPaneController.SelectedSeries);
			}

			UpdateGui();

			RegisterPerCurveAxisPaneControllerEvents();
		}

		/// <summary>
		/// Detaches from pane and series-controller events so neither keeps calling into this
		/// controller.
		/// </summary>
		public void Dispose()
		{
			UnegisterPaneEvents();
			UnegisterPerCurveAxisPaneControllerEvents();
		}

		public void ApplyChanges()
		{
			if (m_selectedPropertyItem != null)
			{
				lock (m_selectedPropertyItem)
				{
					UpdatePropertiesItemFromGui(m_selectedPropertyItem);
				}
			}
			else
			{
				lock (m_axisPropertiesItems)
				{
					// Items that are not ValueAxisPropertiesItem are skipped by OfType.
					foreach (ValueAxisPropertiesItem axisPropertiesItem in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
					{
						UpdatePropertiesItemFromGui(axisPropertiesItem);
					}
				}
			}
		}

		public void UpdateGui()
		{
			if (m_selectedPropertyItem != null)
			{
				lock (m_selectedPropertyItem)
				{
					UpdateGuiFromPropertiesItem(m_selectedPropertyItem);
				}
			}
			else
			{
				lock (m_axisPropertiesItems)
				{
					UpdateGuiFromPropertiesItem(m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>().FirstOrDefault());
				}
			}
		}

		public Boolean CheckErrors()
		{
			return m_pane.CheckErrors();
		}

		public void SetFocusToFirstFieldWithError()
		{
			m_pane.SetFocusToFirstFieldWithError();
		}

		void SetSelectedSeries(IDataSeries series)
		{
			// Picks the first item whose SeriesIds contain the series Id, or null when none match.
			m_selectedPropertyItem = m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>().FirstOrDefault(i => i.SeriesIds.Contains(series.Id));

			UpdateGui();
		}

		void UpdatePropertiesItemFromGui(ValueAxisPropertiesItem propertiesItem)
		{
			lock (m_updateLock)
			{
				propertiesItem.AxisDisplayScale = m_pane.AxisDisplayScale;

				// ValueMode is normalised here: EngineeringUnits and Fsd both become
				// EngineeringUnits, Decibels and DecibelsFsd stay as they are, and any other mode
				// throws NotSupportedException after the scale has already been written.
				ValueMode valueMode = propertiesItem.ValueMode;
				switch (valueMode)
				{
					case ValueMode.EngineeringUnits:
						propertiesItem.ValueMode = ValueMode.EngineeringUnits;
						break;
					case ValueMode.Fsd:
						propertiesItem.ValueMode = ValueMode.EngineeringUnits;
						break;
					default:
						throw new NotSupportedException(String.Format("Usage of {0} is not implemented", valueMode));
					case ValueMode.Decibels:
					case ValueMode.DecibelsFsd:
						break;
				}
			}
		}

		void UpdateGuiFromPropertiesItem(ValueAxisPropertiesItem propertiesItem)
		{
			lock (m_updateLock)
			{
				try
				{
					// Detached so setting the scale does not raise AxisDisplayScaleChanged and
					// re-enter ApplyChanges.
					UnegisterPaneEvents();
					m_pane.AxisDisplayScale = propertiesItem.AxisDisplayScale;
				}
				finally
				{
					// The only place the pane event is attached; it runs even when filling throws,
					// and pairing it with the detach keeps exactly one subscription.
					RegisterPaneEvents();
				}
			}
		}

		#region Register/Unregister Pane Events

		void RegisterPaneEvents()
		{
			if (m_pane != null)
			{
				m_pane.AxisDisplayScaleChanged += OnPaneAxisDisplayScaleChanged;
			}
		}

		void UnegisterPaneEvents()
		{
			if (m_pane != null)
			{
				m_pane.AxisDisplayScaleChanged -= OnPaneAxisDisplayScaleChanged;
			}
		}

		#endregion

		#region Register/Unregister PerCurveAxisPaneController Events

		void RegisterPerCurveAxisPaneControllerEvents()
		{
			if (m_perCurveAxisPaneController != null)
			{
				m_perCurveAxisPaneController.SelectedSeriesChanged += OnPerCurveAxisPaneControllerSelectedSeriesChanged;
			}
		}

		void UnegisterPerCurveAxisPaneControllerEvents()
		{
			if (m_perCurveAxisPaneController != null)
			{
				m_perCurveAxisPaneController.SelectedSeriesChanged -= OnPerCurveAxisPaneControllerSelectedSeriesChanged;
			}
		}

		#endregion

		void OnPerCurveAxisPaneControllerSelectedSeriesChanged(object sender, EventArgs<IDataSeries> e)
		{
			SetSelectedSeries(e.Data);
		}

		void OnPaneAxisDisplayScaleChanged(object sender, EventArgs e)
		{
			ApplyChanges();
		}
	}
}
