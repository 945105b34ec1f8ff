using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Filters.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace ch.AlraBex.Lantaria.Client.Filters.Documents
{
  public class FilterDocument : XtraUserControl
  {
    #region Fields
    private const int TIME_RANGE_CONTROL_X_LOCATION = 10;
    private const int GAP_BETWEEN_TWO_CONTROLS = 10;
    private const int TIME_RANGE_CONTROL_Y_LOCATION = 10;

    private int m_nextTimeControlYLocation = TIME_RANGE_CONTROL_Y_LOCATION;
    private XtraTabPage m_pageTimeRange;
    private IConfigurationRootNode m_configuration;

    protected SplitContainerControl m_splitContainer;
    protected GroupControl m_grpCriteriaSelection;
    protected XtraTabControl m_tabCriteriaSelection;
    protected GroupControl m_grpEntitiesSelection;
    private ContextMenuStrip m_ctmnuNewTimeRange;
    private System.ComponentModel.IContainer components;
    private ToolStripMenuItem addNewTimeRangeToolStripMenuItem;
    private XtraScrollableControl m_scrlTimeRangeControl;
    private PanelControl m_pnlMain;
    private PanelControl m_panelControl;
    #endregion

    #region Ctor
    public FilterDocument()
    {
      InitializeComponent();
    }

    #endregion

    #region Properties
    public IConfigurationRootNode Configuration
    {
      get => m_configuration;
      set
      {
        OnConfigurationChanging();
        m_configuration = value;
        OnConfigurationChanged();
      }
    }

    public bool SupportsHistoricalEvents { get; set; }
    public bool SupportsLiveEvents { get; set; }
    #endregion

    #region Methods

    public virtual void ShowModelInView(Filter filter)
    {
      m_scrlTimeRangeControl.Controls.Clear();
      m_nextTimeControlYLocation = TIME_RANGE_CONTROL_Y_LOCATION;
      foreach (var timeRangeCriterion in filter.TimeRangeCriteria)
      {
        var newtimeRangeControl = new TimeRangeSelectionControl
                                  {
                                    BorderStyle = BorderStyle.FixedSingle,
                                    SupportsHistoricalEvents = SupportsHistoricalEvents,
                                    SupportsLiveEvents = SupportsLiveEvents
                                  };

        if (SupportsLiveEvents && SupportsHistoricalEvents == false)
        {
          timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Live;
        }
        else if (SupportsLiveEvents == false && SupportsHistoricalEvents)
        {
          timeRangeCriterion.TimeRangeSelectionMode = TimeRangeSelectionMode.Historical;
        }


        m_scrlTimeRangeControl.VerticalScroll.Value = 0;
        m_scrlTimeRangeControl.Controls.Add(newtimeRangeControl);
        newtimeRangeControl.ShowModelInView(timeRangeCriterion);
        newtimeRangeControl.InitializeDisplayText(timeRangeCriterion);

        newtimeRangeControl.Height = newtimeRangeControl.GetTextHeight() + 7 + 26;
        newtimeRangeControl.Location = new Point(TIME_RANGE_CONTROL_X_LOCATION, m_nextTimeControlYLocation);
        m_nextTimeControlYLocation = newtimeRangeControl.Location.Y + newtimeRangeControl.Height + GAP_BETWEEN_TWO_CONTROLS;

        newtimeRangeControl.OnTimeRangeAddNewClick += OnTimeRangeAddNewClick;
        newtimeRangeControl.OnTimerangeRemoveClick += OnTimerangeRemoveClick;
        newtimeRangeControl.OnOkCallback = OnTimeRangeChanged;

      }
    }

    public virtual void ApplyViewToModel(Filter filter)
    {
      filter.TimeRangeCriteria.Clear();

      foreach (var t in m_scrlTimeRangeControl.Controls.OfType<TimeRangeSelectionControl>())
      {
        filter.TimeRangeCriteria.Add(t.SelectedTimeRangeCriterion);
      }
    }



    protected virtual void OnConfigurationChanged()
    {
    }

    protected virtual void OnConfigurationChanging()
    {
    }


    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      m_splitContainer.SplitterPosition = Width / 2;
    }

    private void OnAddNewTimeRange(object sender, EventArgs e)
    {
      var newTimerangeControl = new TimeRangeSelectionControl
                                {
                                  BorderStyle = BorderStyle.FixedSingle,
                                  SupportsHistoricalEvents = SupportsHistoricalEvents,
                                  SupportsLiveEvents = SupportsLiveEvents
                                };

      m_scrlTimeRangeControl.VerticalScroll.Value = 0;
      m_scrlTimeRangeControl.Controls.Add(newTimerangeControl);
      var newTimeRange = new TimeRangeCriterion
                         {
                           Enabled = true
                         };
      newTimerangeControl.ShowModelInView(newTimeRange);
      newTimerangeControl.InitializeDisplayText(newTimeRange);

      newTimerangeControl.Height = newTimerangeControl.GetTextHeight() + 7 + 26;
      newTimerangeControl.Location = new Point(TIME_RANGE_CONTROL_X_LOCATION, m_nextTimeControlYLocation);
      m_nextTimeControlYLocation = newTimerangeControl.Location.Y + newTimerangeControl.Height + GAP_BETWEEN_TWO_CONTROLS;

      newTimerangeControl.OnTimeRangeAddNewClick += OnTimeRangeAddNewClick;
      newTimerangeControl.OnTimerangeRemoveClick += OnTimerangeRemoveClick;
      newTimerangeControl.OnOkCallback = OnTimeRangeChanged;
    }

    private void OnTimerangeRemoveClick(object sender, EventArgs e)
    {
      OnTimeRangeChanged();
    }

    private void OnTimeRangeAddNewClick(object sender, EventArgs e)
    {
      OnAddNewTimeRange(sender, e);
    }

    private void OnTimeRangeChanged()
    {
      m_nextTimeControlYLocation = TIME_RANGE_CONTROL_Y_LOCATION;
      foreach (TimeRangeSelectionControl t in m_scrlTimeRangeControl.Controls)
      {
        t.Height = t.GetTextHeight() + 7 + 26;
        t.Location = new Point(TIME_RANGE_CONTROL_X_LOCATION, m_nextTimeControlYLocation);
        m_nextTimeControlYLocation = t.Location.Y + t.Height + GAP_BETWEEN_TWO_CONTROLS;
      }
    }

    #endregion

    #region Component Designer generated code
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      m_splitContainer = new SplitContainerControl();
      m_grpCriteriaSelection = new GroupControl();
      m_tabCriteriaSelection = new XtraTabControl();
      m_pageTimeRange = new XtraTabPage();
      m_ctmnuNewTimeRange = new ContextMenuStrip(components);
      addNewTimeRangeToolStripMenuItem = new ToolStripMenuItem();
      m_scrlTimeRangeControl = new XtraScrollableControl();
      m_grpEntitiesSelection = new GroupControl();
      m_pnlMain = new PanelControl();
      m_panelControl = new PanelControl();
      ((System.ComponentModel.ISupportInitialize)m_splitContainer).BeginInit();
      m_splitContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)m_grpCriteriaSelection).BeginInit();
      m_grpCriteriaSelection.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)m_tabCriteriaSelection).BeginInit();
      m_tabCriteriaSelection.SuspendLayout();
      m_pageTimeRange.SuspendLayout();
      m_ctmnuNewTimeRange.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)m_grpEntitiesSelection).BeginInit();
      ((System.ComponentModel.ISupportInitialize)m_pnlMain).BeginInit();
      m_pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)m_panelControl).BeginInit();
      m_panelControl.SuspendLayout();
      SuspendLayout();
      //
      // m_splitContainer
      //
      m_splitContainer.Dock = DockStyle.Fill;
      m_splitContainer.Location = new Point(0, 0);
      m_splitContainer.Name = "";
      m_splitContainer.Panel1.Controls.Add(m_grpCriteriaSelection);
      m_splitContainer.Panel1.Text = "";
      m_splitContainer.Panel2.Controls.Add(m_grpEntitiesSelection);
      m_splitContainer.Panel2.Text = "";
      m_splitContainer.Size = new Size(774, 460);
      m_splitContainer.SplitterPosition = 350;
      m_splitContainer.TabIndex = 0;
      //
      // m_grpCriteriaSelection
      //
      m_grpCriteriaSelection.Controls.Add(m_tabCriteriaSelection);
      m_grpCriteriaSelection.Dock = DockStyle.Fill;
      m_grpCriteriaSelection.Location = new Point(0, 0);
      m_grpCriteriaSelection.Name = "";
      m_grpCriteriaSelection.Size = new Size(350, 460);
      m_grpCriteriaSelection.TabIndex = 0;
      m_grpCriteriaSelection.Text = "";
      //
      // m_tabCriteriaSelection
      //
      m_tabCriteriaSelection.Dock = DockStyle.Fill;
      m_tabCriteriaSelection.Location = new Point(2, 21);
      m_tabCriteriaSelection.Name = "";
      m_tabCriteriaSelection.SelectedTabPage = m_pageTimeRange;
      m_tabCriteriaSelection.Size = new Size(346, 437);
      m_tabCriteriaSelection.TabIndex = 1;
      m_tabCriteriaSelection.TabPages.AddRange(new XtraTabPage[] { m_pageTimeRange });
      //
      // m_pageTimeRange
      //
      m_pageTimeRange.ContextMenuStrip = m_ctmnuNewTimeRange;
      m_pageTimeRange.Controls.Add(m_scrlTimeRangeControl);
      m_pageTimeRange.Name = "";
      m_pageTimeRange.Size = new Size(340, 409);
      m_pageTimeRange.Text = "";
      //
      // m_ctmnuNewTimeRange
      //
      m_ctmnuNewTimeRange.Items.AddRange(new ToolStripItem[] { addNewTimeRangeToolStripMenuItem });
      m_ctmnuNewTimeRange.Name = "";
      m_ctmnuNewTimeRange.Size = new Size(190, 26);
      //
      // addNewTimeRangeToolStripMenuItem
      //
      addNewTimeRangeToolStripMenuItem.Name = "";
      addNewTimeRangeToolStripMenuItem.Size = new Size(189, 22);
      addNewTimeRangeToolStripMenuItem.Text = "";
      addNewTimeRangeToolStripMenuItem.Click += OnAddNewTimeRange;
      //
      // m_scrlTimeRangeControl
      //
      m_scrlTimeRangeControl.Dock = DockStyle.Fill;
      m_scrlTimeRangeControl.Location = new Point(0, 0);
      m_scrlTimeRangeControl.Name = "";
      m_scrlTimeRangeControl.Size = new Size(340, 409);
      m_scrlTimeRangeControl.TabIndex = 0;
      //
      // m_grpEntitiesSelection
      //
      m_grpEntitiesSelection.Dock = DockStyle.Fill;
      m_grpEntitiesSelection.Location = new Point(0, 0);
      m_grpEntitiesSelection.Name = "";
      m_grpEntitiesSelection.Size = new Size(419, 460);
      m_grpEntitiesSelection.TabIndex = 0;
      m_grpEntitiesSelection.Text = "";
      //
      // m_pnlMain
      //
      m_pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      m_pnlMain.Controls.Add(m_panelControl);
      m_pnlMain.Dock = DockStyle.Fill;
      m_pnlMain.Location = new Point(0, 0);
      m_pnlMain.Name = "";
      m_pnlMain.Size = new Size(774, 460);
      m_pnlMain.TabIndex = 2;
      //
      // m_panelControl
      //
      m_panelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      m_panelControl.Controls.Add(m_splitContainer);
      m_panelControl.Dock = DockStyle.Fill;
      m_panelControl.Location = new Point(0, 0);
      m_panelControl.Name = "";
      m_panelControl.Size = new Size(774, 460);
      m_panelControl.TabIndex = 4;
      //
      // FilterDocument
      //
      Controls.Add(m_pnlMain);
      Name = "";
      Size = new Size(774, 460);
      ((System.ComponentModel.ISupportInitialize)m_splitContainer).EndInit();
      m_splitContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)m_grpCriteriaSelection).EndInit();
      m_grpCriteriaSelection.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)m_tabCriteriaSelection).EndInit();
      m_tabCriteriaSelection.ResumeLayout(false);
      m_pageTimeRange.ResumeLayout(false);
      m_ctmnuNewTimeRange.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)m_grpEntitiesSelection).EndInit();
      ((System.ComponentModel.ISupportInitialize)m_pnlMain).EndInit();
      m_pnlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)m_panelControl).EndInit();
      m_panelControl.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion
  }
}
