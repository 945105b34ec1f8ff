/*
 * A toolbar control for a table plot, holding a display-mode selector, three toggle buttons
 * (slow-roll compensation, zero gap, baseline) and a time-navigation control. Initialize binds it
 * to a plot and a view model, copies the model state into the buttons, then subscribes to the
 * model's change events so later changes refresh them. User toggles flow the other way: each
 * handler logs the action and runs the matching view-model call through ExecuteTask.
 * ApplyModelToView detaches each CheckedChanged handler while it sets Checked, so syncing from the
 * model is not treated as a user click. Dispose drops the model subscriptions.
 */
using System;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot {
    public class TablePlotActionBar : DevExpress.XtraEditors.XtraUserControl {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutTablePlot;
        private ActionBarCheckButton m_checkButtonBaseline;
        private ActionBarCheckButton m_checkButtonZeroGap;
        private ActionBarCheckButton m_checkButtonCompensation;
        private PlotTimeNavigationControl m_plotTimeNavigationControl;
        private TablePlotDisplayModeControl m_comboBoxDisplayMode;

        public TablePlotActionBarViewModel ActionBarViewModel { get; set; }

        private readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(17576));

        public TablePlotActionBar() {
            InitializeComponent();
            m_plotTimeNavigationControl.PreviousDataToolTip = Properties.Resources.PlotTimeNavigationControl_DisplayPreviousValues;
            m_plotTimeNavigationControl.NextDataToolTip = Properties.Resources.PlotTimeNavigationControl_DisplayNextValues;
        }

        /// <summary>
        /// Must run once after construction: until then ActionBarViewModel is null and the
        /// check-button handlers would dereference it.
        /// </summary>
        internal void Initialize(TablePlot tablePlot, TablePlotActionBarViewModel tablePlotActionBarViewModel) {
            m_comboBoxDisplayMode.Plot = tablePlot;
            ActionBarViewModel = tablePlotActionBarViewModel;

            // The navigation control shares the action bar view model's navigation view model, so
            // setting InterpolateDataItems here changes that shared object.
            m_plotTimeNavigationControl.ViewModel = ActionBarViewModel.PlotTimeNavigationControlViewModel;
            m_plotTimeNavigationControl.ViewModel.InterpolateDataItems = true;

            // The view is filled before subscribing, so an event raised in between only triggers a
            // redundant refresh.
            ApplyModelToView();
            SubscribePlotModelEvents();
        }

        /// <summary>
        /// Rebuilds all three buttons from PlotModel on every call, via BeginInvokeInMainThread.
        /// Compensation and zero gap are both shown only when SupportsAnalysisParameters is true.
        /// </summary>
        void ApplyModelToView() {
            this.BeginInvokeInMainThread(() => {
                                         m_checkButtonCompensation.Visible = ActionBarViewModel.PlotModel.SupportsAnalysisParameters;
                                         m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;
                                         m_checkButtonZeroGap.Visible = ActionBarViewModel.PlotModel.SupportsAnalysisParameters;

                                         // Each handler is removed before Checked is set and
                                         // re-added after, so a model-driven change does not log a
                                         // user action or call back into the view model.
                                         m_checkButtonCompensation.CheckedChanged -= OnCheckButtonCompensationCheckChanged;
                                         m_checkButtonCompensation.Checked = ActionBarViewModel.PlotModel.ApplySlowRollCompensation;
                                         m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;

                                         m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
                                         // Checked only when the mode is not Off and baseline is
                                         // supported, e.g. mode Overlaid with SupportsBaseline
                                         // false shows unchecked.
                                         m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off &&
                                                                         ActionBarViewModel.PlotModel.SupportsBaseline;
                                         m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;

                                         m_checkButtonZeroGap.CheckedChanged -= OnCheckButtonZeroGapCheckedChanged;
                                         m_checkButtonZeroGap.Checked = ActionBarViewModel.PlotModel.ZeroGap;
                                         m_checkButtonZeroGap.CheckedChanged += OnCheckButtonZeroGapCheckedChanged;
                                         });
        }

        void SubscribePlotModelEvents() {
            // Without a model nothing is subscribed, so the buttons keep the state from the first
            // ApplyModelToView.
            if (ActionBarViewModel.PlotModel == null) {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelOnSupportsAnalysisParametersChanged;
            ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
            ActionBarViewModel.PlotModel.ZeroGapChanged += OnPlotModelZeroGapChanged;
        }

        void UnsubscribePlotModelEvents() {
            // The null-conditional covers Dispose running on a bar whose Initialize was never
            // called.
            if (ActionBarViewModel?.PlotModel == null) {
                return;
            }

            ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelOnSupportsAnalysisParametersChanged;
            ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
            ActionBarViewModel.PlotModel.ZeroGapChanged -= OnPlotModelZeroGapChanged;
        }

        void SetBaselineMode(BaselineMode baselineMode) {
            this.ExecuteTask(() => ActionBarViewModel.SetBaselineMode(baselineMode), _logger, StringTable.Get(17726), true, null);
        }

        void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e) {
            UserActionLogger.Log(StringTable.Get(17787), StringTable.Get(17816), m_checkButtonBaseline.Checked);
            // The toggle maps only to two modes: checked gives Overlaid, unchecked gives Off.
            SetBaselineMode(m_checkButtonBaseline.Checked ? BaselineMode.Overlaid : BaselineMode.Off);
        }

        void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e) {
            UserActionLogger.Log(StringTable.Get(17829), StringTable.Get(17866), m_checkButtonCompensation.Checked);
            this.ExecuteTask(() => ActionBarViewModel.ApplySlowRollCompensation(m_checkButtonCompensation.Checked), _logger, StringTable.Get(23221), true, null);
        }

        void OnCheckButtonZeroGapCheckedChanged(object sender, EventArgs e) {
            UserActionLogger.Log(StringTable.Get(23334), StringTable.Get(23479), m_checkButtonZeroGap.Checked);
            this.ExecuteTask(() => ActionBarViewModel.SetZeroGap(m_checkButtonZeroGap.Checked), _logger, StringTable.Get(23489), true, null);
        }

        /// <summary>
        /// All five model handlers refresh the whole bar rather than the one changed property.
        /// </summary>
        void OnPlotModelBaselineModeChanged(object sender, EventArgs eventArgs) {
            ApplyModelToView();
        }

        void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs) {
            ApplyModelToView();
        }

        void OnPlotModelOnSupportsAnalysisParametersChanged(object sender, EventArgs eventArgs) {
            ApplyModelToView();
        }

        void OnPlotModelApplySlowRollCompensationChanged(TablePlotModel sender, EventArgs args) {
            ApplyModelToView();
        }

        void OnPlotModelZeroGapChanged(TablePlotModel sender, EventArgs args) {
            ApplyModelToView();
        }

        void OnFlowLayoutTablePlotSizeChanged(object sender, EventArgs e) {
            // Keeps the control's size equal to the auto-sizing flow panel, so the bar grows or
            // shrinks as buttons are hidden or shown.
            Size = new System.Drawing.Size(m_flowLayoutTablePlot.Width, m_flowLayoutTablePlot.Height);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Runs after base.Dispose, and only reaches the model if Initialize set a view model
            // with a model.
            UnsubscribePlotModelEvents();
        }

        /// <summary>
        /// Builds the layout: the flow panel with the selector and buttons sits in table column 0,
        /// the navigation control in column 1. The CheckedChanged handlers are attached here
        /// already, so the first ApplyModelToView's remove-then-add leaves exactly one of each.
        /// </summary>
        void InitializeComponent() {
            m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            m_flowLayoutTablePlot = new System.Windows.Forms.FlowLayoutPanel();
            m_comboBoxDisplayMode = new TablePlotDisplayModeControl();
            m_checkButtonCompensation = new ActionBarCheckButton();
            m_checkButtonZeroGap = new ActionBarCheckButton();
            m_checkButtonBaseline = new ActionBarCheckButton();
            m_plotTimeNavigationControl = new PlotTimeNavigationControl();
            m_tableLayoutPanel.SuspendLayout();
            m_flowLayoutTablePlot.SuspendLayout();
            SuspendLayout();
            //
            // m_tableLayoutPanel
            //
            m_tableLayoutPanel.AutoSize = true;
            m_tableLayoutPanel.ColumnCount = 2;
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            m_tableLayoutPanel.Controls.Add(m_flowLayoutTablePlot, 0, 0);
            m_tableLayoutPanel.Controls.Add(m_plotTimeNavigationControl, 1, 0);
            m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            m_tableLayoutPanel.Name = StringTable.Get(22564);
            m_tableLayoutPanel.RowCount = 1;
            m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutPanel.Size = new System.Drawing.Size(1009, 25);
            m_tableLayoutPanel.TabIndex = 1;
            //
            // m_flowLayoutTablePlot
            //
            m_flowLayoutTablePlot.AutoSize = true;
            m_flowLayoutTablePlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_flowLayoutTablePlot.Controls.Add(m_comboBoxDisplayMode);
            m_flowLayoutTablePlot.Controls.Add(m_checkButtonCompensation);
            m_flowLayoutTablePlot.Controls.Add(m_checkButtonZeroGap);
            m_flowLayoutTablePlot.Controls.Add(m_checkButtonBaseline);
            m_flowLayoutTablePlot.Dock = System.Windows.Forms.DockStyle.Top;
            m_flowLayoutTablePlot.Location = new System.Drawing.Point(0, 0);
            m_flowLayoutTablePlot.Margin = new System.Windows.Forms.Padding(0);
            m_flowLayoutTablePlot.Name = StringTable.Get(22609);
            m_flowLayoutTablePlot.Size = new System.Drawing.Size(504, 23);
            m_flowLayoutTablePlot.TabIndex = 3;
            m_flowLayoutTablePlot.SizeChanged += OnFlowLayoutTablePlotSizeChanged;
            //
            // m_comboBoxDisplayMode
            //
            m_comboBoxDisplayMode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_comboBoxDisplayMode.Appearance.Font = new System.Drawing.Font(StringTable.Get(22655), 8.25F, System.Drawing.FontStyle.Regular,
                                                                            System.Drawing.GraphicsUnit.Point, 0);
            m_comboBoxDisplayMode.Appearance.Options.UseFont = true;
            m_comboBoxDisplayMode.AutoSize = true;
            m_comboBoxDisplayMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_comboBoxDisplayMode.Location = new System.Drawing.Point(3, 0);
            m_comboBoxDisplayMode.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_comboBoxDisplayMode.Name = StringTable.Get(22690);
            m_comboBoxDisplayMode.Plot = null;
            m_comboBoxDisplayMode.Size = new System.Drawing.Size(140, 20);
            m_comboBoxDisplayMode.TabIndex = 6;
            //
            // m_checkButtonCompensation
            //
            m_checkButtonCompensation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_checkButtonCompensation.Appearance.Font = new System.Drawing.Font(StringTable.Get(22655), 8.25F,
                                                                                System.Drawing.FontStyle.Regular,
                                                                                System.Drawing.GraphicsUnit.Point, 0);
            m_checkButtonCompensation.Appearance.Options.UseFont = true;
            m_checkButtonCompensation.Location = new System.Drawing.Point(149, 0);
            m_checkButtonCompensation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonCompensation.Name = StringTable.Get(22761);
            m_checkButtonCompensation.Size = new System.Drawing.Size(100, 20);
            m_checkButtonCompensation.TabIndex = 2;
            m_checkButtonCompensation.Text = StringTable.Get(22895);
            m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;
            //
            // m_checkButtonZeroGap
            //
            m_checkButtonZeroGap.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_checkButtonZeroGap.Appearance.Font = new System.Drawing.Font(StringTable.Get(22655), 8.25F,
                                                                           System.Drawing.FontStyle.Regular,
                                                                           System.Drawing.GraphicsUnit.Point, 0);
            m_checkButtonZeroGap.Appearance.Options.UseFont = true;
            m_checkButtonZeroGap.Location = new System.Drawing.Point(255, 0);
            m_checkButtonZeroGap.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonZeroGap.Name = StringTable.Get(23873);
            m_checkButtonZeroGap.Size = new System.Drawing.Size(100, 20);
            m_checkButtonZeroGap.TabIndex = 2;
            m_checkButtonZeroGap.Text = StringTable.Get(23954);
            m_checkButtonZeroGap.CheckedChanged += OnCheckButtonZeroGapCheckedChanged;
            //
            // m_checkButtonBaseline
            //
            m_checkButtonBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
            m_checkButtonBaseline.Appearance.Font = new System.Drawing.Font(StringTable.Get(22655), 8.25F,
                                                                            System.Drawing.FontStyle.Regular,
                                                                            System.Drawing.GraphicsUnit.Point, 0);
            m_checkButtonBaseline.Appearance.Options.UseFont = true;
            m_checkButtonBaseline.Location = new System.Drawing.Point(361, 0);
            m_checkButtonBaseline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonBaseline.Name = StringTable.Get(21016);
            m_checkButtonBaseline.Size = new System.Drawing.Size(100, 20);
            m_checkButtonBaseline.TabIndex = 4;
            m_checkButtonBaseline.Text = StringTable.Get(20998);
            m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
            //
            // m_plotTimeNavigationControl
            //
            m_plotTimeNavigationControl.AutoSize = true;
            m_plotTimeNavigationControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_plotTimeNavigationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            m_plotTimeNavigationControl.Location = new System.Drawing.Point(504, 0);
            m_plotTimeNavigationControl.Margin = new System.Windows.Forms.Padding(0);
            m_plotTimeNavigationControl.MaximumSize = new System.Drawing.Size(0, 45);
            m_plotTimeNavigationControl.Name = StringTable.Get(21049);
            m_plotTimeNavigationControl.Size = new System.Drawing.Size(505, 25);
            m_plotTimeNavigationControl.TabIndex = 5;
            m_plotTimeNavigationControl.ViewModel = null;
            //
            // TablePlotActionBar
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(m_tableLayoutPanel);
            Name = StringTable.Get(21085);
            Size = new System.Drawing.Size(1009, 25);
            m_tableLayoutPanel.ResumeLayout(false);
            m_tableLayoutPanel.PerformLayout();
            m_flowLayoutTablePlot.ResumeLayout(false);
            m_flowLayoutTablePlot.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
