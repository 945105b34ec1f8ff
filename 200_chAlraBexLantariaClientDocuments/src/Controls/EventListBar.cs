/*
 * Presents a DevExpress toolbar for an event list, turning its button clicks and the
 * acknowledging-user combo box into plain .NET events for the host. Callers set desired enabled
 * flags, and UpdateStates combines each with IsConnected before applying it to the bar items.
 * While disconnected, one shared tooltip explains why the options are off. The parameterized
 * InitializeComponent must run after construction so the bar and its items are registered with a
 * BarManager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Properties;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
  using Resources = ch.AlraBex.Lantaria.Client.Documents.EventList.Properties.Resources;

  public partial class EventListBar : DevExpress.XtraBars.Bar
  {
    private BarManagerCategory m_eventsCategory;
    /// <summary>
    /// Gates every enabled flag in UpdateStates, so a requested enable has no visible effect while
    /// this is false.
    /// </summary>
    private bool m_isConnected;
    /// <summary>
    /// These flags keep what the caller asked for, separately from what the buttons show, so
    /// reconnecting restores the requested states.
    /// </summary>
    private bool m_newUserEventEnabled;
    private bool m_nextEventEnabled;
    private bool m_previousEventEnabled;
    private bool m_showFilterEnabled;
    private bool m_deleteEventEnabled;
    private bool m_acknowledgeEventEnabled;
    private bool m_displayPopup;
    /// <summary>
    /// Read once per bar instance and reused by every disconnected tooltip built in UpdateStates.
    /// </summary>
    private readonly Bitmap m_toolTipIcon = Resources.info;

    public event EventHandler NewUserEventClick;

    public event EventHandler DeleteClick;

    public event EventHandler ShowFilterClick;

    public event EventHandler PreviousEventClick;

    public event EventHandler NextEventClick;

    public event EventHandler PopupEventClick;

    public event EventHandler AcknowledgedClick;

    public event EventHandler CurrentAcknowledgmentUserNameChanged;

    public bool DisplayPopup
    {
      get => m_displayPopup;
      set
      {
        // Skipping unchanged values avoids reassigning the glyph when nothing changed.
        if (value == m_displayPopup)
          return;
        m_displayPopup = value;
        UpdatePopupEnabled();
      }
    }

    /// <summary>
    /// Writes straight to the button and ignores IsConnected, unlike the other enabled properties.
    /// </summary>
    public bool DisplayPopupEnabled
    {
      get => m_btnPopup.Enabled;
      set
      {
        if (m_btnPopup.Enabled == value)
          return;
        m_btnPopup.Enabled = value;
      }
    }

    /// <summary>
    /// Each setter calls UpdateStates, so the new value takes effect at once. With IsConnected
    /// false, setting true still leaves the button disabled.
    /// </summary>
    public bool NewUserEventEnabled
    {
      get => m_newUserEventEnabled;
      set
      {
        m_newUserEventEnabled = value;
        UpdateStates();
      }
    }

    public bool DeleteEventEnabled
    {
      get => m_deleteEventEnabled;
      set
      {
        m_deleteEventEnabled = value;
        UpdateStates();
      }
    }

    public bool ShowFilterEnabled
    {
      get => m_showFilterEnabled;
      set
      {
        m_showFilterEnabled = value;
        UpdateStates();
      }
    }

    public bool PreviousEventEnabled
    {
      get => m_previousEventEnabled;
      set
      {
        m_previousEventEnabled = value;
        UpdateStates();
      }
    }

    public bool NextEventEnabled
    {
      get => m_nextEventEnabled;
      set
      {
        m_nextEventEnabled = value;
        UpdateStates();
      }
    }

    public bool AcknowledgeEventEnabled
    {
      get => m_acknowledgeEventEnabled;
      set
      {
        m_acknowledgeEventEnabled = value;
        UpdateStates();
      }
    }

    public string CurrentAcknowledgmentUserName
    {
      // Returns null when the edit value is not a string, for example before any selection.
      get => m_cmbAcknowledgedby.EditValue as string;
      set => m_cmbAcknowledgedby.EditValue = value;
    }

    public IEnumerable<string> AcknowledgmentUserNames
    {
      get
      {
        // Returns a fresh array, so changing the combo items later does not affect it, and any
        // item that is not a string is left out.
        return m_cmbEditAcknowledgedby != null ? m_cmbEditAcknowledgedby.Items.OfType<string>().ToArray<string>() : new string[0];
      }
      set
      {
        if (m_cmbEditAcknowledgedby == null)
          return;
        // Clearing first replaces the list instead of appending to it, and null leaves the list
        // empty.
        m_cmbEditAcknowledgedby.Items.Clear();
        if (value == null)
          return;
        m_cmbEditAcknowledgedby.Items.AddRange(value.ToArray<string>());
      }
    }

    public bool IsConnected
    {
      get => m_isConnected;
      set
      {
        m_isConnected = value;
        UpdateStates();
      }
    }

    public EventListBar()
    {
      InitializeComponent();
      // Sets the initial glyph to image 0, which matches DisplayPopup being false.
      UpdatePopupEnabled();
    }

    /// <summary>
    /// Filter and navigation items are added to the manager and the bar only when their flag is
    /// set. All items still get the category. The true argument on the acknowledge link starts a
    /// new group.
    /// </summary>
    public void InitializeComponent(
      BarManager barManager,
      bool enableShowFilter,
      bool enableNavigation)
    {
      m_eventsCategory = new BarManagerCategory()
      {
        Name = Text,
        Visible = true
      };
      barManager.Bars.Add(this);
      barManager.Categories.Add(m_eventsCategory);
      barManager.Items.Add(m_btnNewUserEvent);
      barManager.Items.Add(m_btnDeleteEvent);
      if (enableShowFilter)
        barManager.Items.Add(m_btnShowFilter);
      if (enableNavigation)
      {
        barManager.Items.Add(m_btnPrevious);
        barManager.Items.Add(m_btnNext);
      }
      barManager.Items.Add(m_btnAcknowledgeEvent);
      barManager.Items.Add(m_cmbAcknowledgedby);
      barManager.RepositoryItems.AddRange(new RepositoryItem[1]
      {
         m_cmbEditAcknowledgedby
      });
      m_btnNewUserEvent.Category = m_eventsCategory;
      m_btnDeleteEvent.Category = m_eventsCategory;
      m_btnShowFilter.Category = m_eventsCategory;
      m_btnPrevious.Category = m_eventsCategory;
      m_btnNext.Category = m_eventsCategory;
      m_btnAcknowledgeEvent.Category = m_eventsCategory;
      m_cmbAcknowledgedby.Category = m_eventsCategory;
      LinksPersistInfo.Add(new LinkPersistInfo(m_btnNewUserEvent));
      LinksPersistInfo.Add(new LinkPersistInfo(m_btnDeleteEvent));
      if (enableShowFilter)
        LinksPersistInfo.Add(new LinkPersistInfo(m_btnShowFilter));
      if (enableNavigation)
      {
        LinksPersistInfo.Add(new LinkPersistInfo(m_btnPrevious));
        LinksPersistInfo.Add(new LinkPersistInfo(m_btnNext));
      }
      LinksPersistInfo.Add(new LinkPersistInfo(m_btnAcknowledgeEvent, true));
      LinksPersistInfo.Add(new LinkPersistInfo(m_cmbAcknowledgedby));
      LinksPersistInfo.Add(new LinkPersistInfo(m_btnPopup));
    }

    private void UpdatePopupEnabled()
    {
      // Index 1 is the active glyph and index 0 the inactive one, both from the designer's image
      // list.
      this.m_btnPopup.Glyph = this.DisplayPopup ? this.m_popupImageList.Images[1] : this.m_popupImageList.Images[0];
    }

    private void UpdateStates()
    {
      this.m_btnAcknowledgeEvent.Enabled = this.m_acknowledgeEventEnabled && this.IsConnected;
      // The user combo box follows the acknowledge button, so a name can be picked only when
      // acknowledging is possible.
      this.m_cmbAcknowledgedby.Enabled = this.m_btnAcknowledgeEvent.Enabled;
      this.m_btnDeleteEvent.Enabled = this.m_deleteEventEnabled && this.IsConnected;
      this.m_btnNewUserEvent.Enabled = this.m_newUserEventEnabled && this.IsConnected;
      this.m_btnNext.Enabled = this.m_nextEventEnabled && this.IsConnected;
      this.m_btnPrevious.Enabled = this.m_previousEventEnabled && this.IsConnected;
      this.m_btnShowFilter.Enabled = this.m_showFilterEnabled && this.IsConnected;
      // When connected, the null value clears any tooltip left from an earlier disconnected state.
      SuperToolTip superToolTip = null;
      if (!this.IsConnected)
      {
        superToolTip = new SuperToolTip();
        ToolTipItem toolTipItem = new ToolTipItem()
        {
          Text = $"{Resources.Message_OptionDisabledBase}{"\r\n"}{Resources.Message_DisabledNoConnection}",
          Image = m_toolTipIcon
        };
        superToolTip.Items.Add(toolTipItem);
      }
      this.m_btnAcknowledgeEvent.SuperTip = superToolTip;
      this.m_btnDeleteEvent.SuperTip = superToolTip;
      this.m_btnNewUserEvent.SuperTip = superToolTip;
      this.m_btnNext.SuperTip = superToolTip;
      this.m_btnPrevious.SuperTip = superToolTip;
      this.m_btnShowFilter.SuperTip = superToolTip;
    }

    private void OnNewUserEventClick(object sender, ItemClickEventArgs e)
    {
      // Copying the delegate to a local keeps a concurrent unsubscribe from nulling it between the
      // check and the call.
      EventHandler newUserEventClick = this.NewUserEventClick;
      if (newUserEventClick == null)
        return;
      newUserEventClick(sender, e);
    }

    private void OnDeleteClick(object sender, ItemClickEventArgs e)
    {
      EventHandler deleteClick = this.DeleteClick;
      if (deleteClick == null)
        return;
      deleteClick(sender, e);
    }

    private void OnShowFilterClick(object sender, ItemClickEventArgs e)
    {
      EventHandler showFilterClick = this.ShowFilterClick;
      if (showFilterClick == null)
        return;
      showFilterClick(sender, e);
    }

    private void OnAcknowledgeClick(object sender, ItemClickEventArgs e)
    {
      // Passes the bar item's sender but replaces the click arguments with EventArgs.Empty.
      AcknowledgedClick?.Invoke(sender, EventArgs.Empty);
    }

    private void OnAcknowledmentUserNameChanged(object sender, EventArgs e)
    {
      // Reports the bar as the sender but forwards the editor's original arguments.
      CurrentAcknowledgmentUserNameChanged?.Invoke(this, e);
    }

    private void OnPreviousClick(object sender, ItemClickEventArgs e)
    {
      // Navigation and popup events report the bar itself as the sender, with EventArgs.Empty.
      PreviousEventClick?.Invoke(this, EventArgs.Empty);
    }

    private void OnNextClick(object sender, ItemClickEventArgs e)
    {
      NextEventClick?.Invoke(this, EventArgs.Empty);
    }

    private void OnBtPopupClick(object sender, ItemClickEventArgs e)
    {
      PopupEventClick?.Invoke(this, EventArgs.Empty);
    }
  }
}
