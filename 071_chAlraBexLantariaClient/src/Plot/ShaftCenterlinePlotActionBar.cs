/*
 * A WinForms/DevExpress action bar for the shaft centerline plot that holds a dimension selector,
 * a layout control, a navigation control and check buttons for trends, zero gap and baseline.
 * Initialize hands the plot to the sub-controls, pushes the current plot model state into the
 * buttons, and then subscribes to the model's change events. Button clicks go through the view
 * model, and model changes come back through ApplyModelToView, which rebuilds the whole visible
 * state each time. Dispose removes the model subscriptions again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  /// <summary>
  /// Shaft Centerline Plot Action Bar control class.
  /// </summary>
  public class ShaftCenterlinePlotActionBar : DevExpress.XtraEditors.XtraUserControl
  {

    #region Fields

    /// <summary>
    /// Shared by every ExecuteTask call in this class, so failures from the buttons are logged
    /// under the same category.
    /// </summary>
    private readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("ShaftCenterlinePlot");

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of the class.
    /// </summary>
    public ShaftCenterlinePlotActionBar()
      : base()
    {
      // Set design-time related properties
      this.InitializeComponent();

      // Assign this control as parent control to the create sub-components
      this.m_dimensionTypeControlX.ParentControl = this;
      // These assignments must come after InitializeComponent, because the designer code
      // explicitly sets ParentControl to null on each sub-control.
      this.m_layoutControl.ParentControl = this;
      this.m_plotLayoutNavigationControl.ParentControl = this;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the view model of the action bar.
    /// </summary>
    public ShaftCenterlinePlotActionBarViewModel ActionBarViewModel { get; set; }

    #endregion
    #region Methods

    /// <summary>
    /// Initializes the control with a <see cref="ShaftCenterlinePlot"/> instance and by
    /// overriding the model with the <paramref name="shaftCenterlinePlotActionBarViewModel"/>.
    /// </summary>
    /// <param name="shaftCenterlinePlot">The ShaftCenterlinePlot instance to assign</param>
    /// <param name="shaftCenterlinePlotActionBarViewModel">The view model to overwrite the model of the control</param>
    /// <remarks>
    /// The method is not thread-safe. Callers must ensure that it is called from the main thread.
    /// </remarks>
    public void Initialize(ShaftCenterlinePlot shaftCenterlinePlot,
                           ShaftCenterlinePlotActionBarViewModel shaftCenterlinePlotActionBarViewModel)
    {
      // The view model is stored before anything else because ApplyModelToView and
      // RegisterPlotModelEvents both read its PlotModel.
      this.ActionBarViewModel = shaftCenterlinePlotActionBarViewModel;

      // Set plot for sub-controls
      this.m_layoutControl.Plot = shaftCenterlinePlot;
      // The designer leaves Plot null on the sub-controls, so they have no plot until this method
      // runs.
      this.m_dimensionTypeControlX.Plot = shaftCenterlinePlot;
      this.m_plotLayoutNavigationControl.Plot = shaftCenterlinePlot;

      // The current model state is applied before subscribing, so the buttons match the model
      // before any change notification can arrive.
      this.ApplyModelToView();

      this.RegisterPlotModelEvents();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><b>true</b> if managed resources should be disposed; otherwise, <b>false</b>.</param>
    protected override void Dispose(bool disposing)
    {
      // This runs whether or not disposing is true, so the plot model's events stop holding
      // delegates to this control even on the finalizer path; the null-conditional check in the
      // called method makes it a no-op when Initialize never ran.
      this.UnregisterPlotModelEvents();

      if (disposing)
      {
        if (this.components is not null)
        {
          this.components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Every model event handler funnels into this method, which recomputes visibility, check
    /// states and the grouping tooltip from scratch rather than patching a single value. The work
    /// runs in the delegate passed to BeginInvokeInMainThread, so callers on any path can call it
    /// the same way.
    /// </summary>
    private void ApplyModelToView()
    {
      this.BeginInvokeInMainThread(() =>
      {
        // handle visibility of check buttons

        // baseline button
        this.m_checkButtonBaseline.Visible = this.ActionBarViewModel.PlotModel.SupportsBaseline;

        //zero gap button
        m_checkButtonZeroGap.Visible =
          this.ActionBarViewModel.PlotModel.SupportsAnalysisParameters;

        // trends button
        this.m_checkButtonTrends.CheckedChanged -= this.OnCheckButtonTrendsCheckedChanged;
        // The handler is detached around this assignment so that setting Checked from the model
        // does not count as a user click, which would log a user action and write the same value
        // back to the view model.
        this.m_checkButtonTrends.Checked = this.ActionBarViewModel.PlotModel.TrendsVisible;
        this.m_checkButtonTrends.CheckedChanged += this.OnCheckButtonTrendsCheckedChanged;

        // Zero gap check button
        this.m_checkButtonZeroGap.CheckedChanged -= this.OnCheckButtonZeroGapCheckedChanged;
        // Same detach-set-reattach pattern as the trends button, for the same reason.
        this.m_checkButtonZeroGap.Checked = (this.ActionBarViewModel.PlotModel.ZeroGap);
        this.m_checkButtonZeroGap.CheckedChanged += this.OnCheckButtonZeroGapCheckedChanged;

        // baseline button check mode
        this.m_checkButtonBaseline.CheckedChanged -= this.OnCheckButtonBaselineCheckedChanged;
        // A button that is not supported shows as unchecked: for example, BaselineMode Deviation
        // with SupportsBaseline false gives false, and the button is also hidden above.
        this.m_checkButtonBaseline.Checked = this.ActionBarViewModel.PlotModel.BaselineMode !=
                                             BaselineMode.Off && this.ActionBarViewModel.PlotModel.SupportsBaseline;
        this.m_checkButtonBaseline.CheckedChanged += this.OnCheckButtonBaselineCheckedChanged;

        // handle grouping combobox

        if (this.ActionBarViewModel.PlotModel.DisplayMode is PlotDisplayMode.Overlaid &&
            !this.ActionBarViewModel.PlotModel.CanGroupAll(out IEnumerable<string> warningMessages))
        {
          // only set a grouping info tooltip if grouping other than OneGroup applies
          this.m_layoutControl.GroupingComboBoxInfoToolTip = warningMessages.First();
        }
        else
        {
          // otherwise hide group info tooltip and make it disappear
          this.m_layoutControl.GroupingComboBoxInfoToolTip = string.Empty;
        }
      });
    }

    /// <summary>
    /// Subscribes to fifteen model events, and each handler only calls ApplyModelToView. Several
    /// events share one handler, so the added, removed and all-removed events for the three
    /// overlaid axis-system groupings map to just three methods. Any event added here must also be
    /// removed in UnregisterPlotModelEvents.
    /// </summary>
    private void RegisterPlotModelEvents()
    {
      if (this.ActionBarViewModel.PlotModel is null)
      {
        return;
      }

      // plot model:

      this.ActionBarViewModel.PlotModel.TrendsVisibleChanged += this.OnPlotModelTrendsVisibleChanged;

      // Because the short-circuit && calls CanGroupAll only in overlaid display mode, a change of
      // display mode or of axis-system elements can change the grouping tooltip, which is why
      // those events are observed.
      this.ActionBarViewModel.PlotModel.BaselineModeChanged += this.OnPlotModelBaselineModeChanged;

      this.ActionBarViewModel.PlotModel.SupportsBaselineChanged += this.OnPlotModelSupportsBaselineChanged;

      this.ActionBarViewModel.PlotModel.ZeroGapChanged += this.OnPlotModelZeroGapChanged;

      this.ActionBarViewModel.PlotModel.DisplayModeChanged += this.OnPlotModelDisplayModeChanged;

      // This reuses the display-mode handler because it, too, simply re-applies the whole model;
      // the zero gap button's visibility depends on this flag.
      this.ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged +=
        this.OnPlotModelDisplayModeChanged;

      this.ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded +=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded +=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded +=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved +=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved +=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved +=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;

      this.ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved +=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved +=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved +=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;

    }

    /// <summary>
    /// Mirrors RegisterPlotModelEvents one for one. Removing a delegate that was never added is
    /// harmless for standard events, so it can also be called when registration returned early.
    /// </summary>
    private void UnregisterPlotModelEvents()
    {
      if (this.ActionBarViewModel?.PlotModel == null)
      {
        return;
      }

      // plot model:

      this.ActionBarViewModel.PlotModel.TrendsVisibleChanged -=
        this.OnPlotModelTrendsVisibleChanged;

      this.ActionBarViewModel.PlotModel.BaselineModeChanged -= this.OnPlotModelBaselineModeChanged;

      this.ActionBarViewModel.PlotModel.SupportsBaselineChanged -=
        this.OnPlotModelSupportsBaselineChanged;

      this.ActionBarViewModel.PlotModel.ZeroGapChanged -= this.OnPlotModelZeroGapChanged;

      this.ActionBarViewModel.PlotModel.DisplayModeChanged -= this.OnPlotModelDisplayModeChanged;

      this.ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -=
        this.OnPlotModelDisplayModeChanged;

      this.ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -=
        this.OnPlotModelOverlaidAxisSystemElementsAdded;
      this.ActionBarViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -=
        this.OnPlotModelOverlaidAxisSystemElementsRemoved;

      this.ActionBarViewModel.PlotModel.AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.AllOverlaidOnePerCurveAxisSystemElementsRemoved -=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;
      this.ActionBarViewModel.PlotModel.AllOverlaidSingleAxisSystemElementsRemoved -=
        this.OnPlotModelAllOverlaidAxisSystemElementsRemoved;
    }

    /// <summary>
    /// Used by the baseline button handler so that every baseline change goes through the view
    /// model inside ExecuteTask, with the shared logger and a description of the step.
    /// </summary>
    private void SetBaselineMode(BaselineMode baselineMode)
    {
      this.ExecuteTask(() =>
      {
        this.ActionBarViewModel.SetBaselineMode(baselineMode);

      }, this._logger, "Executing SetBaselineMode", disableDuringExecution: true);
    }

    #endregion Methods

    #region Event Handler

    /// <summary>
    /// This is wired to the Load event of m_dimensionTypeControlX, not of this control, so that
    /// control's height is known when the three check buttons are resized to match it.
    /// </summary>
    private void OnLoad(object sender, EventArgs e)
    {
      // set height of action buttons the same as combobox type  edit
      this.m_checkButtonTrends.Height = this.m_dimensionTypeControlX.Height;
      this.m_checkButtonBaseline.Height = this.m_dimensionTypeControlX.Height;
      this.m_checkButtonZeroGap.Height = this.m_dimensionTypeControlX.Height;
    }

    private void OnCheckButtonTrendsCheckedChanged(object sender, System.EventArgs e)
    {
      UserActionLogger.Log(
        "ShaftCenterlinePlotActionBar.m_checkButtonTrends", "CheckedChanged",
        this.m_checkButtonTrends.Checked);

      // The button's Checked value is read inside the task, and the model change it causes comes
      // back through OnPlotModelTrendsVisibleChanged.
      this.ExecuteTask(() =>
      {
        this.ActionBarViewModel.SetTrendsVisible(this.m_checkButtonTrends.Checked);

      }, this._logger, "Executing m_checkButtonTrends_CheckedChanged", disableDuringExecution: true);
    }

    private void OnPlotModelTrendsVisibleChanged(ShaftCenterlinePlotModel shaftCenterlinePlotModel, EventArgs eventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnCheckButtonBaselineCheckedChanged(object sender, System.EventArgs e)
    {
      UserActionLogger.Log(
        "ShaftCenterlinePlotActionBar.m_checkButtonBaseline", "CheckedChanged",
        this.m_checkButtonBaseline.Checked);

      // Checking restores a baseline mode and unchecking always sets Off. If the model is already
      // in a mode other than Off, checking leaves it unchanged.
      if (this.m_checkButtonBaseline.Checked)
      {
        // if we are currently visible, don't do any change
        if (this.ActionBarViewModel.PlotModel.BaselineMode is not BaselineMode.Off)
        {
          return;
        }

        // The mode chosen depends on the mode in use before the last switch to Off. Tracing it: a
        // previous mode of Off, Overlaid or Deviation each leads to SetBaselineMode(Overlaid). Any
        // other enum value throws NotSupportedException.
        BaselineMode mode = this.ActionBarViewModel.PlotModel.PreviousBaselineMode;
        switch (mode)
        {
          case BaselineMode.Off:
          case BaselineMode.Overlaid:
            this.SetBaselineMode(BaselineMode.Overlaid);
            break;
          case BaselineMode.Deviation:
            this.SetBaselineMode(BaselineMode.Overlaid);
            break;
          default:
            throw new NotSupportedException($"Unknown baseline mode. Got {this.ActionBarViewModel.PlotModel.PreviousBaselineMode}");
        }

        // This return keeps the checked path from falling through to the Off call below.
        return;
      }

      // if not enabled, switch off baseline
      this.SetBaselineMode(BaselineMode.Off);
    }

    private void OnCheckButtonZeroGapCheckedChanged(object sender, System.EventArgs e)
    {

      UserActionLogger.Log(
        "ShaftCenterlinePlotActionBar.m_checkButtonCyberAttack", "CheckedChanged",
        this.m_checkButtonZeroGap.Checked);

      this.ExecuteTask(() =>
      {
        this.ActionBarViewModel.SetZeroGap(this.m_checkButtonZeroGap.Checked);

      }, this._logger, "Executing m_checkButtonZeroGap_CheckedChanged", disableDuringExecution: true);
    }

    /// <summary>
    /// The handlers from here to the end of the region carry no logic of their own and differ only
    /// in the delegate signature each model event needs.
    /// </summary>
    private void OnPlotModelBaselineModeChanged(object sender, EventArgs eventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelSupportsBaselineChanged(object sender, EventArgs eventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelZeroGapChanged(ShaftCenterlinePlotModel sender, EventArgs args)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelDisplayModeChanged(object sender, EventArgs eventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelOverlaidAxisSystemElementsRemoved(object sender,
      Client.AxisSystem.AxisSystemElementsRemovedEventArgs axisSystemElementsRemovedEventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelOverlaidAxisSystemElementsAdded(object sender,
      Client.AxisSystem.AxisSystemElementsAddedEventArgs axisSystemElementsAddedEventArgs)
    {
      this.ApplyModelToView();
    }

    private void OnPlotModelAllOverlaidAxisSystemElementsRemoved(object sender, EventArgs e)
    {
      this.ApplyModelToView();
    }

    /// <summary>
    /// The flow panel auto-sizes with GrowAndShrink, so when ApplyModelToView hides a button, the
    /// panel shrinks and this resizes the whole action bar to the panel's new width and height.
    /// </summary>
    private void OnFlowLayoutShaftCenterlinePlotSizeChanged(object sender, EventArgs e)
    {
      // do auto fit width of user control
      this.Size = new Size(this.m_flowLayoutShaftCenterlinePlot.Width, this.m_flowLayoutShaftCenterlinePlot.Height);
    }

    #endregion Event Handler

    #region Designer Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.m_flowLayoutShaftCenterlinePlot = new System.Windows.Forms.FlowLayoutPanel();
      this.m_dimensionTypeControlX = new ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl();
      this.m_layoutControl = new ch.AlraBex.Lantaria.Client.Plot.LayoutControl();
      this.m_checkButtonTrends = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
      this.m_checkButtonZeroGap = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
      this.m_checkButtonBaseline = new ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton();
      this.m_plotLayoutNavigationControl = new ch.AlraBex.Lantaria.Client.Plot.PlotLayoutNavigationControl();
      this.m_tableLayoutPanel.SuspendLayout();
      this.m_flowLayoutShaftCenterlinePlot.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_tableLayoutPanel
      // 
      this.m_tableLayoutPanel.AutoSize = true;
      this.m_tableLayoutPanel.ColumnCount = 2;
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutShaftCenterlinePlot, 0, 0);
      this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 1, 0);
      this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
      this.m_tableLayoutPanel.RowCount = 1;
      this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.m_tableLayoutPanel.Size = new System.Drawing.Size(701, 20);
      this.m_tableLayoutPanel.TabIndex = 3;
      // 
      // m_flowLayoutShaftCenterlinePlot
      // 
      this.m_flowLayoutShaftCenterlinePlot.AutoSize = true;
      this.m_flowLayoutShaftCenterlinePlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_flowLayoutShaftCenterlinePlot.Controls.Add(this.m_dimensionTypeControlX);
      this.m_flowLayoutShaftCenterlinePlot.Controls.Add(this.m_layoutControl);
      this.m_flowLayoutShaftCenterlinePlot.Controls.Add(this.m_checkButtonTrends);
      this.m_flowLayoutShaftCenterlinePlot.Controls.Add(this.m_checkButtonZeroGap);
      this.m_flowLayoutShaftCenterlinePlot.Controls.Add(this.m_checkButtonBaseline);
      this.m_flowLayoutShaftCenterlinePlot.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_flowLayoutShaftCenterlinePlot.Location = new System.Drawing.Point(0, 0);
      this.m_flowLayoutShaftCenterlinePlot.Margin = new System.Windows.Forms.Padding(0);
      this.m_flowLayoutShaftCenterlinePlot.Name = "m_flowLayoutShaftCenterlinePlot";
      this.m_flowLayoutShaftCenterlinePlot.Size = new System.Drawing.Size(594, 20);
      this.m_flowLayoutShaftCenterlinePlot.TabIndex = 3;
      this.m_flowLayoutShaftCenterlinePlot.SizeChanged += this.OnFlowLayoutShaftCenterlinePlotSizeChanged;
      // 
      // m_dimensionTypeControlX
      // 
      this.m_dimensionTypeControlX.AutoSize = true;
      this.m_dimensionTypeControlX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_dimensionTypeControlX.AxisId = ch.AlraBex.Lantaria.Client.AxisSystem.AxisId.CartesianX;
      this.m_dimensionTypeControlX.Location = new System.Drawing.Point(0, 0);
      this.m_dimensionTypeControlX.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.m_dimensionTypeControlX.Name = "m_dimensionTypeControlX";
      this.m_dimensionTypeControlX.ParentControl = null;
      this.m_dimensionTypeControlX.Plot = null;
      this.m_dimensionTypeControlX.Size = new System.Drawing.Size(100, 20);
      this.m_dimensionTypeControlX.SubAreaComponentType = ch.AlraBex.Lantaria.Client.AxisSystem.SubAreaComponentType.Main;
      this.m_dimensionTypeControlX.TabIndex = 0;
      this.m_dimensionTypeControlX.Load += this.OnLoad;
      // 
      // m_layoutControl
      // 
      this.m_layoutControl.AutoSize = true;
      this.m_layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_layoutControl.GroupingComboBoxInfoToolTip = "";
      this.m_layoutControl.Location = new System.Drawing.Point(107, 0);
      this.m_layoutControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.m_layoutControl.Name = "m_layoutControl";
      this.m_layoutControl.ParentControl = null;
      this.m_layoutControl.Plot = null;
      this.m_layoutControl.Size = new System.Drawing.Size(160, 20);
      this.m_layoutControl.TabIndex = 2;
      // 
      // m_checkButtonTrends
      // 
      this.m_checkButtonTrends.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.m_checkButtonTrends.Appearance.Options.UseFont = true;
      this.m_checkButtonTrends.Location = new System.Drawing.Point(274, 0);
      this.m_checkButtonTrends.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.m_checkButtonTrends.Name = "m_checkButtonTrends";
      this.m_checkButtonTrends.Size = new System.Drawing.Size(75, 20);
      this.m_checkButtonTrends.TabIndex = 3;
      this.m_checkButtonTrends.Text = "Trends";
      this.m_checkButtonTrends.CheckedChanged += this.OnCheckButtonTrendsCheckedChanged;
      // 
      // m_checkButtonZeroGap
      // 
      this.m_checkButtonZeroGap.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.m_checkButtonZeroGap.Appearance.Options.UseFont = true;
      this.m_checkButtonZeroGap.Location = new System.Drawing.Point(356, 0);
      this.m_checkButtonZeroGap.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.m_checkButtonZeroGap.Name = "m_checkButtonZeroGap";
      this.m_checkButtonZeroGap.Size = new System.Drawing.Size(100, 20);
      this.m_checkButtonZeroGap.TabIndex = 5;
      this.m_checkButtonZeroGap.Text = "Zero gap";
      this.m_checkButtonZeroGap.CheckedChanged += this.OnCheckButtonZeroGapCheckedChanged;
      // 
      // m_checkButtonBaseline
      // 
      this.m_checkButtonBaseline.Appearance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
      this.m_checkButtonBaseline.Appearance.Options.UseFont = true;
      this.m_checkButtonBaseline.Location = new System.Drawing.Point(463, 0);
      this.m_checkButtonBaseline.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
      this.m_checkButtonBaseline.Name = "m_checkButtonBaseline";
      this.m_checkButtonBaseline.Size = new System.Drawing.Size(100, 20);
      this.m_checkButtonBaseline.TabIndex = 6;
      this.m_checkButtonBaseline.Text = "Baseline";
      this.m_checkButtonBaseline.CheckedChanged += this.OnCheckButtonBaselineCheckedChanged;
      // 
      // m_plotLayoutNavigationControl
      // 
      this.m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.m_plotLayoutNavigationControl.AutoSize = true;
      this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(594, 0);
      this.m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
      this.m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
      this.m_plotLayoutNavigationControl.ParentControl = null;
      this.m_plotLayoutNavigationControl.Plot = null;
      this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
      this.m_plotLayoutNavigationControl.TabIndex = 6;
      // 
      // ShaftCenterlinePlotActionBar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_tableLayoutPanel);
      this.Name = "ShaftCenterlinePlotActionBar";
      this.Size = new System.Drawing.Size(701, 20);
      this.m_tableLayoutPanel.ResumeLayout(false);
      this.m_tableLayoutPanel.PerformLayout();
      this.m_flowLayoutShaftCenterlinePlot.ResumeLayout(false);
      this.m_flowLayoutShaftCenterlinePlot.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Disposed in Dispose only when disposing is true, and only if it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private ch.AlraBex.Lantaria.Client.Plot.DimensionTypeControl m_dimensionTypeControlX;
    private ch.AlraBex.Lantaria.Client.Plot.LayoutControl m_layoutControl;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
    private System.Windows.Forms.FlowLayoutPanel m_flowLayoutShaftCenterlinePlot;
    private ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton m_checkButtonTrends;
    private ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton m_checkButtonZeroGap;
    private ch.AlraBex.Lantaria.Client.Plot.ActionBarCheckButton m_checkButtonBaseline;
    /// <summary>
    /// Placed in the second table column, anchored top-right, to the right of the flow panel that
    /// holds the other controls.
    /// </summary>
    private ch.AlraBex.Lantaria.Client.Plot.PlotLayoutNavigationControl m_plotLayoutNavigationControl;
    #endregion

  }

}
