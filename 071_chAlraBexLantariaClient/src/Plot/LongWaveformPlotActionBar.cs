/*
 * Provides the toolbar above a long waveform plot. Its flow panel holds only a layout control,
 * with a layout navigation control at the right. The lifecycle matches the other plot bars: the
 * constructor points both children's ParentControl at this bar, and Initialize gives them the
 * plot, stores the view model, calls ApplyModelToView and subscribes to
 * SupportsAnalysisParametersChanged. That event routes back into ApplyModelToView, and Dispose
 * removes the subscription. The bar's size tracks the auto-sizing flow panel.
 */
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>Class for longwave form plot action bar.</summary>
/// <seealso cref="T:DevExpress.XtraEditors.XtraUserControl" />
public class LongWaveformPlotActionBar : DevExpress.XtraEditors.XtraUserControl
{
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel m_tableLayoutPanel;
    private LayoutControl m_layoutControl;
    private PlotLayoutNavigationControl m_plotLayoutNavigationControl;
    private FlowLayoutPanel m_flowLayoutLongwaveFormPlot;

    /// <summary>The view model of the document group.</summary>
    public LongWaveformPlotActionBarViewModel ActionBarViewModel { get; set; }

    /// <summary>Initializes a new instance of the LongWaveformPlotActionBar class.</summary>
    public LongWaveformPlotActionBar()
    {
        InitializeComponent();
        // ParentControl is set here, after InitializeComponent, because the designer code resets
        // it to null.
        m_layoutControl.ParentControl = this;
        m_plotLayoutNavigationControl.ParentControl = this;
    }

    /// <summary>Initializes this LongWaveformPlotActionBar.</summary>
    /// <param name="longWaveformPlot">The longWaveformPlot.</param>
    /// <param name="longWaveformPlotActionBarViewModel">The longWaveformPlotActionBarViewModel.</param>
    internal void Initialize(LongWaveformPlot longWaveformPlot, LongWaveformPlotActionBarViewModel longWaveformPlotActionBarViewModel)
    {
        // The children get the plot first. The view model must be stored before
        // SubscribePlotModelEvents runs, since that method reads ActionBarViewModel.
        m_layoutControl.Plot = longWaveformPlot;
        m_plotLayoutNavigationControl.Plot = longWaveformPlot;
        ActionBarViewModel = longWaveformPlotActionBarViewModel;
        ApplyModelToView();
        SubscribePlotModelEvents();
    }

    private void ApplyModelToView()
    {
    }

    /// <summary>Subscribes the plot model events.</summary>
    private void SubscribePlotModelEvents()
    {
        // Initialize needs a non-null view model, because ActionBarViewModel is dereferenced here
        // without a null check. A null PlotModel simply means nothing is subscribed.
        if (ActionBarViewModel.PlotModel != null)
        {
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged += OnPlotModelOnSupportsAnalysisParametersChanged;
        }
    }

    /// <summary>Unsubscribes the plot model events.</summary>
    private void UnsubscribePlotModelEvents()
    {
        // The null-conditional lets Dispose run on a bar whose Initialize never ran.
        if (ActionBarViewModel?.PlotModel != null)
        {
            ActionBarViewModel.PlotModel.SupportsAnalysisParametersChanged -= OnPlotModelOnSupportsAnalysisParametersChanged;
        }
    }

    /// <summary>Executes the 'load' action.</summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void OnLoad(object sender, System.EventArgs e)
    {
    }

    /// <summary>
    /// Routes the model's SupportsAnalysisParametersChanged event into the same refresh that
    /// Initialize performs.
    /// </summary>
    private void OnPlotModelOnSupportsAnalysisParametersChanged(object sender, System.EventArgs eventArgs)
    {
        ApplyModelToView();
    }

    /// <summary>Executes the 'Flow Layout LongWaveform Plot size changed' event.</summary>
    /// <param name="sender">Source of the event.</param>
    /// <param name="e">Event information.</param>
    private void OnFlowLayoutLongWaveformPlotSizeChanged(object sender, System.EventArgs e)
    {
        // The flow panel grows and shrinks with its content, so the bar adopts its width and
        // height whenever it resizes.
        Size = new System.Drawing.Size(m_flowLayoutLongwaveFormPlot.Width, m_flowLayoutLongwaveFormPlot.Height);
    }

