/*
 * Action bar control for a trend plot that keeps its Compensation and Baseline check buttons in
 * step with the plot model held by a TrendPlotActionBarViewModel. Initialize hands the plot to the
 * three child controls, stores the view model, copies model state into the buttons and then
 * subscribes to four model change events. User toggles flow from a button handler through the view
 * model into the model. Model change events flow back, each calling ApplyModelToView to refresh
 * both buttons. Dispose removes those model subscriptions.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot {

    public class TrendPlotActionBar : XtraUserControl
    {
        /// <summary>
        /// Handed to every ExecuteTask call in this class.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger();

        public TrendPlotActionBar()
        {
            InitializeComponent();

            // InitializeComponent sets ParentControl to null on these three children, so it is
            // assigned here afterwards.
            m_dimensionTypeControlX.ParentControl = this;
            m_layoutControl.ParentControl = this;
            m_plotLayoutNavigationControl.ParentControl = this;
        }

        /// <summary>
        /// Must run before the user toggles a button, because both CheckedChanged handlers,
        /// attached in InitializeComponent, read ActionBarViewModel. The view model is stored first
        /// because ApplyModelToView and the subscription both read it.
        /// </summary>
        public void Initialize(TrendPlot trendPlot, TrendPlotActionBarViewModel trendPlotActionBarViewModel)
        {
            m_layoutControl.Plot = trendPlot;
            m_dimensionTypeControlX.Plot = trendPlot;
            m_plotLayoutNavigationControl.Plot = trendPlot;
            ActionBarViewModel = trendPlotActionBarViewModel;
            ApplyModelToView();

            SubscribePlotModelEvents();
        }

        /// <summary>
        /// Dispose unsubscribes through this property, so it should still hold the view model
        /// passed to Initialize.
        /// </summary>
        public TrendPlotActionBarViewModel ActionBarViewModel { get; set; }

        private void ApplyModelToView()
        {
            this.BeginInvokeInMainThread(() =>
            {
                // Button visibility follows the model's support flags.
                m_checkButtonCompensation.Visible = ActionBarViewModel.PlotModel.SupportsAnalysisParameters;
                m_checkButtonBaseline.Visible = ActionBarViewModel.PlotModel.SupportsBaseline;

                // Each handler is detached while Checked is set and reattached afterwards. Copying
                // model state into a button therefore does not fire the user handler and write the
                // value back into the model.
                m_checkButtonCompensation.CheckedChanged -= OnCheckButtonCompensationCheckChanged;
                m_checkButtonCompensation.Checked = ActionBarViewModel.PlotModel.ApplySlowRollCompensation;
                m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;

                m_checkButtonBaseline.CheckedChanged -= OnCheckButtonBaselineCheckedChanged;
                // The button shows as checked only if the mode is not Off and baseline is
                // supported. For example, Deviation with SupportsBaseline false shows unchecked.
                m_checkButtonBaseline.Checked = ActionBarViewModel.PlotModel.BaselineMode != BaselineMode.Off &&
                                                ActionBarViewModel.PlotModel.SupportsBaseline;
                m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
            });
        }

        private void SubscribePlotModelEvents()
        {
            if (ActionBarViewModel.PlotModel is null)
            {
                return;
            }

            // All four events lead to ApplyModelToView, which rereads every flag rather than only
            // the one that changed.
            ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged += OnPlotModelApplySlowRollCompensationChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelOnSupportsAnalysisParametersChanged;
            ActionBarViewModel.PlotModel.BaselineModeChanged += OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged += OnPlotModelSupportsBaselineChanged;
        }

        private void UnsubscribePlotModelEvents()
        {
            // The null-conditional also covers disposal of a control whose Initialize never ran.
            if (ActionBarViewModel?.PlotModel is null)
            {
                return;
            }

            ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged -= OnPlotModelApplySlowRollCompensationChanged;
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelOnSupportsAnalysisParametersChanged;
            ActionBarViewModel.PlotModel.BaselineModeChanged -= OnPlotModelBaselineModeChanged;
            ActionBarViewModel.PlotModel.SupportsBaselineChanged -= OnPlotModelSupportsBaselineChanged;
        }

        private void SetBaselineMode(BaselineMode baselineMode)
        {
            // Baseline changes go through ExecuteTask with this control's logger, like the
            // compensation toggle.
            this.ExecuteTask(() => ActionBarViewModel.SetBaselineMode(baselineMode), _logger);
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Ensure checkbutton members of the FlowLayout have the same height
            m_checkButtonBaseline.Height = m_dimensionTypeControlX.Height;
            m_checkButtonCompensation.Height = m_dimensionTypeControlX.Height;
        }

        private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("User: Update ApplySlowRollCompensation for all plots in graph.", "New value: {0}",
                m_checkButtonCompensation.Checked);

            // The user action is logged first, then the new checked state goes to the view model
            // through ExecuteTask.
            this.ExecuteTask(() => ActionBarViewModel.ApplySlowRollCompensation(m_checkButtonCompensation.Checked), _logger);
        }

        private void OnCheckButtonBaselineCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("User: Update baseline mode for all plots in graph.", "New value: {0}",
                 m_checkButtonBaseline.Checked);

            // Checking the button changes the model only while its mode is still Off; if a mode is
            // already set, nothing is sent. Unchecking sends Off regardless of the current mode.
            if (m_checkButtonBaseline.Checked)
            {
                // check if baseline has been turned on by user
                if (ActionBarViewModel.PlotModel.BaselineMode == BaselineMode.Off)
                {   
                    switch (ActionBarViewModel.PlotModel.PreviousBaselineMode)                    
                    {
                        case BaselineMode.Off:
                            // Configure trend to default baseline mode in case we switch from another plot type to a trend plot
                            SetBaselineMode(BaselineMode.Deviation);
                            break;
                        case BaselineMode.Deviation or BaselineMode.Deviation:
                            // Set baseline to previous (valid) baseline mode
                            SetBaselineMode(ActionBarViewModel.PlotModel.PreviousBaselineMode);
                            break;
                        // A previous mode not matched by the cases above throws
                        // NotSupportedException from this handler instead of changing the model.
                        default:
                            throw new NotSupportedException($"Baseline option {ActionBarViewModel.PlotModel.PreviousBaselineMode} is not supported");
                    }
                }   
            }
            else
            {
                SetBaselineMode(BaselineMode.Off);
            }
        }

        /// <summary>
        /// This and the three handlers below only refresh the whole view from the model.
        /// </summary>
        private void OnPlotModelApplySlowRollCompensationChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelOnSupportsAnalysisParametersChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }
        private void OnPlotModelBaselineModeChanged(object sender, EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnPlotModelSupportsBaselineChanged(object sender, System.EventArgs eventArgs)
        {
            ApplyModelToView();
        }

        private void OnFlowLayoutTrendPlotSizeChanged(object sender, EventArgs e)
        {
            // Keeps the control's own size equal to the flow panel's, which grows and shrinks with
            // its visible buttons.
            Size = new System.Drawing.Size(m_flowLayoutTrendPlot.Width, m_flowLayoutTrendPlot.Height);           
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
            // Detaches the four model handlers so the plot model no longer calls into this control
            // after disposal.
            UnsubscribePlotModelEvents();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_flowLayoutTrendPlot = new System.Windows.Forms.FlowLayoutPanel();
            m_tableLayoutSpliter = new System.Windows.Forms.TableLayoutPanel();
            m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
            m_dimensionTypeControlX = new ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl();
            m_layoutControl = new ch.AlraBex.Lantaria.Client.Plot.LayoutControl();
            m_checkButtonCompensation = new ActionBarCheckButton();
            m_checkButtonBaseline = new ActionBarCheckButton();
            m_flowLayoutTrendPlot.SuspendLayout();
            m_tableLayoutSpliter.SuspendLayout();
            SuspendLayout();
            // 
            // m_flowLayoutTrendPlot
            // 
            m_flowLayoutTrendPlot.AutoSize = true;
            m_flowLayoutTrendPlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_flowLayoutTrendPlot.Controls.Add(m_dimensionTypeControlX);
            m_flowLayoutTrendPlot.Controls.Add(m_layoutControl);
            m_flowLayoutTrendPlot.Controls.Add(m_checkButtonCompensation);
            m_flowLayoutTrendPlot.Controls.Add(m_checkButtonBaseline);
            m_flowLayoutTrendPlot.Dock = DockStyle.Top;
            m_flowLayoutTrendPlot.Location = new System.Drawing.Point(0, 0);
            m_flowLayoutTrendPlot.Margin = new System.Windows.Forms.Padding(0);
            m_flowLayoutTrendPlot.Name = "m_flowLayoutTrendPlot";
            m_flowLayoutTrendPlot.Size = new System.Drawing.Size(166, 92);
            m_flowLayoutTrendPlot.TabIndex = 2;
            m_flowLayoutTrendPlot.SizeChanged += OnFlowLayoutTrendPlotSizeChanged;
            // 
            // m_tableLayoutSpliter
            // 
            m_tableLayoutSpliter.AutoSize = true;
            m_tableLayoutSpliter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_tableLayoutSpliter.ColumnCount = 2;
            m_tableLayoutSpliter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            m_tableLayoutSpliter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            m_tableLayoutSpliter.Controls.Add(m_plotLayoutNavigationControl, 1, 0);
            m_tableLayoutSpliter.Controls.Add(m_flowLayoutTrendPlot, 0, 0);
            m_tableLayoutSpliter.Dock = DockStyle.Fill;
            m_tableLayoutSpliter.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutSpliter.Name = "m_tableLayoutSpliter";
            m_tableLayoutSpliter.RowCount = 1;
            m_tableLayoutSpliter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            m_tableLayoutSpliter.Size = new System.Drawing.Size(279, 92);
            m_tableLayoutSpliter.TabIndex = 3;
            // 
            // m_plotLayoutNavigationControl
            // 
            m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
            m_plotLayoutNavigationControl.AutoSize = true;
            m_plotLayoutNavigationControl.Location = new System.Drawing.Point(169, 34);
            m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
            m_plotLayoutNavigationControl.ParentControl = null;
            m_plotLayoutNavigationControl.Plot = null;
            m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
            m_plotLayoutNavigationControl.TabIndex = 6;
            // 
            // m_dimensionTypeControlX
            // 
            m_dimensionTypeControlX.Anchor = AnchorStyles.Left;
            m_dimensionTypeControlX.AutoSize = true;
            m_dimensionTypeControlX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_dimensionTypeControlX.AxisId = Client.AxisSystem.AxisId.CartesianX;
            m_dimensionTypeControlX.Location = new System.Drawing.Point(3, 0);
            m_dimensionTypeControlX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
            m_dimensionTypeControlX.ParentControl = null;
            m_dimensionTypeControlX.Plot = null;
            m_dimensionTypeControlX.Size = new System.Drawing.Size(100, 20);
            m_dimensionTypeControlX.SubAreaComponentType = Client.AxisSystem.SubAreaComponentType.SpectrumAmplitude;
            m_dimensionTypeControlX.TabIndex = 0;
            // 
            // m_layoutControl
            // 
            m_layoutControl.Anchor = AnchorStyles.Left;
            m_layoutControl.AutoSize = true;
            m_layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            m_layoutControl.GroupingComboBoxInfoToolTip = "";
            m_layoutControl.Location = new System.Drawing.Point(3, 23);
            m_layoutControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_layoutControl.Name = "m_layoutControl";
            m_layoutControl.ParentControl = null;
            m_layoutControl.Plot = null;
            m_layoutControl.Size = new System.Drawing.Size(160, 20);
            m_layoutControl.TabIndex = 1;
            // 
            //  m_checkButtonCompensation
            // 
            m_checkButtonCompensation.Anchor = AnchorStyles.Left;
            m_checkButtonCompensation.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_checkButtonCompensation.Appearance.Options.UseFont = true;
            m_checkButtonCompensation.Location = new System.Drawing.Point(3, 46);
            m_checkButtonCompensation.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonCompensation.Name = "m_checkButtonCompensation";
            m_checkButtonCompensation.Size = new System.Drawing.Size(100, 20);
            m_checkButtonCompensation.TabIndex = 4;
            m_checkButtonCompensation.Text = "Compensation";
            m_checkButtonCompensation.CheckedChanged += OnCheckButtonCompensationCheckChanged;
            // 
            // m_checkButtonBaseline
            // 
            m_checkButtonBaseline.Anchor = AnchorStyles.Left;
            m_checkButtonBaseline.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_checkButtonBaseline.Appearance.Options.UseFont = true;
            m_checkButtonBaseline.Location = new System.Drawing.Point(3, 69);
            m_checkButtonBaseline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            m_checkButtonBaseline.Name = "m_checkButtonBaseline";
            m_checkButtonBaseline.Size = new System.Drawing.Size(100, 20);
            m_checkButtonBaseline.TabIndex = 5;
            m_checkButtonBaseline.Text = "Baseline";
            m_checkButtonBaseline.CheckedChanged += OnCheckButtonBaselineCheckedChanged;
            // 
            // TrendPlotActionBar
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;            
            Controls.Add(m_tableLayoutSpliter);
            Name = "TrendPlotActionBar";
            Size = new System.Drawing.Size(279, 92);
            Load += OnLoad;
            m_flowLayoutTrendPlot.ResumeLayout(false);
            m_flowLayoutTrendPlot.PerformLayout();
            m_tableLayoutSpliter.ResumeLayout(false);
            m_tableLayoutSpliter.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private DimensionTypeControl m_dimensionTypeControlX;
        private LayoutControl m_layoutControl;
        private System.ComponentModel.IContainer components;
        private ActionBarCheckButton m_checkButtonCompensation;
        private ActionBarCheckButton m_checkButtonBaseline;
        private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
        private System.Windows.Forms.FlowLayoutPanel m_flowLayoutTrendPlot;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutSpliter;
    }

    #endregion
}
