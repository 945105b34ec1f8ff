/*
 * A settings pane for a trend plot's general options, built on DevExpress editors. Each public
 * property reads or writes one editor directly, so the pane holds no option values of its own. The
 * two Supports flags show or hide the baseline and compensation editors. The constructor that
 * takes a TrendPlot builds a controller from that plot and this pane. CheckErrors flags the case
 * where no plotted dimension is selected.
 */
using ch.AlraBex.Lantaria.Events;
using DevExpress.XtraEditors.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public partial class TrendPlotGeneralPropertiesPane : PlotPropertiesPane
  {
    /// <summary>
    /// Set only by the constructor that takes a TrendPlot, so Controller returns null for a pane
    /// made with the parameterless constructor.
    /// </summary>
    private readonly TrendPlotGeneralPropertiesController m_controller;
    public override IPlotPropertiesController Controller
    {
      get { return m_controller; }
    }

    /// <summary>
    /// Cached flag that the setter compares against, so the editor's visibility changes only when
    /// the value actually changes.
    /// </summary>
    private bool m_supportsSlowRollCompensation = true;

    private bool m_supportsBaseline = true;

    public bool ShowPoints
    {
      get { return m_checkEditShowPoints.Checked; }
      set { m_checkEditShowPoints.Checked = value; }
    }

    public bool ShowAmplitude
    {
      get { return m_checkEditAmplitude.Checked; }
      set { m_checkEditAmplitude.Checked = value; }
    }

    public bool ShowPhase
    {
      get { return m_checkEditPhase.Checked; }
      set { m_checkEditPhase.Checked = value; }
    }

    public bool ShowFrequency
    {
      get { return m_checkEditFrequency.Checked; }
      set { m_checkEditFrequency.Checked = value; }
    }

    public bool ShowAlarmLimits
    {
      get { return m_checkEditAlarmLimits.Checked; }
      set { m_checkEditAlarmLimits.Checked = value; }
    }

    public bool ShowMachineStates
    {
      get { return m_checkEditMachineStates.Checked; }
      set { m_checkEditMachineStates.Checked = value; }
    }

    public BaselineMode BaselineMode
    {
      get
      {
        // Assumes an item is selected and that its value is a BaselineMode, as filled in by
        // InitializeBaselineCombo.
        return (BaselineMode)((ImageComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value;
      }
      set
      {
        // Looks up the entry by its value; an unknown mode throws instead of leaving the previous
        // selection in place.
        var item = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
        if (item == null)
        {
          throw new InvalidOperationException("Combo box does not contain expected entry");
        }
        m_imageComboBoxEditBaseline.SelectedItem = item;
      }
    }

    public bool ApplySlowRollCompensation
    {
      get { return m_checkEditCompensation.Checked; }
      set { m_checkEditCompensation.Checked = value; }
    }

    public bool SupportsBaseLine
    {
      get
      {
        return m_supportsBaseline;
      }
      set
      {
        if (m_supportsBaseline == value)
        {
          return;
        }
        m_supportsBaseline = value;
        // The label and its combo box are always hidden or shown together.
        m_labelControlBaseline.Visible = m_supportsBaseline;
        m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
      }
    }

    public bool SupportsSlowRollCompensation
    {
      get
      {
        return m_supportsSlowRollCompensation;
      }
      set
      {
        if (m_supportsSlowRollCompensation == value)
        {
          return;
        }
        m_supportsSlowRollCompensation = value;
        m_checkEditCompensation.Visible = m_supportsSlowRollCompensation;
      }
    }

    public TrendPlotGeneralPropertiesPane()
    {
      this.InitializeComponent();
      // Must come after InitializeComponent, which creates the combo box being filled.
      this.InitializeBaselineCombo();
      this.m_labelControlAlarmLimitsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
      this.m_labelControlPointsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
      this.m_labelControlPointsHelpIcon.ToolTip = Properties.Resources.PlotPropertiesGeneralPane_PointsAutomaticallyRemoved;
    }

    public TrendPlotGeneralPropertiesPane(TrendPlot trendPlot) : this()
    {
      // Runs after this(), so all controls already exist when the controller receives the pane.
      m_controller = new TrendPlotGeneralPropertiesController(trendPlot, this);
    }

    private void InitializeBaselineCombo()
    {
      PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);
    }

    internal bool CheckErrors()
    {
      // Returns true when there is an error. With all four unchecked, the error text is set and
      // true is returned; checking only Phase clears it and returns false. Points and alarm limits
      // do not count as dimensions.
      if (this.ShowMachineStates || this.ShowAmplitude || this.ShowPhase || this.ShowFrequency)
      {
        m_checkEditMachineStates.ErrorText = string.Empty;
        return false;
      }
      m_checkEditMachineStates.ErrorText = Properties.Resources.PlotProperties_Dimensions_NotSelected;
      return true;
    }
  }
}
