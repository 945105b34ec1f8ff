/*
 * A DevExpress toolbar with a count button, a disabled item whose caption shows the current count,
 * and an "Items" label. A click on the button is raised again as CountClick, with this bar as the
 * sender. The Enabled, IsConnected and IsLoadingItems setters each store their flag and call
 * UpdateStates, which works out the button state and tooltip from all three.
 * InitializeComponent(BarManager) must be called once to register the bar, its category, items and
 * repository editor with a manager and to link the items into the bar.
 */
#region Using Directives

using System;
using System.Resources;

using ch.AlraBex.Lantaria.Client.Filters.Properties;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

#endregion

namespace ch.AlraBex.Lantaria.Client.Filters.Toolbars
{
    using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
  public partial class CountItemsBar : Bar
  {
    #region Fields

    private BarManagerCategory m_countCategory;
    private bool m_enabled;
    private long m_itemsCount;
    private bool m_isLoadingItems;
    private bool m_isConnected;
    /// <summary>
    /// Tooltip icon loaded once per bar from the resources and reused by every tooltip item that
    /// UpdateStates builds.
    /// </summary>
    private readonly System.Drawing.Bitmap m_toolTipIcon = Resources.info;

    #endregion

    #region Events

    public event EventHandler CountClick;

    #endregion Events

    #region Constructors and Destructors

    public CountItemsBar()
    {
      InitializeComponent();
    }

    #endregion Constructors and Destructors

    #region Properties

    [System.ComponentModel.Browsable(true)]
    public string CountCaption
    {
      get { return m_btnCount.Caption; }
      set { m_btnCount.Caption = value; }
    }

    /// <summary>
    /// Setting the count writes its decimal text into the disabled item's caption, so 1234 shows as
    /// "1234".
    /// </summary>
    public long ItemsCount
    {
      get { return m_itemsCount; }
      set
      {
        m_itemsCount = value;
        m_txtItemsCount.Caption = m_itemsCount.ToString();
      }
    }

    public bool IsLoadingItems
    {
      get
      {
        return m_isLoadingItems;
      }
      set
      {
        m_isLoadingItems = value;
        this.UpdateStates();
      }
    }

    public bool IsConnected
    {
      get
      {
        return m_isConnected;
      }
      set
      {
        m_isConnected = value;
        this.UpdateStates();
      }
    }


    public bool Enabled
    {
      get
      {
        return m_enabled;
      }
      set
      {
        m_enabled = value;
        this.UpdateStates();
      }
    }
    #endregion

    #region Public Methods

    public void InitializeComponent(BarManager barManager)
    {
      m_countCategory = new BarManagerCategory {
                                                 Name = this.Text,
                                                 Visible = true
                                               };
      barManager.Bars.Add(this);
      barManager.Categories.Add(m_countCategory);
      barManager.Items.AddRange(new BarItem[] {
                                                m_btnCount,
                                                m_txtItemsCount,
                                                m_lblItems
                                              });
      barManager.RepositoryItems.Add(m_txtEditItemsCount);
      m_btnCount.Category = m_countCategory;
      m_txtItemsCount.Category = m_countCategory;
      LinksPersistInfo.AddRange(new[] {
                                         new LinkPersistInfo(m_btnCount),
                                         new LinkPersistInfo(m_txtItemsCount),
                                         new LinkPersistInfo(m_lblItems)
                                       });
    }

    #endregion Public Methods

    #region Methods

    private void OnCountClick(object sender, ItemClickEventArgs e)
    {
      if (this.CountClick != null)
        this.CountClick(this, EventArgs.Empty);
    }
    
    private void UpdateStates()
    {
      // The button and label are enabled only when all three flags hold; for example,
      // Enabled=true, IsConnected=true and IsLoadingItems=true gives false.
      bool isEnabled = this.m_enabled && this.IsConnected && !this.IsLoadingItems;

      this.m_btnCount.Enabled = isEnabled;
      this.m_lblItems.Enabled = isEnabled;

      SuperToolTip toolTip = null;
      // Disconnection is checked before loading, so only one reason is shown; when the bar is
      // disabled only through Enabled, the tooltip gets no items.
      if (!this.m_btnCount.Enabled)
      {
        toolTip = new SuperToolTip();
        if (!this.IsConnected)
        {
          ToolTipItem item = new ToolTipItem();
          item.Text = string.Format(Resources.Message_OptionDisabledBase, Resources.Message_DisabledNoConnection);
          item.Image = m_toolTipIcon;
          toolTip.Items.Add(item);
        }
        else if (this.IsLoadingItems)
        {
          ToolTipItem item = new ToolTipItem();
          item.Text = string.Format(Resources.Message_OptionDisabledBase, Resources.Message_LoadingEvents);
          item.Image = m_toolTipIcon;
          toolTip.Items.Add(item);
        }
      }
      // Null removes any earlier tooltip once the button is enabled again.
      m_btnCount.SuperTip = toolTip;
    }
    

    #endregion Methods
  }
}
