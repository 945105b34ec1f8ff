/*
 * A DevExpress toolbar with Load, Stop and Autorun buttons whose clicks are raised again as
 * LoadClicked, StopClicked and the AutorunChanging/AutorunChanged pair. The IsLoadingItems,
 * IsConnected and AutorunEnabled setters store their flag and call UpdateStates. UpdateStates
 * derives from these flags which buttons are enabled, their tooltips, the Stop glyph, the blink
 * timer and the Autorun caption. While loading runs, the timer swaps the Stop glyph between two
 * images on each tick, so the button blinks. InitializeComponent(BarManager) must be called once
 * to register the bar, its category and its buttons with a manager.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Resources;

using ch.AlraBex.Lantaria.Client.Filters.Properties;

using DevExpress.Utils;
using DevExpress.XtraBars;

#endregion

namespace ch.AlraBex.Lantaria.Client.Filters.Toolbars
{
    using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
  public partial class LoadItemsBar : Bar
  {
    #region Fields

    private BarManagerCategory m_loadCategory;
    private bool m_isLoadingItems;
    private bool m_isConnected;
    private bool m_autorunEnabled;
    private static readonly Logger _logger = LoggerProvider.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod());

    private System.Drawing.Image StopRed
    {
      get
      {
        // Slot 0 of the image list; slot 1 supplies StopGray, and both come from the image stream
        // loaded in InitializeComponent.
        return m_images.Images[0];
      }
    }
    private System.Drawing.Image StopGray
    {
      get
      {
        return m_images.Images[1];
      }
    }

    /// <summary>
    /// Records which glyph the Stop button shows, so that each timer tick can swap to the other
    /// one.
    /// </summary>
    private bool m_isStopIconGray;

    /// <summary>
    /// Lock object used only by UpdateStates, so concurrent calls to it do not interleave their
    /// updates.
    /// </summary>
    private readonly object m_updateSync = new object();
    private readonly System.Drawing.Bitmap m_toolTipIcon = Resources.info;

    #endregion Fields

    #region Events

    public event EventHandler LoadClicked;

    public event EventHandler StopClicked;

    public event CancelEventHandler AutorunChanging;

    public event EventHandler AutorunChanged;
    #endregion Events

    #region Constructors and Destructors

    public LoadItemsBar()
    {
      InitializeComponent();
      // Start with the gray Stop glyph, the same state UpdateStates restores whenever loading
      // ends.
      this.m_isStopIconGray = true;
      this.m_btnStop.Glyph = this.StopGray;
    }

    #endregion Constructors and Destructors

    #region Properties

    [System.ComponentModel.Browsable(true)]
    public string LoadCaption
    {
      get { return m_btnLoad.Caption; }
      set { m_btnLoad.Caption = value; }
    }

    /// <summary>
    /// Writes the Load button directly; the next UpdateStates call overwrites it with its own
    /// connected-and-not-loading rule.
    /// </summary>
    public bool Enabled
    {
      get
      {
        return m_btnLoad.Enabled;
      }
      set
      {
        m_btnLoad.Enabled = value;
      }
    }

    public bool IsLoadingItems
    {
      get
      {
        return this.m_isLoadingItems;
      }
      set
      {
        this.m_isLoadingItems = value;
        this.UpdateStates();
      }
    }

    public bool IsConnected
    {
      get
      {
        return this.m_isConnected;
      }
      set
      {
        this.m_isConnected = value;
        this.UpdateStates();
      }
    }

    public bool AutorunEnabled
    {
      get
      {
        return this.m_autorunEnabled;
      }
      set
      {
        this.m_autorunEnabled = value;
        this.UpdateStates();
      }
    }

    #endregion

    #region Public Methods

    public void InitializeComponent(BarManager barManager)
    {
      this.m_loadCategory = new BarManagerCategory {
                                                     Name = this.Text,
                                                     Visible = true
                                                   };
      barManager.Bars.Add(this);
      barManager.Categories.Add(this.m_loadCategory);
      barManager.Items.AddRange(new BarItem[] {
                                                m_btnLoad,
                                                m_btnStop,
                                                m_btnAutorun
                                              });
      m_btnLoad.Category = this.m_loadCategory;
      m_btnStop.Category = this.m_loadCategory;
      m_btnAutorun.Category = this.m_loadCategory;
      LinksPersistInfo.AddRange(new[] {
                                         new LinkPersistInfo(m_btnLoad),
                                         new LinkPersistInfo(m_btnStop),
                                         new LinkPersistInfo(m_btnAutorun)
                                       });
      this.m_btnAutorun.Visibility = BarItemVisibility.Always;
    }
    #endregion Public Methods

    #region Methods

    private void UpdateStates()
    {
      lock (this.m_updateSync )
      {
        // configure the load item
        this.m_btnLoad.Enabled = !this.m_isLoadingItems && this.m_isConnected;

        SuperToolTip toolTip = null; 
        if (!this.m_btnLoad.Enabled)
        {
          if (!this.m_isConnected)
          {
            toolTip = new SuperToolTip();
            ToolTipItem item = new ToolTipItem();
            item.Text = string.Format(Resources.Message_OptionDisabledBase, Resources.Message_DisabledNoConnection);
            item.Image = this.m_toolTipIcon;
            toolTip.Items.Add(item);
          }
          else if (this.m_isLoadingItems)
          {
            toolTip = new SuperToolTip();
            ToolTipItem item = new ToolTipItem();
            item.Text = string.Format(Resources.Message_OptionDisabledBase, Resources.Message_LoadingEvents);
            item.Image = this.m_toolTipIcon;
            toolTip.Items.Add(item);
          }
        }
        this.m_btnLoad.SuperTip = toolTip;

        // configure the stop item
        this.m_btnStop.Enabled = this.m_isLoadingItems;
        // Ending a load resets the glyph to gray, so a blink that stopped on the red image does
        // not stay red.
        if (!this.m_isLoadingItems)
        {
          this.m_isStopIconGray = true;
          this.m_btnStop.Glyph = this.StopGray;
        }
        toolTip = null;
        // The tooltip is chosen from IsLoadingItems alone, before the connection check is added
        // below; loading while disconnected leaves Stop disabled with no tooltip.
        if (!this.m_btnStop.Enabled)
        {
          toolTip = new SuperToolTip();
          var item = new ToolTipItem();
          item.Text = string.Format(Resources.Message_OptionDisabledBase, Resources.Message_NotLoadingEvents);
          item.Image = this.m_toolTipIcon;
          toolTip.Items.Add(item);
        }
        this.m_btnStop.SuperTip = toolTip;
        // Replaces the enabled state set above now that the tooltip is decided; Stop needs both a
        // running load and a connection, so loading=true and connected=false gives false.
        this.m_btnStop.Enabled = this.m_isLoadingItems && this.m_isConnected;

        // start and stop the timer
        this.m_timer.Enabled = this.m_isLoadingItems;

        // update the autorun caption
        if (this.m_autorunEnabled)
          this.m_btnAutorun.Caption = this.m_txtAutorunOn.Value;
        else
          this.m_btnAutorun.Caption = this.m_txtAutorunOff.Value;
      }
    }

    private void OnLoadClick(object sender, ItemClickEventArgs e)
    {
      if (this.LoadClicked != null)
        this.LoadClicked(this, EventArgs.Empty);
    }

    private void OnStopClick(object sender, ItemClickEventArgs e)
    {
      if (this.StopClicked != null)
        this.StopClicked(this, EventArgs.Empty);
    }

    private void OnAutorunClick(object sender, ItemClickEventArgs e)
    {
      // Cancel starts as false, so with no AutorunChanging handler the click always toggles
      // autorun.
      var args = new CancelEventArgs(false);
      if (this.AutorunChanging != null)
        this.AutorunChanging(this, args);

      if (!args.Cancel)
      {
        // Goes through the property so that UpdateStates refreshes the caption before
        // AutorunChanged is raised.
        this.AutorunEnabled = !this.AutorunEnabled;

        if (this.AutorunChanged != null)
          this.AutorunChanged(this, EventArgs.Empty);
      }
    }
    #region Methods

    private void OnTimerTick(object sender, EventArgs e)
    {
      try
      {
        // Runs every 600 ms while the timer is enabled, switching between the gray and red glyphs.
        this.m_isStopIconGray = !this.m_isStopIconGray;
        this.m_btnStop.Glyph = this.m_isStopIconGray ? this.StopGray : this.StopRed;
      }
      catch (Exception ex)
      {
        // A failure is logged at debug level and not rethrown, so an exception never escapes the
        // timer's tick handler.
        _logger.Debug(ex);
      }
    }
    #endregion Methods
    #endregion Methods
  }
}
