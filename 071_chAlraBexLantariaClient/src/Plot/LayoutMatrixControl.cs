/*
 * Shows the plot's current page layout as "rows x columns" on a drop-down button and lets the user
 * pick a new layout from a popup grid. Assigning Plot wires the control to the plot model's
 * events; display-mode changes, row and column count changes, and overlaid axis-system element
 * additions or removals all re-render the button text through SetButtonLayoutText. When the popup
 * reports a choice, ChangeLayout closes the popup and runs the view model's layout change through
 * Plot.ExecuteTask. Opening the popup preselects the layout of the current display mode. Every
 * model-driven text update is posted to the main thread.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.Client.AxisSystem;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using ch.AlraBex.Lantaria.Logging;

    /// <summary>
    /// The layout control of the matrix.
    /// </summary>
    /// <seealso cref="XtraUserControl" />
    public partial class LayoutMatrixControl : XtraUserControl
    {
        private readonly ch.AlraBex.Lantaria.Logger _logger = LoggerProvider.GetLogger("TODO_REPLACE");
        /// <summary>
        /// Backing field for Plot; while it is non-null, the control's handlers are attached to its
        /// model.
        /// </summary>
        Plot m_plot;


        /// <summary>
        /// The xtra user control.
        /// </summary>
        XtraUserControl m_parentControl;


        /// <summary>
        /// Initializes a new instance of the <see cref="LayoutMatrixControl"/> class.
        /// </summary>
        public LayoutMatrixControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the plot.
        /// </summary>
        /// <value>
        /// The plot.
        /// </value>
        public Plot Plot
        {
            get
            {
                return m_plot;
            }

            // Detaching from the old plot must come before the field is overwritten, because
            // UnsubscribePlotModelEvents reaches the model through Plot. Assigning the same plot
            // again detaches and reattaches once, so handlers are never doubled. Assigning null
            // leaves the control detached and the button text unchanged.
            set
            {
                if (m_plot is not null)
                {
                    UnsubscribePlotModelEvents();
                }

                m_plot = value;

                if (m_plot is not null)
                {
                    // The button text is synchronised before subscribing, so a newly assigned plot
                    // is shown even if none of its events fire.
                    ApplyModelToView();
                    SubscribePlotModelEvents();
                }
            }
        }

        /// <summary>
        /// Gets or sets the parent control.
        /// </summary>
        /// <value>
        /// The parent control.
        /// </value>
        public XtraUserControl ParentControl
        {
            get
            {
                return m_parentControl;
            }

            set
            {
                m_parentControl = value;
            }
        }

        /// <summary>
        /// <see cref="Control.Dispose(bool)"/>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs on both dispose paths so the model stops calling back into this control once it
            // is disposed.
            UnsubscribePlotModelEvents();

            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each handler added here has a matching removal in UnsubscribePlotModelEvents; any event
        /// added to one list must be added to the other. All three overlaid add events share one
        /// handler, as do all three remove events.
        /// </summary>
        private void SubscribePlotModelEvents()
        {
            if (Plot is null)
            {
                return;
            }

            Plot.PlotViewModel.PlotModel.DisplayModeChanged += OnPlotModelDisplayModeChanged;

            Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCountChanged += OnPlotModelSeparatedModePropertiesColumnCountChanged;
            Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPageChanged += OnPlotModelSeparatedModePropertiesRowsPerPageChanged;

            Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged += OnOverlaidModePropertiesColumnCountChanged;
            Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged += OnOverlaidModePropertiesRowsPerPageChanged;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
        }

        private void UnsubscribePlotModelEvents()
        {
            if (Plot is null)
            {
                return;
            }

            Plot.PlotViewModel.PlotModel.DisplayModeChanged -= OnPlotModelDisplayModeChanged;

            Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCountChanged -= OnPlotModelSeparatedModePropertiesColumnCountChanged;
            Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPageChanged -= OnPlotModelSeparatedModePropertiesRowsPerPageChanged;

            Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCountChanged -= OnOverlaidModePropertiesColumnCountChanged;
            Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPageChanged -= OnOverlaidModePropertiesRowsPerPageChanged;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
        }

        private void ApplyModelToView()
        {
            // Selects by grouping type: only UngroupAll reads the separated-mode properties, and
            // every other grouping reads the overlaid-mode properties. Plot must be non-null here.
            if (Plot.PlotViewModel.PlotModel.DisplayMode.GetGroupingType() == GroupingType.UngroupAll)
            {
                SetButtonLayoutText(
                    Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage, 
                    Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount);
            }
            else
            {
                SetButtonLayoutText(
                    Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage, 
                    Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
            }
        }

        /// <summary>
        /// Rows come first in the text. For example, RowsPerPage 2 and ColumnCount 3 give "2x3",
        /// the same form as the designer's initial "1x1". The values are captured when the call is
        /// made, but the text is set later, when the posted action runs.
        /// </summary>
        private void SetButtonLayoutText(int rowsCount, int columnsCount)
        {
            this.BeginInvokeInMainThread(
                () => m_dropDownButtonLayout.Text = $"{rowsCount}x{columnsCount}");
        }

        private void ChangeLayout(int rowsCount, int columnsCount)
        {
            // The popup is closed first. The request is posted, so the close happens later on the
            // main thread.
            this.BeginInvokeInMainThread(
                () => m_dropDownButtonLayout.HideDropDown());

            // The button text is not set here. It is refreshed only by the model events subscribed
            // in SubscribePlotModelEvents.
            Plot.ExecuteTask(
                ParentControl, 
                () => Plot.PlotViewModel.ChangeLayout(rowsCount, columnsCount), 
                _logger, 
                "Changing Layout", 
                true, 
                null);
        }

        private void OnPlotModelDisplayModeChanged(object sender, EventArgs e)
        {
            ApplyModelToView();
        }

        /// <summary>
        /// Both count handlers for a mode read rows and columns together, so changing either count
        /// shows the full pair. These separated-mode handlers update the text whatever the current
        /// display mode is.
        /// </summary>
        private void OnPlotModelSeparatedModePropertiesColumnCountChanged(object sender, EventArgs e)
        {
            SetButtonLayoutText(
                Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage, 
                Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount);
        }        
        
        private void OnPlotModelSeparatedModePropertiesRowsPerPageChanged(object sender, EventArgs e)
        {
            SetButtonLayoutText(
                Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage, 
                Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount);
        }

        private void OnOverlaidModePropertiesColumnCountChanged(object sender, EventArgs e)
        {
            SetButtonLayoutText(
                Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage, 
                Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        private void OnOverlaidModePropertiesRowsPerPageChanged(object sender, EventArgs e)
        {
            SetButtonLayoutText(
                Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage, 
                Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount);
        }

        /// <summary>
        /// Adding or removing overlaid axis-system elements re-runs the full mode-dependent text
        /// update, rather than reading one property set directly.
        /// </summary>
        private void OnPlotModelOverlaidAxisSystemElementsRemoved(object sender, AxisSystemElementsRemovedEventArgs axisSystemElementsRemovedEventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelOverlaidAxisSystemElementsAdded(object sender, AxisSystemElementsAddedEventArgs axisSystemElementsAddedEventArgs)
        {
            ApplyModelToView();
        }

        /// <summary>
        /// The user's choice is logged with the plot's name before the layout change is requested.
        /// The handler reads m_plot directly, so a plot must be assigned before the popup is used.
        /// </summary>
        private void OnLayoutPopupControlContainerLayoutChanged(object sender, LayoutChangedEventArgs e)
        {
            UserActionLogger.Log(
                nameof(LayoutMatrixControl), 
                "Click {0}: {1} x {2}", 
                m_plot.Name, 
                e.Rows, 
                e.Columns);
            ChangeLayout(e.Rows, e.Columns);
        }

        /// <summary>
        /// The button toggles: a click on an open drop-down closes it, and a click on a closed one
        /// opens it.
        /// </summary>
        private void OnDropDownButtonLayoutClick(object sender, EventArgs e)
        {
            if (m_dropDownButtonLayout.IsOpened)
            {
                m_dropDownButtonLayout.HideDropDown();
            }
            else
            {
                m_dropDownButtonLayout.ShowDropDown();
            }
        }

        /// <summary>
        /// Runs as the popup is about to show, so the grid always reflects the model's current
        /// layout rather than the last selection made.
        /// </summary>
        private void OnDropDownButtonLayoutShowDropDownControl(object sender, ShowDropDownControlEventArgs e)
        {
            int rowsCount;
            int columnsCount;

            // Selects by the DisplayMode value itself, whereas ApplyModelToView selects by
            // grouping type.
            switch (Plot.PlotViewModel.PlotModel.DisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    {
                        rowsCount = Plot.PlotViewModel.PlotModel.OverlaidModeProperties.RowsPerPage;
                        columnsCount = Plot.PlotViewModel.PlotModel.OverlaidModeProperties.ColumnCount;
                        break;
                    }
                case PlotDisplayMode.Separated:
                    {
                        rowsCount = Plot.PlotViewModel.PlotModel.SeparatedModeProperties.RowsPerPage;
                        columnsCount = Plot.PlotViewModel.PlotModel.SeparatedModeProperties.ColumnCount;
                        break;
                    }
                // Only Overlaid and Separated are handled; any other mode throws, so no popup
                // selection is made.
                default:
                    throw new NotSupportedException($"The mode is not supported: {Plot.PlotViewModel.PlotModel.DisplayMode}");
            }

            UserActionLogger.Log(
                nameof(LayoutMatrixControl), 
                "Click {0}: {1} x {2}", 
                m_plot.Name, 
                rowsCount, 
                columnsCount);
            // Marks the current rows and columns in the grid. For example, Separated mode with 2
            // rows per page and 3 columns preselects 2 x 3.
            m_layoutPopupControlContainer.SetSelectedLayout(rowsCount, columnsCount);
        }
    }
}
