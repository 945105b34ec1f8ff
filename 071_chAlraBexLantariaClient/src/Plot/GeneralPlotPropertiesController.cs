/*
 * Connects a plot's general properties pane with its PlotModel: name, title, display mode, Y-axis
 * mode, data quality filter, and the column and row counts for the selected display mode.
 * ApplyChanges writes the pane values into the model and logs any differences. Column and row
 * updates run while the model's data command processing is paused. UpdateGui loads the pane from
 * the model with the pane's change handlers detached, then reattaches them. While attached, a
 * grouping change in the pane reloads that mode's stored layout from the model and is forwarded as
 * GroupingTypeChanged; a Y-axis change is forwarded as YAxisModeChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class GeneralPlotPropertiesController : IPlotPropertiesController
    {
        #region Private Fields

        private readonly Plot m_plot;
        private readonly PlotPropertiesGeneralPane m_pane;

        #endregion

        #region Events

        /// <summary>
        /// Raised after the pane's grouping type changes and its column and row counts have been
        /// reloaded for the new mode.
        /// </summary>
        public event EventHandler GroupingTypeChanged;

        /// <summary>
        /// Forwards the pane's YAxisModeChanged with this controller as sender.
        /// </summary>
        public event EventHandler YAxisModeChanged;
        
        #endregion
        
        #region Properties

        public PlotDisplayMode PlotDisplayMode
        {
            // Reflects the pane's unapplied selection, not the model's DisplayMode.
            get { return m_pane.GroupingType.GetDisplayMode(); }
        }

        /// <summary>
        /// Reads and writes the pane directly; the model changes only on ApplyChanges.
        /// </summary>
        public int PaneColumnCount
        {
            get { return m_pane.ColumnCount; }
            set { m_pane.ColumnCount = value; }
        }

        public int PaneRowsPerPage
        {
            get { return m_pane.RowsPerPage; }
            set { m_pane.RowsPerPage = value; }
        }

        #endregion
        
        #region Construction and Finalization

        public GeneralPlotPropertiesController(Plot plot, PlotPropertiesGeneralPane pane)
        {
            if (plot == null) throw new ArgumentNullException(nameof(plot));
            if (pane == null) throw new ArgumentNullException(nameof(pane));

            m_plot = plot;
            m_pane = pane;

            // The handlers are attached from construction until Dispose; UpdateGui detaches them
            // only for its duration.
            RegisterPaneEvents();
        }

        #endregion

        #region Implementation of IPlotPropertiesController

        public void ApplyChanges()
        {
            // The base PlotModel is used without a cast, so this controller works for any plot
            // type.
            PlotModel plotModel = m_plot.PlotViewModel.PlotModel;
            
            List<string> changes = new List<string>();

            string plotName = m_pane.PlotName;
            if (plotName != plotModel.Name)
            {
                changes.Add( $"{nameof(plotModel.Name)} {plotModel.Name} -> {plotName}." );   
            }
            plotModel.Name = plotName;
            
            string plotTitle = m_pane.PlotTitle;
            if (plotTitle != plotModel.Title)
            {
                changes.Add( $"{nameof(plotModel.Title)} {plotModel.Title} -> {plotTitle}." );
            }
            plotModel.Title = plotTitle;
            
            // The pane's grouping type is mapped to a display mode, which is the value compared
            // with and stored in the model.
            PlotDisplayMode displayMode = m_pane.GroupingType.GetDisplayMode();
            if (displayMode != plotModel.DisplayMode)
            {
                changes.Add($"{nameof(plotModel.DisplayMode)} {plotModel.DisplayMode} -> {displayMode}.");
            }
            // DisplayMode is set before the switch below, so the column and row counts go to the
            // properties of the newly chosen mode. Example: model Separated, pane Overlaid with 2
            // columns, 3 rows: DisplayMode becomes Overlaid, OverlaidModeProperties receives 2 and
            // 3, and SeparatedModeProperties keeps its values.
            plotModel.DisplayMode = displayMode;

            YAxisMode yaxisMode = m_pane.YAxisMode;
            if (yaxisMode != plotModel.YAxisMode)
            {
                changes.Add($"{nameof(plotModel.YAxisMode)} {plotModel.YAxisMode} -> {yaxisMode}."); 
            }
            plotModel.YAxisMode = yaxisMode;
			
            DataQualityFilter dataQualityFilter = m_pane.DataQualityFilter;
            if (dataQualityFilter != plotModel.DataQualityFilter)
            {
                changes.Add($"{nameof(plotModel.DataQualityFilter)} {plotModel.DataQualityFilter} -> {dataQualityFilter}.");
            }
            plotModel.DataQualityFilter = dataQualityFilter;

            // Only the layout updates run while processing is paused; the finally block resumes it
            // even when the default case throws.
            plotModel.PauseDataCommandProcessing();

            try
            {
                int columnCount = m_pane.ColumnCount;
                int rowsPerPage = m_pane.RowsPerPage;

                // Only the selected mode's properties are compared and written; the other mode's
                // stored counts stay untouched.
                switch (plotModel.DisplayMode)
                {
                    case PlotDisplayMode.Separated:
                        if (columnCount != plotModel.SeparatedModeProperties.ColumnCount)
                        {
                            changes.Add($"{nameof(plotModel.SeparatedModeProperties.ColumnCount)} {plotModel.SeparatedModeProperties.ColumnCount} -> {columnCount}.");
                        }
                        plotModel.SeparatedModeProperties.ColumnCount = columnCount;

                        if (rowsPerPage != plotModel.SeparatedModeProperties.RowsPerPage)
                        {
                            changes.Add($"{nameof(plotModel.SeparatedModeProperties.RowsPerPage)} {plotModel.SeparatedModeProperties.RowsPerPage} -> {rowsPerPage}.");
                        }
                        plotModel.SeparatedModeProperties.RowsPerPage = rowsPerPage;
                        break;

                    case PlotDisplayMode.Overlaid:
                        if (rowsPerPage != plotModel.OverlaidModeProperties.RowsPerPage)
                        {
                            changes.Add($"{nameof(plotModel.OverlaidModeProperties.RowsPerPage)} {plotModel.OverlaidModeProperties.RowsPerPage} -> {rowsPerPage}.");
                        }
                        plotModel.OverlaidModeProperties.RowsPerPage = rowsPerPage;

                        if (columnCount != plotModel.OverlaidModeProperties.ColumnCount)
                        {
                            changes.Add($"{nameof(plotModel.OverlaidModeProperties.ColumnCount)} {plotModel.OverlaidModeProperties.ColumnCount} -> {columnCount}.");
                        }
                        plotModel.OverlaidModeProperties.ColumnCount = columnCount;
                        break;

                    default:
                        // Any mode other than Separated or Overlaid throws after name, title,
                        // modes and filter have already been written to the model.
                        throw new NotSupportedException($"The display mode '{plotModel.DisplayMode}' is not supported.");
                }
            }
            finally
            {
                //Resume the processing of data commands.
                plotModel.ResumeDataCommandProcessing();
            }
            
            //Log some user action to the Event Monitor:            
            if (changes.Any())
            {
                // Logged after processing resumes, with the model name as it is after this apply.
                Logging.UserActionLogger.Log("Info.ViewSettings.Plot.General.Change", @"User modfied general view settings on Plot ""{0}"" and changed setting(s): {1}", plotModel.Name, string.Join(", ", changes));
            }
        }

        /// <summary> Update the pane to reflect the model state </summary>
        public void UpdateGui()
        {
            PlotModel plotModel = m_plot.PlotViewModel.PlotModel;

            var action = new Action(() =>
            {
                // Detaching first means that setting GroupingType and YAxisMode below cannot
                // trigger the handlers, which would reload counts and raise this controller's
                // events.
                this.UnregisterPaneEvents();

                m_pane.PlotName = plotModel.Name;
                m_pane.PlotTitle = plotModel.Title;
                m_pane.GroupingType = plotModel.DisplayMode.GetGroupingType();
                m_pane.YAxisMode = plotModel.YAxisMode;
                m_pane.DataQualityFilter = plotModel.DataQualityFilter;

                // Turn off plot grouping mode if only have one supported display mode.
                if (plotModel.SupportedDisplayModes.Count() < 2)
                {
                    // Fewer than two supported modes hides the grouping choice; if Separated is
                    // also not among them, the page layout is hidden too. This method only ever
                    // hides these, never shows them again.
                    m_pane.ShowPlotGroupingMode = false;

                    // Turn off plot layout mode too if only have one supported grouping mode.
                    if (!plotModel.SupportedDisplayModes.Contains(PlotDisplayMode.Separated))
                    {
                        m_pane.ShowPlotPageLayout = false;
                    }
                }

                // Loads the counts of the model's current mode, the same choice
                // OnPaneGroupingTypeChanged makes for the pane's selection.
                switch (plotModel.DisplayMode)
                {
                    case PlotDisplayMode.Separated:
                        m_pane.ColumnCount = plotModel.SeparatedModeProperties.ColumnCount;
                        m_pane.RowsPerPage = plotModel.SeparatedModeProperties.RowsPerPage;
                        break;

                    case PlotDisplayMode.Overlaid:
                        m_pane.ColumnCount = plotModel.OverlaidModeProperties.ColumnCount;
                        m_pane.RowsPerPage = plotModel.OverlaidModeProperties.RowsPerPage;
                        break;

                    default:
                        throw new NotSupportedException($"The grouping type '{plotModel.DisplayMode}' is not supported.");
                }

                // Reattached only when the delegate completes; a throw from the default case above
                // leaves them detached.
                this.RegisterPaneEvents();

            });


            // InvokeIfRequired is an extension method; the delegate is expected to run on the
            // pane's UI thread.
            m_pane.InvokeIfRequired(action);
        }

        public bool CheckErrors()
        {
            return m_pane.CheckErrors();
        }

        public void SetFocusToFirstFieldWithError()
        {
            // Delegates to the pane, which decides which field receives focus.
            m_pane.SetFocusToFirstFieldWithError();
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            // Detaches the pane handlers so the pane no longer calls into this controller;
            // removing a handler that is not attached has no effect.
            this.UnregisterPaneEvents();
        }

        #endregion
        
        #region Private Methods

        private void RegisterPaneEvents()
        {
            m_pane.GroupingTypeChanged += this.OnPaneGroupingTypeChanged;
            m_pane.YAxisModeChanged += this.OnPaneYAxisModeChanged;
        }

        private void UnregisterPaneEvents()
        {
            m_pane.GroupingTypeChanged -= this.OnPaneGroupingTypeChanged;
            m_pane.YAxisModeChanged -= this.OnPaneYAxisModeChanged;
        }

        private void NotifyGroupingTypeChanged()
        {
            this.GroupingTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyYAxisModeChanged()
        {
            this.YAxisModeChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnPaneGroupingTypeChanged(object sender, EventArgs e)
        {
            // Uses the pane's newly selected grouping, but reads counts from the model. Switching
            // modes therefore shows that mode's last applied layout and discards unapplied edits
            // to the counts.
            switch (m_pane.GroupingType.GetDisplayMode())
            {
                case PlotDisplayMode.Separated:
                    m_pane.ColumnCount = m_plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount;
                    m_pane.RowsPerPage = m_plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage;
                    break;

                case PlotDisplayMode.Overlaid:
                    m_pane.ColumnCount = m_plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount;;
                    m_pane.RowsPerPage = m_plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
                    break;

                default:
                    throw new NotSupportedException("The grouping type display mode is not supported.");
            }

            // Raised only after the pane's counts are updated, so listeners see the layout of the
            // new mode.
            this.NotifyGroupingTypeChanged();
        }

        private void OnPaneYAxisModeChanged(object sender, EventArgs e)
        {
            // No state changes here; listeners read the new mode from the pane themselves.
            this.NotifyYAxisModeChanged();
        }
        
        #endregion
    }
}
