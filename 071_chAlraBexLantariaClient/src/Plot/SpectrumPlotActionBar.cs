/*
 * A spectrum plot's action bar: it hosts the X-axis dimension selector, the layout control, the
 * baseline and peak-hold toggle buttons, and the time and layout navigation controls. The
 * constructor only builds the child controls. Initialize must run before the bar is used: it
 * stores the view model, binds the child controls to the plot, copies the model state into the
 * buttons and subscribes to model change events. User toggles go through the handlers to the view
 * model via ExecuteTask. Model changes come back through ApplyModelToView. Dispose removes the
 * model subscriptions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using static ch.AlraBex.Lantaria.ControlExtension;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrumPlotActionBar : CalculatedSizeActionBar
    {
        /// <summary>
        /// Receives the errors that ExecuteTask reports from the baseline and peak-hold view model
        /// calls.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger("SpectrumPlotActionBar");

        /// <summary>
        ///     Initializes a new instance of the <see cref="SpectrumPlotActionBar" /> class.
        /// </summary>
        public SpectrumPlotActionBar()
        {
            InitializeComponent();
            // Only the parent link is set here; the child controls get their Plot later, in
            // Initialize.
            m_dimensionTypeControlX.ParentControl = this;
            m_layoutControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;

            // set TimeNavigation tooltip text resources
            m_plotTimeNavigationControl.PreviousDataToolTip = Resources.PlotTimeNavigationControl_DisplayPreviousSpectrum;
            m_plotTimeNavigationControl.NextDataToolTip = Resources.PlotTimeNavigationControl_DisplayNextSpectrum;
        }

        /// <summary>
        ///     Gets or sets the action bar view model.
        /// </summary>
        /// <value>The view model.</value>
        public SpectrumPlotActionBarViewModel ActionBarViewModel { get; set; }

        /// <summary>
        /// Initializes this instance with the specified spectrum plot and action bar view model.
        /// </summary>
        internal void Initialize(SpectrumPlot spectrumPlot, SpectrumPlotActionBarViewModel spectrumPlotActionBarViewModel)
        {
            // Set first because ApplyModelToView and SubscribePlotModelEvents both read
            // ActionBarViewModel. A null argument throws on the next line.
            ActionBarViewModel = spectrumPlotActionBarViewModel;
            m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
            m_layoutControl.Plot = spectrumPlot;
            m_dimensionTypeControlX.Plot = spectrumPlot;
            m_plotLayoutNavigationControl.Plot = spectrumPlot;

            // The buttons are synced from the current model state before subscribing, so later
            // model events only need to refresh that same state.
            ApplyModelToView();
            SubscribePlotModelEvents();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Makes the baseline button as tall as the dimension selector once the control is
            // loaded.
            m_checkButtonBaseline.Height = m_dimensionTypeControlX.Height;
        }

        /// <summary>
        ///     Applies the plot model data to the view controls.
        /// </summary>
        private void ApplyModelToView()
        {
            // The whole refresh is marshalled to the main thread, so model events raised from
            // other threads can call this method.
            this.BeginInvokeInMainThread(() =>
            {
                // Baseline and peak hold exclude each other. The baseline button is disabled while
                // peak hold is on, and the peak-hold button is disabled unless the baseline mode
                // is Off.
                m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;
                m_checkButtonBaseline.Enabled = !ActionBarViewModel.PlotModel.PeakHold;
                // The handler is detached around each programmatic Checked assignment and
                // reattached right after. This keeps a model sync from being logged as a user
                // action or sent back to the view model.
                m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
                // Example: BaselineMode Deviation with SupportsBaseline false gives an unchecked,
                // hidden button.
                m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off &&
                                                ActionBarViewModel.PlotModel.SupportsBaseline;
                m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
                m_actionBarCheckButtonPeakHold.Enabled = ActionBarViewModel.PlotModel.BaselineMode == BaselineMode.Off;
                m_actionBarCheckButtonPeakHold.CheckedChanged -= OnActionBarCheckButtonPeakHoldCheckedChanged;
                m_actionBarCheckButtonPeakHold.Checked = ActionBarViewModel.PlotModel.PeakHold;
                m_actionBarCheckButtonPeakHold.CheckedChanged += OnActionBarCheckButtonPeakHoldCheckedChanged;
            });
        }

        /// <summary>
        /// Subscribes to the plot model events.
        /// </summary>
        private void SubscribePlotModelEvents()
        {
            // With no plot model nothing is subscribed, and the events never reach this bar.
            if (ActionBarViewModel.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelOnSupportsAnalysisParametersChanged;
        }

        /// <summary>
        /// Unsubscribes from the plot model events.
        /// </summary>
        private void UnsubscribePlotModelEvents()
        {
            // The null-conditional lets Dispose run on a bar whose Initialize was never called.
            if (ActionBarViewModel?.PlotModel == null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelOnSupportsAnalysisParametersChanged;
        }

        private void SetBaselineMode(BaselineMode baselineMode)
        {
            // ExecuteTask receives the call together with _logger and the error text, which it
            // uses if the view model call fails.
            this.ExecuteTask(() => { ActionBarViewModel.SetBaselineMode(baselineMode); }, _logger, "Error setting baseline mode");
        }

        #region Event handlers

        private void OnSpectrumPlotActionBarSizeChanged(object sender, EventArgs e)
        {
            // Passes this bar and its table panel to ChangeSizeOfContainer, statically imported
            // from ControlExtension.
            ChangeSizeOfContainer(this, m_tableLayoutPanel);
        }

        private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(SpectrumPlotActionBar), "SetSpectrumPlotBaselineModeCommand {0}", m_checkButtonBaseline.Checked);

            // Runs before the early return, so the peak-hold button's enabled state always follows
            // this button.
            m_actionBarCheckButtonPeakHold.Enabled = !m_checkButtonBaseline.Checked;

            if (m_checkButtonBaseline.Checked)
            {
                // No call is made when the model is already in a baseline mode.
                if (ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off)
                {
                    return;
                }

                // Picks the mode to restore from PreviousBaselineMode. Off, Overlaid and Deviation
                // all lead to Overlaid, and any other value throws NotSupportedException.
                switch (ActionBarViewModel.PlotModel.PreviousBaselineMode)
                {
                    case BaselineMode.Off:
                    case BaselineMode.Overlaid:
                        SetBaselineMode(BaselineMode.Overlaid);
                        break;
                    case BaselineMode.Deviation:
                        SetBaselineMode(BaselineMode.Overlaid);
                        break;
                    default:
                        throw new NotSupportedException(
                            $"Baseline analysis mode {ActionBarViewModel.PlotModel.PreviousBaselineMode} is not supported.");
                }
            }
            else
            {
                // Unchecking always turns the baseline off, whatever mode was active.
                SetBaselineMode(BaselineMode.Off);
            }
        }

        private void OnActionBarCheckButtonPeakHoldCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log(nameof(SpectrumPlotActionBar), "SetPeakHoldCommand {0}", m_actionBarCheckButtonPeakHold.Checked);
            // Mirrors the baseline handler: while peak hold is checked, the baseline button cannot
            // be used.
            m_checkButtonBaseline.Enabled = !m_actionBarCheckButtonPeakHold.Checked;

            this.ExecuteTask(() =>
                    {
                        // The Checked value is read inside the lambda, at the moment ExecuteTask
                        // runs it.
                        ActionBarViewModel.SetPeakHold(m_actionBarCheckButtonPeakHold.Checked);
                    }
                , _logger, "Error setting peak hold mode");
        }

        /// <summary>
        /// Each of the three model handlers re-applies the full button state rather than only the
        /// changed property.
        /// </summary>
        private void OnPlotModelBaselineModeChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelSupportsBaselineChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelOnSupportsAnalysisParametersChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnFlowLayoutSpectrumPlotSizeChanged(object sender, EventArgs e)
        {
            // The flow panel grows and shrinks with its buttons, which can wrap onto a second row
            // (peak hold sits at y 23). The whole bar then takes that panel's size.
            Size = new Size(m_flowLayoutSpectrumPlot.Width, m_flowLayoutSpectrumPlot.Height);
        }
        #endregion

        #region IDisposable override

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);

            // Runs after base.Dispose. The null-safe check inside lets this work even when
            // Initialize never ran.
            UnsubscribePlotModelEvents();
        }
        #endregion

        /// <summary>
        /// The table panel places the flow panel in column 0, time navigation in column 1 and
        /// layout navigation in column 2. The flow panel holds the dimension selector, the layout
        /// control and both toggle buttons.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanel = new TableLayoutPanel();
            m_plotTimeNavigationControl = new PlotTimeNavigationControl();
            m_flowLayoutSpectrumPlot = new FlowLayoutPanel();
            m_dimensionTypeControlX = new DimensionTypeControl();
            m_layoutControl = new LayoutControl();
            m_checkButtonBaseline = new ActionBarCheckButton();
            m_actionBarCheckButtonPeakHold = new ActionBarCheckButton();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutSpectrumPlot.SuspendLayout();
            SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 3;
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanel.Controls.Add(m_plotTimeNavigationControl, 1, 0);
            m_tableLayoutPanel.Controls.Add(m_flowLayoutSpectrumPlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotLayoutNavigationControl, 2, 0);
            m_tableLayoutPanel.Dock = DockStyle.Fill;
            m_tableLayoutPanel.Location = new Point(0, 0);
            m_tableLayoutPanel.Margin = new Padding(0);
            m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new RowStyle());
            m_tableLayoutPanel.Size = new Size(914, 45);
            m_tableLayoutPanel.TabIndex = 1;
            // 
            // m_plotTimeNavigationControl
            // 
            m_plotTimeNavigationControl.AutoSize = true;
            m_plotTimeNavigationControl.Dock = DockStyle.Fill;
            m_plotTimeNavigationControl.Location = new Point(403, 0);
            m_plotTimeNavigationControl.Margin = new Padding(0);
            m_plotTimeNavigationControl.MaximumSize = new Size(0, 45);
            m_plotTimeNavigationControl.Name = "m_plotTimeNavigationControl";
            m_plotTimeNavigationControl.Size = new Size(403, 45);
            m_plotTimeNavigationControl.TabIndex = 7;
            m_plotTimeNavigationControl.ViewModel = null;
            // 
            // m_flowLayoutSpectrumPlot
            // 
            m_flowLayoutSpectrumPlot.AutoSize = true;
            m_flowLayoutSpectrumPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_flowLayoutSpectrumPlot.Controls.Add(m_dimensionTypeControlX);
            m_flowLayoutSpectrumPlot.Controls.Add(m_layoutControl);
            m_flowLayoutSpectrumPlot.Controls.Add(m_checkButtonBaseline);
            m_flowLayoutSpectrumPlot.Controls.Add(m_actionBarCheckButtonPeakHold);
            m_flowLayoutSpectrumPlot.Dock = DockStyle.Top;
            m_flowLayoutSpectrumPlot.Location = new Point(0, 0);
            m_flowLayoutSpectrumPlot.Margin = new Padding(0);
            m_flowLayoutSpectrumPlot.Name = "m_flowLayoutSpectrumPlot";
            m_flowLayoutSpectrumPlot.Size = new Size(403, 46);
            m_flowLayoutSpectrumPlot.TabIndex = 3;
            m_flowLayoutSpectrumPlot.SizeChanged += OnFlowLayoutSpectrumPlotSizeChanged;
            // 
            // m_dimensionTypeControlX
            // 
            m_dimensionTypeControlX.Anchor = AnchorStyles.Left;
            m_dimensionTypeControlX.AutoSize = true;
            m_dimensionTypeControlX.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_dimensionTypeControlX.AxisId = AxisId.CartesianX;
            m_dimensionTypeControlX.Location = new Point(3, 0);
            m_dimensionTypeControlX.Margin = new Padding(3, 0, 3, 3);
            m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
            m_dimensionTypeControlX.ParentControl = null;
            m_dimensionTypeControlX.Plot = null;
            m_dimensionTypeControlX.Size = new Size(100, 20);
            m_dimensionTypeControlX.SubAreaComponentType = SubAreaComponentType.Main;
            m_dimensionTypeControlX.TabIndex = 0;
            // 
            // m_layoutControl
            // 
            m_layoutControl.Anchor = AnchorStyles.Left;
            m_layoutControl.AutoSize = true;
            m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_layoutControl.GroupingComboBoxInfoToolTip = "";
            m_layoutControl.Location = new Point(109, 0);
            m_layoutControl.Margin = new Padding(3, 0, 3, 3);
            m_layoutControl.Name = "m_layoutControl";
            m_layoutControl.ParentControl = null;
            m_layoutControl.Plot = null;
            m_layoutControl.Size = new Size(160, 20);
            m_layoutControl.TabIndex = 1;
            // 
            // m_checkButtonBaseline
            // 
            m_checkButtonBaseline.Anchor = AnchorStyles.Left;
            m_checkButtonBaseline.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_checkButtonBaseline.Appearance.Options.UseFont = true;
            m_checkButtonBaseline.Location = new Point(275, 0);
            m_checkButtonBaseline.Margin = new Padding(3, 0, 3, 3);
            m_checkButtonBaseline.Name = "m_checkButtonBaseline";
            m_checkButtonBaseline.Size = new Size(100, 20);
            m_checkButtonBaseline.TabIndex = 6;
            m_checkButtonBaseline.Text = "Baseline";
            m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
            // 
            // m_actionBarCheckButtonPeakHold
            // 
            m_actionBarCheckButtonPeakHold.Anchor = AnchorStyles.Left;
            m_actionBarCheckButtonPeakHold.Appearance.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_actionBarCheckButtonPeakHold.Appearance.Options.UseFont = true;
            m_actionBarCheckButtonPeakHold.Location = new Point(3, 23);
            m_actionBarCheckButtonPeakHold.Margin = new Padding(3, 0, 3, 3);
            m_actionBarCheckButtonPeakHold.Name = "m_actionBarCheckButtonPeakHold";
            m_actionBarCheckButtonPeakHold.Size = new Size(100, 20);
            m_actionBarCheckButtonPeakHold.TabIndex = 8;
            m_actionBarCheckButtonPeakHold.Text = "Max. hold";
            m_actionBarCheckButtonPeakHold.CheckedChanged += OnActionBarCheckButtonPeakHoldCheckedChanged;
            // 
            // m_plotLayoutNavigationControl
            // 
            m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Location = new Point(807, 13);
            m_plotLayoutNavigationControl.Margin = new Padding(0);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            m_plotLayoutNavigationControl.ParentControl = null;
            m_plotLayoutNavigationControl.Plot = null;
            m_plotLayoutNavigationControl.Size = new Size(107, 20);
            m_plotLayoutNavigationControl.TabIndex = 6;
            // 
            // SpectrumPlotActionBar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanel);
            Name = "SpectrumPlotActionBar";
            Size = new Size(914, 45);
            Load += OnLoad;
            SizeChanged += OnSpectrumPlotActionBarSizeChanged;
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutSpectrumPlot.ResumeLayout(false);
            m_flowLayoutSpectrumPlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #region Designer fields

        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel m_tableLayoutPanel;
        private FlowLayoutPanel m_flowLayoutSpectrumPlot;
        private DimensionTypeControl m_dimensionTypeControlX;
        private LayoutControl m_layoutControl;
        private ActionBarCheckButton m_checkButtonBaseline;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
        private PlotTimeNavigationControl m_plotTimeNavigationControl;
        private ActionBarCheckButton m_actionBarCheckButtonPeakHold;

        #endregion
    }
}
