/*
 * Keeps a plot-properties pane for display scale and decibel settings in step with the decibel
 * value-axis items. UpdateGui copies values from the items into the pane. ApplyChanges copies them
 * back, and every pane change event triggers it. When the parent controller is a per-curve axis
 * controller, only the item whose SeriesIds hold the selected series is edited. Otherwise every
 * decibel item receives the pane values, and the pane shows the first one. Pane events are
 * detached while the pane is filled, so filling never writes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class ValueAxisDisplayScaleAndDecibelModePaneController : IPlotPropertiesController, IDisposable
	{
		readonly PlotPropertiesValueAxisDisplayScaleAndDecibelModePane m_pane;
		readonly IEnumerable<AxisPropertiesItem> m_axisPropertiesItems;
		/// <summary>
		/// Null unless the controller given to the constructor implements
		/// IPerCurveAxisPaneController; all per-series behaviour depends on it.
		/// </summary>
		readonly IPerCurveAxisPaneController m_perCurveAxisPaneController;

		/// <summary>
		/// The item edited while a series is selected; null means the pane edits all decibel items
		/// at once.
		/// </summary>
		DecibelValueAxisPropertiesItem m_selectedPropertyItem;
		/// <summary>
		/// Guards each single transfer between pane and item; callers in this class take the item
		/// or collection lock first and this one second.
		/// </summary>
		readonly Object m_updateLock = new Object();


		/// <summary>
		/// Selecting the current series already fills the pane, and the later UpdateGui call covers
		/// the case with no per-curve controller. Pane events are first subscribed inside that fill
		/// and series-change events only afterwards, so no handler runs during construction.
		/// </summary>
		public ValueAxisDisplayScaleAndDecibelModePaneController(PlotPropertiesValueAxisDisplayScaleAndDecibelModePane pane, IEnumerable<AxisPropertiesItem> axisPropertiesItems, IPlotPropertiesController plotPropertiesController)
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

		/// <summary>
		/// Writes pane values into the selected item, or into every DecibelValueAxisPropertiesItem
		/// in the collection when none is selected; items of other types are skipped.
		/// </summary>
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
					foreach (DecibelValueAxisPropertiesItem axisPropertiesItem in m_axisPropertiesItems.OfType<DecibelValueAxisPropertiesItem>())
					{
						UpdatePropertiesItemFromGui(axisPropertiesItem);
					}
				}
			}
		}

		/// <summary>
		/// Shows the selected item or, with none selected, the first decibel item, so in all-items
		/// mode the pane reflects only that first item.
		/// </summary>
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
					UpdateGuiFromPropertiesItem(m_axisPropertiesItems.OfType<DecibelValueAxisPropertiesItem>().FirstOrDefault());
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

		/// <summary>
		/// Picks the first decibel item whose SeriesIds contain the series Id; if none match, the
		/// selection becomes null and the controller falls back to all-items mode.
		/// </summary>
		void SetSelectedSeries(IDataSeries series)
		{
			m_selectedPropertyItem = m_axisPropertiesItems.OfType<DecibelValueAxisPropertiesItem>().FirstOrDefault(i => i.SeriesIds.Contains(series.Id));

			UpdateGui();
		}

		void UpdatePropertiesItemFromGui(DecibelValueAxisPropertiesItem propertiesItem)
		{
			lock (m_updateLock)
			{
				propertiesItem.UseDecibels = m_pane.UseDecibels;
				propertiesItem.UseDefaultDecibelsManualReferenceLevel = m_pane.UseDefaultDecibelsManualReferenceLevel;
				propertiesItem.AxisDisplayScale = m_pane.AxisDisplayScale;

				// ValueMode is derived from its previous value. With decibels on, Decibels and
				// DecibelsFsd become EngineeringUnits, while EngineeringUnits and Fsd stay. With
				// decibels off, EngineeringUnits and Fsd become EngineeringUnits, while the two
				// decibel modes stay. Any other mode throws NotSupportedException after the three
				// pane values above have been written.
				ValueMode valueMode = propertiesItem.ValueMode;
				if (propertiesItem.UseDecibels)
				{
					switch (valueMode)
					{
						case ValueMode.EngineeringUnits:
						case ValueMode.Fsd:
							break;
						case ValueMode.Decibels:
							propertiesItem.ValueMode = ValueMode.EngineeringUnits;
							break;
						case ValueMode.DecibelsFsd:
							propertiesItem.ValueMode = ValueMode.EngineeringUnits;
							break;
						default:
							throw new NotSupportedException(String.Format("Proper usage of {0} is not implemented", valueMode));
					}
				}
				else
				{
					switch (valueMode)
					{
						case ValueMode.EngineeringUnits:
							propertiesItem.ValueMode = ValueMode.EngineeringUnits;
							break;
						case ValueMode.Fsd:
							propertiesItem.ValueMode = ValueMode.EngineeringUnits;
							break;
						default:
							throw new NotSupportedException(String.Format("Proper usage of {0} is not implemented", valueMode));
						case ValueMode.Decibels:
						case ValueMode.DecibelsFsd:
							break;
					}
				}

				// Uses the item's UseDefault flag, just copied from the pane; when set, the level
				// is computed from the item's PhysicalQuantity and Unit and the level typed in the
				// pane is ignored.
				propertiesItem.DecibelsManualReferenceLevel = propertiesItem.UseDefaultDecibelsManualReferenceLevel ? DecibelHelper.GetDefaultDecibelManualReferenceLevel(propertiesItem.PhysicalQuantity, propertiesItem.Unit) : m_pane.DecibelsManualReferenceLevel;
			}
		}

		void UpdateGuiFromPropertiesItem(DecibelValueAxisPropertiesItem propertiesItem)
		{
			lock (m_updateLock)
			{
				try
				{
					// Detaching first stops the setters below from raising change events that
					// would call ApplyChanges and write half-filled pane values back into the
					// item.
					UnegisterPaneEvents();
					m_pane.AxisDisplayScale = propertiesItem.AxisDisplayScale;
					m_pane.UseDecibels = propertiesItem.UseDecibels;
					m_pane.UseDefaultDecibelsManualReferenceLevel = propertiesItem.UseDefaultDecibelsManualReferenceLevel;
					m_pane.DecibelsManualReferenceLevel = propertiesItem.DecibelsManualReferenceLevel;
				}
				finally
				{
					// Runs even if filling throws and is the only place pane events are attached;
					// since each fill detaches before attaching, each handler stays subscribed
					// once.
					RegisterPaneEvents();
				}
			}
		}

		/// <summary>
		/// Only when the pane uses the default level, this replaces the pane's level with the
		/// default for the selected item, or for the first decibel item when none is selected;
		/// First throws InvalidOperationException if the collection holds no decibel item.
		/// </summary>
		void SetDecibelsManualReferenceLevel()
		{
			if (m_pane.UseDefaultDecibelsManualReferenceLevel)
			{
				if (m_selectedPropertyItem != null)
				{
					lock (m_selectedPropertyItem)
					{
						m_pane.DecibelsManualReferenceLevel = DecibelHelper.GetDefaultDecibelManualReferenceLevel(m_selectedPropertyItem.PhysicalQuantity, m_selectedPropertyItem.Unit);
					}
				}
				else
				{
					lock (m_axisPropertiesItems)
					{
						m_pane.DecibelsManualReferenceLevel = DecibelHelper.GetDefaultDecibelManualReferenceLevel(m_axisPropertiesItems.OfType<DecibelValueAxisPropertiesItem>().First().PhysicalQuantity, m_axisPropertiesItems.OfType<DecibelValueAxisPropertiesItem>().First().Unit);
					}
				}
			}
		}

		#region Register/Unregister Pane Events

		void RegisterPaneEvents()
		{
			if (m_pane != null)
			{
				m_pane.UseDecibelsChanged += OnPaneUseDecibelsChanged;
				m_pane.UseDefaultDecibelsManualReferenceLevelChanged += OnPaneUseDefaultDecibelsManualReferenceLevelChanged;
				m_pane.AxisDisplayScaleChanged += OnPaneAxisDisplayScaleChanged;
				m_pane.DecibelsManualReferenceLevelChanged += OnPaneDecibelsManualReferenceLevelChanged;
				m_pane.UnitChanged += OnPaneUnitQuantityChanged;
			}
		}

		void UnegisterPaneEvents()
		{
			if (m_pane != null)
			{
				m_pane.UseDecibelsChanged -= OnPaneUseDecibelsChanged;
				m_pane.UseDefaultDecibelsManualReferenceLevelChanged -= OnPaneUseDefaultDecibelsManualReferenceLevelChanged;
				m_pane.AxisDisplayScaleChanged -= OnPaneAxisDisplayScaleChanged;
				m_pane.DecibelsManualReferenceLevelChanged -= OnPaneDecibelsManualReferenceLevelChanged;
				m_pane.UnitChanged -= OnPaneUnitQuantityChanged;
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

		/// <summary>
		/// A new series reselects the item and refills the pane through SetSelectedSeries.
		/// </summary>
		void OnPerCurveAxisPaneControllerSelectedSeriesChanged(object sender, EventArgs<IDataSeries> e)
		{
			SetSelectedSeries(e.Data);
		}

		void OnPaneDecibelsManualReferenceLevelChanged(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		/// <summary>
		/// The pane's reference level is reset before ApplyChanges, so the level written to the
		/// item is the refreshed one.
		/// </summary>
		void OnPaneUnitQuantityChanged(object sender, EventArgs eventArgs)
		{
			SetDecibelsManualReferenceLevel();
			ApplyChanges();
		}

		void OnPaneAxisDisplayScaleChanged(object sender, EventArgs e)
		{
			ApplyChanges();
		}

		void OnPaneUseDefaultDecibelsManualReferenceLevelChanged(object sender, EventArgs e)
		{
			SetDecibelsManualReferenceLevel();
			ApplyChanges();
		}

		void OnPaneUseDecibelsChanged(object sender, EventArgs e)
		{
			ApplyChanges();
		}
	}
}
