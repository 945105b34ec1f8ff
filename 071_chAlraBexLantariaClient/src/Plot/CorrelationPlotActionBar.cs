/*
 * Provides the toolbar above a correlation plot: an X-series drop-down, a layout control, Trends
 * and Compensation check buttons, and a layout navigation control on the right. The constructor
 * points each child's ParentControl at this bar, and Initialize must follow to give the children
 * the plot and plot model, copy the model's trends state onto its button and subscribe to model
 * events. A button click logs the user action and passes the new state to the view model through
 * ExecuteTask. Model change events come back through ApplyModelToView, which sets the Trends
 * button without triggering its click handler.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class CorrelationPlotActionBar : DevExpress.XtraEditors.XtraUserControl
{
    private System.ComponentModel.IContainer components;

    private TableLayoutPanel m_tableLayoutPanel;

    private LayoutControl m_layoutControl;

    private ActionBarCheckButton m_checkButtonCompensation;

    private ActionBarCheckButton m_checkButtonTrends;

    private XCorrelationSeriesControl m_dropDownButtonXSeries;

    private PlotLayoutNavigationControl m_plotLayoutNavigationControl;

    private FlowLayoutPanel m_flowLayoutCorrelationPlot;

    /// <summary>
    /// The view model of the document group.
    /// </summary>
    public CorrelationPlotActionBarViewModel ActionBarViewModel { get; set; }

    /// <summary>
    /// Handed to ExecuteTask by both check-button handlers.
    /// </summary>
    private readonly Logger _logger = LoggerProvider.GetLogger("\ue4eb\uf2b5\u1c1e\uf2e4\uf340\ue68d");

    public CorrelationPlotActionBar()
    {
        this.InitializeComponent();
        this.m_layoutControl.ParentControl = this;
        this.m_plotLayoutNavigationControl.ParentControl = this;
        this.m_dropDownButtonXSeries.ParentControl = this;
    }

    /// <summary>
    /// The view model is stored before ApplyModelToView and SubscribePlotModelEvents run, because
    /// both read ActionBarViewModel.PlotModel.
    /// </summary>
    internal void Initialize(CorrelationPlot correlationPlot, CorrelationPlotActionBarViewModel correlationPlotActionBarViewModel)
    {
        this.ActionBarViewModel = correlationPlotActionBarViewModel;
        this.m_layoutControl.Plot = correlationPlot;
        this.m_plotLayoutNavigationControl.Plot = correlationPlot;
        this.m_dropDownButtonXSeries.PlotModel = correlationPlotActionBarViewModel.PlotModel;
        this.ApplyModelToView();
        this.SubscribePlotModelEvents();
    }

    private void ApplyModelToView()
    {
        // Posted through BeginInvokeInMainThread so the button is changed on the main thread,
        // whichever thread raised the model event.
        this.BeginInvokeInMainThread(delegate
        {
            // The handler is detached while Checked is set from the model. Otherwise the change
            // would log a false user action and call SetTrendsVisible again, which feeds back into
            // the model.
            this.m_checkButtonTrends.CheckedChanged -= new EventHandler(this.OnCheckButtonTrendsCheckedChanged);
            this.m_checkButtonTrends.Checked = this.ActionBarViewModel.PlotModel.TrendsVisible;
            this.m_checkButtonTrends.CheckedChanged += new EventHandler(this.OnCheckButtonTrendsCheckedChanged);
        });
    }

    private void SubscribePlotModelEvents()
    {
        // Without a plot model nothing is subscribed. UnsubscribePlotModelEvents makes the same
        // check, so the two stay paired.
        if (this.ActionBarViewModel.PlotModel == null)
        {
            return;
        }
        this.ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged += new EventHandler(this.OnPlotModelApplySlowRollCompensationChanged);
        this.ActionBarViewModel.PlotModel.TrendsVisibleChanged += new EventHandler<CorrelationPlotModel, EventArgs>(this.OnPlotModelTrendsVisibleChanged);
    }

    private void UnsubscribePlotModelEvents()
    {
        // Also guards a null view model, since Dispose can run on a bar that was never
        // initialized.
        if (this.ActionBarViewModel?.PlotModel == null)
        {
            return;
        }
        this.ActionBarViewModel.PlotModel.ApplySlowRollCompensationChanged -= new EventHandler(this.OnPlotModelApplySlowRollCompensationChanged);
        this.ActionBarViewModel.PlotModel.TrendsVisibleChanged -= new EventHandler<CorrelationPlotModel, EventArgs>(this.OnPlotModelTrendsVisibleChanged);
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // Gives both check buttons the drop-down's height so the controls in the row line up.
        this.m_checkButtonTrends.Height = this.m_dropDownButtonXSeries.Height;
        this.m_checkButtonCompensation.Height = this.m_dropDownButtonXSeries.Height;
    }

    private void OnCheckButtonCompensationCheckChanged(object sender, EventArgs e)
    {
        // The button's new Checked state is logged before the view model is asked to act on it.
        UserActionLogger.Log("\ue082\uf6ba\u1ece\uf73a\uf7cc\ue4b4\uf741\u1ec4\uf734\uf744\ue126\uf75a\uf79c\ue37f\uf75a\uf748\ue4b0\uf79a\uf745\u1eec\uf741", "\ue080\uf6b7\u1c9f\uf701\uf740\uf708\ue128\uf740\u1ea1\uf754\uf751\uf70a\ue116\uf752\uf7dd\ue313\uf75a\uf712\ue5ca\uf747\uf737\u1f1d", new object[1] { this.m_checkButtonCompensation.Checked });
        // Runs the view model call through ExecuteTask with this bar's logger.
        this.ExecuteTask(delegate
        {
            this.ActionBarViewModel.ApplySlowRollCompensation(this.m_checkButtonCompensation.Checked);
        }, this._logger, "\ue081\uf6a7\u1c9c\uf759\ue301\uf700\uf741\ue107\uf769\uf74c\uf75e\ue11a\uf731\uf78b\ue77a\uf720\uf75c\ue4d0\uf74a\uf745\u1e84\uf740\uf75e\ue4d8\uf764", true);
    }

    /// <summary>
    /// Fires only for user clicks, because ApplyModelToView detaches this handler while it syncs
    /// the button.
    /// </summary>
    private void OnCheckButtonTrendsCheckedChanged(object sender, EventArgs e)
    {
        UserActionLogger.Log("\ue080\uf6b7\u1cb0\uf75e\ue32b\uf72a\uf70a\ue11d\uf72a\u1ed9\uf745\uf751\uf73c\ue4dc\uf70a\uf7f3\ue7a6\uf71c\uf77c\ue5fb\uf755\uf75a\uf775", "\ue08e\uf6a2\u1ca0\uf712\uf75e", new object[1] { this.m_checkButtonTrends.Checked });
        this.ExecuteTask(delegate
        {
            this.ActionBarViewModel.SetTrendsVisible(this.m_checkButtonTrends.Checked);
        }, this._logger, "\ue080\uf6b7\u1cb0\uf75e\ue32b\uf72a\uf70a\ue11d\uf72a\u1ed9\uf745\uf751\uf73c\ue4dc\uf70a\uf7f3\ue7a6\uf71c\uf77c\ue5fb\uf755\uf75a\uf775", true);
    }

    /// <summary>
    /// Both model events go through the same ApplyModelToView refresh.
    /// </summary>
    private void OnPlotModelApplySlowRollCompensationChanged(object sender, EventArgs args)
    {
        this.ApplyModelToView();
    }

    private void OnPlotModelTrendsVisibleChanged(CorrelationPlotModel sender, EventArgs args)
    {
        this.ApplyModelToView();
    }

    private void OnFlowLayoutCorrelationPlotSizeChanged(object sender, EventArgs e)
    {
        // The flow panel auto-sizes to its buttons (GrowAndShrink), so copying its size makes the
        // bar grow and shrink with its content.
        this.Size = new System.Drawing.Size(this.m_flowLayoutCorrelationPlot.Width, this.m_flowLayoutCorrelationPlot.Height);
    }

    /// <summary>
    /// Releases designer components, then detaches from the plot model so the model's events no
    /// longer reference this control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
        this.UnsubscribePlotModelEvents();
    }

    /// <summary>
    /// Builds a one-row table: column 0 takes 100 percent and holds the flow panel with the four
    /// left-anchored controls, the Compensation button starting hidden. The auto-sized column 1
    /// holds the right-anchored navigation control.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_tableLayoutPanel = new TableLayoutPanel();
        this.m_flowLayoutCorrelationPlot = new FlowLayoutPanel();
        this.m_dropDownButtonXSeries = new XCorrelationSeriesControl();
        this.m_layoutControl = new LayoutControl();
        this.m_checkButtonTrends = new ActionBarCheckButton();
        this.m_checkButtonCompensation = new ActionBarCheckButton();
        this.m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
        this.m_tableLayoutPanel.SuspendLayout();
        this.m_flowLayoutCorrelationPlot.SuspendLayout();
        this.SuspendLayout();
        this.m_tableLayoutPanel.AutoSize = true;
        this.m_tableLayoutPanel.ColumnCount = 2;
        this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
        this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutCorrelationPlot, 0, 0);
        this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 1, 0);
        this.m_tableLayoutPanel.Dock = DockStyle.Fill;
        this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.m_tableLayoutPanel.Name = "\ue68e\uf7f1\u1cbf\uf70d\uf759\uf721\ue57f\uf765\uf756\uf711\uf742\ue572\uf742\uf73b\uf75b\uf723";
        this.m_tableLayoutPanel.RowCount = 1;
        this.m_tableLayoutPanel.RowStyles.Add(new RowStyle());
        this.m_tableLayoutPanel.Size = new System.Drawing.Size(685, 20);
        this.m_tableLayoutPanel.TabIndex = 1;
        this.m_flowLayoutCorrelationPlot.AutoSize = true;
        this.m_flowLayoutCorrelationPlot.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.m_flowLayoutCorrelationPlot.Controls.Add(this.m_dropDownButtonXSeries);
        this.m_flowLayoutCorrelationPlot.Controls.Add(this.m_layoutControl);
        this.m_flowLayoutCorrelationPlot.Controls.Add(this.m_checkButtonTrends);
        this.m_flowLayoutCorrelationPlot.Controls.Add(this.m_checkButtonCompensation);
        this.m_flowLayoutCorrelationPlot.Dock = DockStyle.Top;
        this.m_flowLayoutCorrelationPlot.Location = new System.Drawing.Point(0, 0);
        this.m_flowLayoutCorrelationPlot.Margin = new Padding(0);
        this.m_flowLayoutCorrelationPlot.Name = "\ue6fd\uf7eb\u1cab\uf71a\uf720\uf741\ue502\uf754\uf722\uf700\uf769\ue53f\uf73b\uf74f\uf740\uf713\ue537\uf744\uf745\uf700\uf751";
        this.m_flowLayoutCorrelationPlot.Size = new System.Drawing.Size(578, 23);
        this.m_flowLayoutCorrelationPlot.TabIndex = 3;
        this.m_flowLayoutCorrelationPlot.SizeChanged += new EventHandler(this.OnFlowLayoutCorrelationPlotSizeChanged);
        this.m_dropDownButtonXSeries.Anchor = AnchorStyles.Left;
        this.m_dropDownButtonXSeries.AutoSize = true;
        this.m_dropDownButtonXSeries.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.m_dropDownButtonXSeries.Location = new System.Drawing.Point(3, 0);
        this.m_dropDownButtonXSeries.Margin = new Padding(3, 0, 3, 3);
        this.m_dropDownButtonXSeries.Name = "\ue4f3\uf7ed\u1cfe\uf724\uf765\uf741\ue5fb\uf75a\uf741\uf724\uf741\ue5d9\uf7e6\uf76a\uf770\uf74e\uf7cc\ue481\uf750\uf708\uf700";
        this.m_dropDownButtonXSeries.ParentControl = null;
        this.m_dropDownButtonXSeries.PlotModel = null;
        this.m_dropDownButtonXSeries.Size = new System.Drawing.Size(162, 20);
        this.m_dropDownButtonXSeries.TabIndex = 0;
        this.m_layoutControl.Anchor = AnchorStyles.Left;
        this.m_layoutControl.AutoSize = true;
        this.m_layoutControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.m_layoutControl.GroupingComboBoxInfoToolTip = "";
        this.m_layoutControl.Location = new System.Drawing.Point(171, 0);
        this.m_layoutControl.Margin = new Padding(3, 0, 3, 3);
        this.m_layoutControl.Name = "\ue4f0\uf779\u1cea\uf74b\uf7e0\uf74a\ue076\uf752\uf74c\uf741\uf747\ue50d\uf75a\uf741\uf726\uf759\uf751";
        this.m_layoutControl.ParentControl = null;
        this.m_layoutControl.Plot = null;
        this.m_layoutControl.Size = new System.Drawing.Size(160, 20);
        this.m_layoutControl.TabIndex = 1;
        this.m_checkButtonTrends.Anchor = AnchorStyles.Left;
        this.m_checkButtonTrends.Appearance.Font = new System.Drawing.Font("\ue5f2\uf748\uf724\uf75f\uf751\uf750\ue0cc\uf74f\u1eea\uf751\uf724", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.m_checkButtonTrends.Appearance.Options.UseFont = true;
        this.m_checkButtonTrends.Location = new System.Drawing.Point(337, 0);
        this.m_checkButtonTrends.Margin = new Padding(3, 0, 3, 3);
        this.m_checkButtonTrends.Name = "\ue4fd\uf779\uf741\uf7e5\uf741\uf735\uf765\uf756\uf751\uf764\uf753\ue537\uf757\uf715\uf723\uf73a\uf770\uf78b\ue079\uf748";
        this.m_checkButtonTrends.Size = new System.Drawing.Size(100, 20);
        this.m_checkButtonTrends.TabIndex = 2;
        this.m_checkButtonTrends.Text = "\ue4f5\uf73f\uf70f\uf712\uf720\uf79b\ue07e\uf74b";
        this.m_checkButtonTrends.CheckedChanged += new EventHandler(OnCheckButtonTrendsCheckedChanged);
        this.m_checkButtonCompensation.Anchor = AnchorStyles.Left;
        this.m_checkButtonCompensation.Appearance.Font = new System.Drawing.Font("\ue5f2\uf748\uf724\uf75f\uf751\uf750\ue0cc\uf74f\u1eea\uf751\uf724", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.m_checkButtonCompensation.Appearance.Options.UseFont = true;
        this.m_checkButtonCompensation.Location = new System.Drawing.Point(443, 0);
        this.m_checkButtonCompensation.Margin = new Padding(3, 0, 3, 3);
        this.m_checkButtonCompensation.Name = "\ue58f\uf765\uf758\uf72f\uf741\uf73b\uf762\ue56a\uf75a\uf762\uf748\uf74c\uf70b\uf714\uf753\uf74f\uf71b\uf76a\u1eba\uf744";
        this.m_checkButtonCompensation.Size = new System.Drawing.Size(100, 20);
        this.m_checkButtonCompensation.TabIndex = 3;
        this.m_checkButtonCompensation.Text = "\ue58d\uf75f\u1cfb\uf751\uf740\uf70c\uf744\uf762\uf713\uf716\uf723\uf755\uf70e\uf715\uf748\uf75a\uf717\uf746\uf72a\uf763\ue12b\uf798";
        this.m_checkButtonCompensation.Visible = false;
        this.m_checkButtonCompensation.CheckedChanged += new EventHandler(OnCheckButtonCompensationCheckChanged);
        this.m_plotLayoutNavigationControl.Anchor = AnchorStyles.Right;
        this.m_plotLayoutNavigationControl.AutoSize = true;
        this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(578, 1);
        this.m_plotLayoutNavigationControl.Margin = new Padding(0);
        this.m_plotLayoutNavigationControl.Name = "\ue682\uf7f2\u1cb7\uf7e7\uf741\uf73c\uf7c2\ue5c1\uf754\uf741\uf741\uf74c\uf75a\uf76d";
        this.m_plotLayoutNavigationControl.ParentControl = null;
        this.m_plotLayoutNavigationControl.Plot = null;
        this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
        this.m_plotLayoutNavigationControl.TabIndex = 4;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_tableLayoutPanel);
        this.Name = "\ue68e\uf7fa\uf702\uf720\uf700\uf727\uf71b\uf745\uf77d\uf74b\uf76e\uf73a\uf749\uf753\uf73a\uf722\uf724\uf720\uf7d3\ue4ee\uf73c\uf755\uf74b\uf733";
        this.Size = new System.Drawing.Size(685, 20);
        this.Load += new EventHandler(OnLoad);
        this.m_tableLayoutPanel.ResumeLayout(false);
        this.m_tableLayoutPanel.PerformLayout();
        this.m_flowLayoutCorrelationPlot.ResumeLayout(false);
        this.m_flowLayoutCorrelationPlot.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
