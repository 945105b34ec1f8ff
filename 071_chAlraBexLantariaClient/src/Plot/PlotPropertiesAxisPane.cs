/*
 * Hosts the editors for one plot axis in a two-column grid: a 20-pixel indent column and a fill
 * column holding the pane controls. The constructors pick an axis pane controller from the axis
 * positions, the Y-axis mode and the plot type, pass it this pane and call UpdateGui. The
 * Set...Pane methods fill the grid's rows. Row 0 holds either a series pane or a curve identifier
 * pane, row 2 a physical quantity or axis dimension pane, row 4 one of three range panes, and row
 * 6 an optional pane supplied by the caller. CheckErrors and SetFocusToFirstFieldWithError read
 * whichever range pane is present.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot;

public class PlotPropertiesAxisPane : PlotPropertiesPane, IPlotPropertiesAxisPane
{
    private const int SERIES_CONTROL_ROW = 0;
    private const int SERIES_SEPARATOR_ROW = 1;
    private const int QUANTITY_CONTROL_ROW = 2;
    private const int RANGE_CONTROL_ROW = 4;
    private const int BOTTOM_SEPARATOR_ROW = 5;
    private const int BOTTOM_CONTROL_ROW = 6;
    private const int SERIES_CONTROL_COLUMN = 1;
    private const int SERIES_SEPARATOR_COLUMN = 0;
    private const int QUANTITY_CONTROL_COLUMN = 1;
    private const int RANGE_CONTROL_COLUMN = 1;
    private const int BOTTOM_SEPARATOR_COLUMN = 0;
    private const int BOTTOM_CONTROL_COLUMN = 1;

    private readonly IAxisPaneController m_controller;
    /// <summary>
    /// Kept even while no PhysicalQuantityPane exists, so the value survives a switch to the axis
    /// dimension pane.
    /// </summary>
    private PhysicalQuantity m_physicalQuantity;
    /// <summary>
    /// Only the constructor that takes a physical quantity sets this, so AxisPropertiesItems is
    /// null on panes built from dimension types.
    /// </summary>
    private readonly IEnumerable<AxisPropertiesItem> m_axisPropertiesItems;
    private IContainer components;
    private TableLayoutPanel m_tableLayoutPanelMain;
    private LabelControl m_labelControlRange;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PhysicalQuantityPane PhysicalQuantityPane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AxisDimensionPane AxisDimensionPane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SeriesPane SeriesPane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SeriesDataIdentifierPane SeriesDataIdentifierPane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PlotPropertiesValueAxisRangePane ValueRangePane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PlotPropertiesTimeAxisRangePane TimeRangePane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PlotPropertiesWaveformXAxisRangePane WaveformXAxisRangePane { get; private set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public XtraUserControl BottomPane { get; private set; }

    /// <summary>
    /// The base-class view and the interface view below return the same controller object, typed as
    /// IPlotPropertiesController or IAxisPaneController.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override IPlotPropertiesController Controller => m_controller;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    IAxisPaneController IPlotPropertiesAxisPane.Controller => m_controller;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public PhysicalQuantity PhysicalQuantity
    {
        get
        {
            return m_physicalQuantity;
        }
        set
        {
            m_physicalQuantity = value;
            // The quantity pane is created by SetPhysicalQuantityPane and set back to null by
            // SetAxisDimensionPane, so the value is pushed only while that pane exists.
            if (PhysicalQuantityPane != null)
            {
                PhysicalQuantityPane.PhysicalQuantity = value;
            }
        }
    }

    public IEnumerable<AxisPropertiesItem> AxisPropertiesItems => m_axisPropertiesItems;

    /// <summary>
    /// Builds only the grid and its Range label and leaves no controller.
    /// </summary>
    public PlotPropertiesAxisPane()
    {
        InitializeComponent();
    }

    public PlotPropertiesAxisPane(PlotPropertiesController plotPropertiesController, Plot plot, IEnumerable<AxisPropertiesItem> axisPropertiesItems, PhysicalQuantity physicalQuantity)
            : this()
    {
        m_physicalQuantity = physicalQuantity;
        m_axisPropertiesItems = axisPropertiesItems;
        // Flattens the axis positions of every item into one sequence, which the checks below test
        // as a whole.
        IEnumerable<AxisPosition> source = axisPropertiesItems.SelectMany((AxisPropertiesItem i) => i.AxisPositionGroup.AxisPositions);
        // A position with index 0 on the correlation main component selects the correlation X-axis
        // controller before the Y-axis mode is looked at. Cast is lazy, so an item that is not a
        // ValueAxisPropertiesItem throws InvalidCastException only when the controller enumerates
        // it.
        if (source.Contains(new AxisPosition(0, SubAreaComponentType.CorrelationMain)))
        {
            m_controller = new CorrelationXAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems.Cast<ValueAxisPropertiesItem>());
        }
        else if (plotPropertiesController.SelectedYAxisMode.Equals(YAxisMode.OnePerCurve))
        {
            // All returns true for an empty sequence, so items with no positions also take this
            // branch. Example: with positions on CartesianY and PolarAmplitude only, a
            // CorrelationPlot gets the correlation per-curve controller and any other plot gets
            // the plain per-curve controller.
            if (source.All((AxisPosition p) => p.AxisId.Equals(AxisId.CartesianY) || p.AxisId.Equals(AxisId.PolarAmplitude)))
            {
                if (plot is CorrelationPlot)
                {
                    m_controller = new CorrelationPerCurveAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems.Cast<ValueAxisPropertiesItem>(), m_physicalQuantity);
                }
                else
                {
                    m_controller = new PerCurveAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems.Cast<ValueAxisPropertiesItem>(), m_physicalQuantity);
                }
            }
            else
            {
                // In per-curve mode, a set of positions that includes any axis other than
                // CartesianY or PolarAmplitude still gets the plain per-curve controller, whatever
                // the plot type.
                m_controller = new PerCurveAxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems.Cast<ValueAxisPropertiesItem>(), m_physicalQuantity);
            }
        }
        else
        {
            m_controller = new AxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems, m_physicalQuantity);
        }
        // Runs only after m_controller is assigned, so the controller can reach the pane and its
        // Controller property while it builds the GUI.
        m_controller.UpdateGui();
    }

    public PlotPropertiesAxisPane(PlotPropertiesController plotPropertiesController, Plot plot, IEnumerable<AxisPropertiesItem> axisPropertiesItems, IEnumerable<SeriesDimensionType> dimensionTypes)
        : this()
    {
        // Always uses the plain AxisPaneController, and m_physicalQuantity keeps its default
        // value.
        m_controller = new AxisPaneController(plotPropertiesController, plot, this, axisPropertiesItems, dimensionTypes);
        m_controller.UpdateGui();
    }

    internal bool CheckErrors()
    {
        // Returns true when any range pane reports errors. The |= operator does not short-circuit,
        // so each present pane's CheckErrors runs even after one has already returned true.
        bool result = false;
        if (ValueRangePane != null)
        {
            result |= ValueRangePane.CheckErrors();
        }
        if (TimeRangePane != null)
        {
            result |= TimeRangePane.CheckErrors();
        }
        if (WaveformXAxisRangePane != null)
        {
            result |= WaveformXAxisRangePane.CheckErrors();
        }
        return result;
    }

    internal void SetFocusToFirstFieldWithError()
    {
        // Checks the value pane first, then the time pane, and moves focus into the first one that
        // reports errors.
        if (ValueRangePane != null && ValueRangePane.CheckErrors())
        {
            ValueRangePane.SetFocusToFirstFieldWithError();
        }
        else if (TimeRangePane != null && TimeRangePane.CheckErrors())
        {
            TimeRangePane.SetFocusToFirstFieldWithError();
        }
    }

    /// <summary>
    /// Row 4 holds one range editor at a time: the value and waveform panes are removed and
    /// disposed before a new time pane goes into column 1.
    /// </summary>
    public void SetTimeRangePane()
    {
        if (ValueRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(ValueRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(ValueRangePane);
            }
            // Removing a control from the grid does not dispose it, so it is disposed here. The
            // property is cleared so that CheckErrors skips it.
            ValueRangePane.Dispose();
            ValueRangePane = null;
        }
        if (WaveformXAxisRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(WaveformXAxisRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(WaveformXAxisRangePane);
            }
            WaveformXAxisRangePane.Dispose();
            WaveformXAxisRangePane = null;
        }
        TimeRangePane = new PlotPropertiesTimeAxisRangePane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        // Row 4 lies directly below the fixed-height Range label in row 3.
        m_tableLayoutPanelMain.Controls.Add(TimeRangePane, 1, 4);
    }

    /// <summary>
    /// Same swap as SetTimeRangePane, with the value range pane ending up in row 4.
    /// </summary>
    public void SetValueRangePane()
    {
        if (TimeRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(TimeRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(TimeRangePane);
            }
            TimeRangePane.Dispose();
            TimeRangePane = null;
        }
        if (WaveformXAxisRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(WaveformXAxisRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(WaveformXAxisRangePane);
            }
            WaveformXAxisRangePane.Dispose();
            WaveformXAxisRangePane = null;
        }
        ValueRangePane = new PlotPropertiesValueAxisRangePane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        m_tableLayoutPanelMain.Controls.Add(ValueRangePane, 1, 4);
    }

    /// <summary>
    /// Same swap again, leaving only the waveform X-axis range pane in row 4.
    /// </summary>
    public void SetWaveformXAxisRangePane()
    {
        if (TimeRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(TimeRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(TimeRangePane);
            }
            TimeRangePane.Dispose();
            TimeRangePane = null;
        }
        if (ValueRangePane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(ValueRangePane))
            {
                m_tableLayoutPanelMain.Controls.Remove(ValueRangePane);
            }
            ValueRangePane.Dispose();
            ValueRangePane = null;
        }
        WaveformXAxisRangePane = new PlotPropertiesWaveformXAxisRangePane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        m_tableLayoutPanelMain.Controls.Add(WaveformXAxisRangePane, 1, 4);
    }

    /// <summary>
    /// The physical quantity pane and the axis dimension pane share row 2, so the other one is
    /// removed and disposed first. The new pane starts without the stored quantity until the
    /// PhysicalQuantity setter is called.
    /// </summary>
    public void SetPhysicalQuantityPane()
    {
        if (AxisDimensionPane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(AxisDimensionPane))
            {
                m_tableLayoutPanelMain.Controls.Remove(AxisDimensionPane);
            }
            AxisDimensionPane.Dispose();
            AxisDimensionPane = null;
        }
        PhysicalQuantityPane = new PhysicalQuantityPane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        m_tableLayoutPanelMain.Controls.Add(PhysicalQuantityPane, 1, 2);
    }

    /// <summary>
    /// Mirror of SetPhysicalQuantityPane: the quantity pane is dropped, so PhysicalQuantity later
    /// updates only the field.
    /// </summary>
    public void SetAxisDimensionPane()
    {
        if (PhysicalQuantityPane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(PhysicalQuantityPane))
            {
                m_tableLayoutPanelMain.Controls.Remove(PhysicalQuantityPane);
            }
            PhysicalQuantityPane.Dispose();
            PhysicalQuantityPane = null;
        }
        AxisDimensionPane = new AxisDimensionPane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        m_tableLayoutPanelMain.Controls.Add(AxisDimensionPane, 1, 2);
    }

    /// <summary>
    /// The series pane and the curve identifier pane both go into row 0. An earlier series pane is
    /// removed and disposed before the new one is added.
    /// </summary>
    public void SetSeriesPane()
    {
        if (SeriesPane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(SeriesPane))
            {
                m_tableLayoutPanelMain.Controls.Remove(SeriesPane);
            }
            SeriesPane.Dispose();
            SeriesPane = null;
        }
        SeriesPane = new SeriesPane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        // The string is passed to the label as its text, exactly as written.
        LabelControl labelControl = CreateSeparatorLine("Plot.PlotProperties.Series");
        m_tableLayoutPanelMain.Controls.Add(SeriesPane, 1, 0);
        m_tableLayoutPanelMain.Controls.Add(labelControl, 0, 1);
        // InitializeComponent leaves row 1 auto-sized and empty. It becomes a fixed 20-pixel row
        // only once a separator is placed in it.
        m_tableLayoutPanelMain.RowStyles[1].Height = 20f;
        m_tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Absolute;
        // Spanning both columns lets the separator line run across the indent column as well as
        // the pane column.
        m_tableLayoutPanelMain.SetColumnSpan(labelControl, 2);
    }

    /// <summary>
    /// Same steps as SetSeriesPane, but it places a curve identifier pane with its own separator
    /// text in rows 0 and 1.
    /// </summary>
    public void SetSeriesDataIdentifierPane()
    {
        if (SeriesDataIdentifierPane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(SeriesDataIdentifierPane))
            {
                m_tableLayoutPanelMain.Controls.Remove(SeriesDataIdentifierPane);
            }
            SeriesDataIdentifierPane.Dispose();
            SeriesDataIdentifierPane = null;
        }
        SeriesDataIdentifierPane = new SeriesDataIdentifierPane
        {
            Dock = DockStyle.Fill,
            Margin = new Padding(0)
        };
        LabelControl labelControl = CreateSeparatorLine("Plot.PlotProperties.Curve");
        m_tableLayoutPanelMain.Controls.Add(SeriesDataIdentifierPane, 1, 0);
        m_tableLayoutPanelMain.Controls.Add(labelControl, 0, 1);
        m_tableLayoutPanelMain.RowStyles[1].Height = 20f;
        m_tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Absolute;
        m_tableLayoutPanelMain.SetColumnSpan(labelControl, 2);
    }

    /// <summary>
    /// The caller supplies the pane and this control takes ownership of it: an earlier bottom pane
    /// is disposed when it is replaced. The null check comes first, so a null argument leaves the
    /// current pane in place.
    /// </summary>
    public void SetBottomPane(string bottomPaneSeparatorText, XtraUserControl bottomPane)
    {
        if (bottomPane == null)
        {
            throw new ArgumentNullException("bottomPane");
        }
        if (BottomPane != null)
        {
            if (m_tableLayoutPanelMain.Controls.Contains(BottomPane))
            {
                m_tableLayoutPanelMain.Controls.Remove(BottomPane);
            }
            BottomPane.Dispose();
            BottomPane = null;
        }
        LabelControl value = CreateSeparatorLine(bottomPaneSeparatorText);
        BottomPane = bottomPane;
        BottomPane.Dock = DockStyle.Fill;
        BottomPane.Margin = new Padding(0);
        // The separator goes in row 5 across both columns and the pane in row 6, column 1, so it
        // is indented like the panes above.
        m_tableLayoutPanelMain.Controls.Add(value, 0, 5);
        m_tableLayoutPanelMain.SetColumnSpan(value, 2);
        m_tableLayoutPanelMain.Controls.Add(BottomPane, 1, 6);
    }

    /// <summary>
    /// Produces a label drawn as a captioned horizontal rule along its bottom edge. AutoSizeMode
    /// None with Fill docking makes it take the full size of its cell instead of the size of its
    /// text.
    /// </summary>
    private static LabelControl CreateSeparatorLine(string text = " ")
    {
        return new LabelControl
        {
            Text = text,
            LineVisible = true,
            LineLocation = LineLocation.Bottom,
            LineOrientation = LabelLineOrientation.Horizontal,
            LineStyle = DashStyle.Solid,
            Dock = DockStyle.Fill,
            AutoSizeMode = LabelAutoSizeMode.None
        };
    }

    /// <summary>
    /// The child panes are in the Controls collection, so base.Dispose disposes them. Only the
    /// designer container is disposed here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a grid with 2 columns (20 pixels fixed, then 100 percent) and 8 rows. Row 3 is fixed
    /// at 20 pixels and holds the Range separator label spanning both columns. The last row takes
    /// 100 percent, so it absorbs any spare height and rows 0 to 6 stay at their natural size.
    /// Layout is suspended while the grid is built and resumed at the end.
    /// </summary>
    private void InitializeComponent()
    {
        m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        m_labelControlRange = new DevExpress.XtraEditors.LabelControl();
        m_tableLayoutPanelMain.SuspendLayout();
        base.SuspendLayout();
        m_tableLayoutPanelMain.AutoSize = true;
        m_tableLayoutPanelMain.ColumnCount = 2;
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20f));
        m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
        m_tableLayoutPanelMain.Controls.Add(m_labelControlRange, 0, 3);
        m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
        m_tableLayoutPanelMain.RowCount = 8;
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
        m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
        m_tableLayoutPanelMain.Size = new System.Drawing.Size(422, 490);
        m_tableLayoutPanelMain.TabIndex = 0;
        m_labelControlRange.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        m_tableLayoutPanelMain.SetColumnSpan(m_labelControlRange, 2);
        m_labelControlRange.Dock = System.Windows.Forms.DockStyle.Fill;
        m_labelControlRange.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
        m_labelControlRange.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
        m_labelControlRange.LineVisible = true;
        m_labelControlRange.Location = new System.Drawing.Point(3, 3);
        m_labelControlRange.Name = "m_labelControlRange";
        m_labelControlRange.Size = new System.Drawing.Size(416, 13);
        m_labelControlRange.TabIndex = 7;
        m_labelControlRange.Text = "Range";
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSize = true;
        base.Controls.Add(m_tableLayoutPanelMain);
        base.Name = "PlotPropertiesAxisPane";
        base.Size = new System.Drawing.Size(422, 490);
        m_tableLayoutPanelMain.ResumeLayout(false);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