    /// <inheritdoc cref="T:DevExpress.XtraEditors.XtraUserControl" />
    /// <summary>Releases the unmanaged resources used by this and optionally
    /// releases the managed resources.</summary>
    /// <param name="disposing">true to release both managed and unmanaged
    /// resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // Designer components are released first. The plot model subscription is then dropped so
        // the model stops referencing this control.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
        UnsubscribePlotModelEvents();
    }

    #region Component Designer generated code

    /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
    private void InitializeComponent()
    {
        this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        this.m_flowLayoutLongwaveFormPlot = new System.Windows.Forms.FlowLayoutPanel();
        this.m_layoutControl = new LayoutControl();
        this.m_plotLayoutNavigationControl = new PlotLayoutNavigationControl();
        this.m_tableLayoutPanel.SuspendLayout();
        this.m_flowLayoutLongwaveFormPlot.SuspendLayout();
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
        this.m_tableLayoutPanel.Controls.Add(this.m_flowLayoutLongwaveFormPlot, 0, 0);
        this.m_tableLayoutPanel.Controls.Add(this.m_plotLayoutNavigationControl, 1, 0);
        this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
        this.m_tableLayoutPanel.RowCount = 1;
        this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.m_tableLayoutPanel.Size = new System.Drawing.Size(674, 20);
        this.m_tableLayoutPanel.TabIndex = 1;
        // 
        // m_flowLayoutLongwaveFormPlot
        // 
        this.m_flowLayoutLongwaveFormPlot.AutoSize = true;
        this.m_flowLayoutLongwaveFormPlot.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_flowLayoutLongwaveFormPlot.Controls.Add(this.m_layoutControl);
        this.m_flowLayoutLongwaveFormPlot.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_flowLayoutLongwaveFormPlot.Location = new System.Drawing.Point(0, 0);
        this.m_flowLayoutLongwaveFormPlot.Margin = new System.Windows.Forms.Padding(0);
        this.m_flowLayoutLongwaveFormPlot.Name = "m_flowLayoutLongwaveFormPlot";
        this.m_flowLayoutLongwaveFormPlot.Size = new System.Drawing.Size(567, 20);
        this.m_flowLayoutLongwaveFormPlot.TabIndex = 3;
        this.m_flowLayoutLongwaveFormPlot.SizeChanged += new System.EventHandler(this.OnFlowLayoutLongWaveformPlotSizeChanged);
        // 
        // m_layoutControl
        // 
        this.m_layoutControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.m_layoutControl.AutoSize = true;
        this.m_layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.m_layoutControl.GroupingComboBoxInfoToolTip = "";
        this.m_layoutControl.Location = new System.Drawing.Point(0, 0);
        this.m_layoutControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
        this.m_layoutControl.Name = "m_layoutControl";
        this.m_layoutControl.ParentControl = null;
        this.m_layoutControl.Plot = null;
        this.m_layoutControl.Size = new System.Drawing.Size(160, 20);
        this.m_layoutControl.TabIndex = 1;
        // 
        // m_plotLayoutNavigationControl
        // 
        this.m_plotLayoutNavigationControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.m_plotLayoutNavigationControl.AutoSize = true;
        this.m_plotLayoutNavigationControl.Location = new System.Drawing.Point(567, 0);
        this.m_plotLayoutNavigationControl.Margin = new System.Windows.Forms.Padding(0);
        this.m_plotLayoutNavigationControl.Name = "m_plotLayoutNavigationControl";
        this.m_plotLayoutNavigationControl.ParentControl = null;
        this.m_plotLayoutNavigationControl.Plot = null;
        this.m_plotLayoutNavigationControl.Size = new System.Drawing.Size(107, 20);
        this.m_plotLayoutNavigationControl.TabIndex = 6;
        // 
        // LongWaveformPlotActionBar
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_tableLayoutPanel);
        this.Name = "LongWaveformPlotActionBar";
        this.Size = new System.Drawing.Size(674, 20);
        this.Load += new System.EventHandler(this.OnLoad);
        this.m_tableLayoutPanel.ResumeLayout(false);
        this.m_tableLayoutPanel.PerformLayout();
        this.m_flowLayoutLongwaveFormPlot.ResumeLayout(false);
        this.m_flowLayoutLongwaveFormPlot.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
}
