using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	/// <summary>
	/// Controller of curve format pane.
	/// </summary>
	public class CurveFormatPaneController : IPlotPropertiesController
	{
		#region Fields

		private readonly PlotPropertiesCurveFormatPane m_pane;
		/// <summary>
		/// Kept as passed, not copied, and also used as the lock object for item access.
		/// </summary>
		private readonly IEnumerable<AxisPropertiesItem> m_axisPropertiesItems;
		private readonly IPerCurveAxisPaneController m_perCurveAxisPaneController;
		/// <summary>
		/// When null, edits apply to every value axis item. When set, they apply to this item only.
		/// </summary>
		private ValueAxisPropertiesItem m_selectedPropertyItem;
        private readonly object m_updateLock = new object();

        #endregion Fields

        #region Constructors

        ///<summary>
        ///Constructor.
        ///</summary>
        ///<param name="pane">Curve format pane.</param>
        ///<param name="axisPropertiesItems">Axis properties items.</param>
        ///<param name="plotPropertiesController">Plot properties controller. Can be any implementation for a multi axis pane.</param>
        /// <exception cref="ArgumentNullException">Thrown if pane is null.</exception>
        public CurveFormatPaneController(PlotPropertiesCurveFormatPane pane, IEnumerable<AxisPropertiesItem> axisPropertiesItems, IPlotPropertiesController plotPropertiesController)
		{			
			if (pane == null) throw new ArgumentNullException("pane");
			m_pane = pane;
			m_axisPropertiesItems = axisPropertiesItems;
			// This cast gives null when the controller does not work per curve. In that case no
			// selection is tracked.
			m_perCurveAxisPaneController = plotPropertiesController as IPerCurveAxisPaneController;

			if(m_perCurveAxisPaneController != null)
			{
				SetSelectedSeries(m_perCurveAxisPaneController.SelectedSeries);
			}

			// The GUI is filled before listening for selection changes.
			UpdateGui();
			RegisterPerCurveAxisPaneControllerEvents();
		}
        #endregion Constructors

        #region IDisposable Members

        /// <summary>
        /// Disposes the controller and all its events.
        /// </summary>
        public void Dispose()
        {
            UnegisterPaneEvents();
			UnegisterPerCurveAxisPaneControllerEvents();
		}

		#endregion

		#region IPlotPropertiesController Members

		/// <summary>
		/// Applies changes of the GUI to the axis template.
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
                    foreach (var propertiesItem in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
                    {
                        UpdatePropertiesItemFromGui(propertiesItem);
                    }
                }
			}
		}

		/// <summary>
		/// Updates GUI with the axis template.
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
                    // With no selection, the first value item's format is shown for all curves.
                    UpdateGuiFromPropertiesItem(m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>().FirstOrDefault());
                }
            }
        }

		/// <summary>
		/// Check the GUI to see if errors are present.
		/// </summary>
		/// <returns>True if errors are present and false if not.</returns>
		public bool CheckErrors()
		{
			return false;
		}

		/// <summary>
		/// Sets focus to first field with error.
		/// </summary>		
		public void SetFocusToFirstFieldWithError()
		{
			// Nothing to do.
		}

		#endregion

		#region Methods
		private void SetSelectedSeries(IDataSeries series)
		{
            lock (m_axisPropertiesItems)
            {
                // The selected item is the one whose SeriesIds contain the series id. It is null
                // if no item matches.
                m_selectedPropertyItem = m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>().FirstOrDefault(i => i.SeriesIds.Contains(series.Id));
            }

			UpdateGuiFromPropertiesItem(m_selectedPropertyItem);
		}

        /// <summary>
        /// Updates the properties item from GUI.
        /// </summary>
        private void UpdatePropertiesItemFromGui(ValueAxisPropertiesItem propertiesItem)
		{
            lock (m_updateLock)
            {
                propertiesItem.CurveFormat = m_pane.CurveFormat;
            }
		}

        /// <summary>
        /// Updates GUI from the properties item.
        /// </summary>
        private void UpdateGuiFromPropertiesItem(ValueAxisPropertiesItem propertiesItem)
		{
			lock (m_updateLock)
			{
				try
				{
					// The pane event is detached while the format is written. Otherwise
					// CurveFormatChanged would run ApplyChanges and write the value straight back.
					// The finally block re-attaches it even if the write throws.
					UnegisterPaneEvents();
					if (propertiesItem != null)
						m_pane.CurveFormat = propertiesItem.CurveFormat;
				}
				finally
				{
					RegisterPaneEvents();
				}
			}
		}

		private void RegisterPaneEvents()
		{
            if (m_pane != null)
            {
                m_pane.CurveFormatChanged += OnPaneCurveFormatChanged;
            }
		}

		private void UnegisterPaneEvents()
		{
            if (m_pane != null)
            {
                m_pane.CurveFormatChanged -= OnPaneCurveFormatChanged;
            }
		}


        private void RegisterPerCurveAxisPaneControllerEvents()
        {
            if (m_perCurveAxisPaneController != null)
            {
                m_perCurveAxisPaneController.SelectedSeriesChanged += OnPerCurveAxisPaneControllerSelectedSeriesChanged;
            }
        }

        private void UnegisterPerCurveAxisPaneControllerEvents()
        {
            if (m_perCurveAxisPaneController != null)
            {
                m_perCurveAxisPaneController.SelectedSeriesChanged -= OnPerCurveAxisPaneControllerSelectedSeriesChanged;
            }
        }

		private void OnPerCurveAxisPaneControllerSelectedSeriesChanged(object sender, EventArgs<IDataSeries> e)
		{
			SetSelectedSeries(e.Data);
		}
		
		private void OnPaneCurveFormatChanged(object sender, EventArgs e)
		{
			// Every edit in the pane is applied to the items at once, not only on confirm.
			ApplyChanges();
		}

		#endregion Methods
	}
}
