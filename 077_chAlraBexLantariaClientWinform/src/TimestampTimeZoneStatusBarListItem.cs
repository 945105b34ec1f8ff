/*
 * Offers a status-bar drop-down list for choosing how timestamps are shown: UTC, local computer
 * time, or one of the available site time zones. The list is rebuilt from
 * TimestampTimeZoneReferenceManager.Instance on construction, on each popup, and on each
 * TimestampTimeZoneChanged event. A dictionary maps each entry to its display string. The current
 * selection is found by building an entry for the manager's current setting and looking it up. A
 * click maps the chosen caption back to its entry and applies it to the manager. During that
 * change the item is disabled and its own change handler is detached, and afterwards the tooltip
 * is updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Winform.Properties;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Client.Winform
{
	using Resources = ch.AlraBex.Lantaria.Client.Winform.Properties.Resources;
  /// <summary>
  /// A status bar list item for the timestamp time zone.
  /// </summary>
  public class TimestampTimeZoneStatusBarListItem : BarListItem
  {
    /// <summary>
    /// List key made of the zone kind plus, for site time, a specific TimeZoneInfo. UTC and local
    /// entries leave TimeZoneInfo null.
    /// </summary>
    private sealed class TimeZoneEntry
    {
      public TimestampTimeZone TimestampTimeZone { get; }
      public TimeZoneInfo TimeZoneInfo { get; }

      public TimeZoneEntry(TimestampTimeZone timestampTimeZone)
      {
        TimestampTimeZone = timestampTimeZone;
      }

      public TimeZoneEntry(TimestampTimeZone timestampTimeZone, TimeZoneInfo timeZoneInfo)
      {
        if (timeZoneInfo == null) { throw new ArgumentNullException(nameof(timeZoneInfo)); }
        TimestampTimeZone = timestampTimeZone;
        TimeZoneInfo = timeZoneInfo;
      }

      public override bool Equals(object obj)
      {
        var timeZoneEntry = obj as TimeZoneEntry;
        // Two entries are equal only when both the kind and the TimeZoneInfo match under ==. So an
        // entry built for the current site zone finds its list item only under that comparison.
        return (timeZoneEntry != null) && (TimestampTimeZone == timeZoneEntry.TimestampTimeZone) && (TimeZoneInfo == timeZoneEntry.TimeZoneInfo);
      }

      public override int GetHashCode()
      {
        // When TimeZoneInfo is null, the lifted XOR yields null and ?? falls back to the kind's
        // hash. Otherwise the result combines both hashes, which is consistent with Equals.
        var hashCode = TimestampTimeZone.GetHashCode() ^ (TimeZoneInfo?.GetHashCode());
        return hashCode ?? TimestampTimeZone.GetHashCode();
      }
    }

    /// <summary>
    /// Entry-to-caption map. Add throws on a duplicate key, for example if the same site zone
    /// instance is listed twice.
    /// </summary>
    private readonly Dictionary<TimeZoneEntry, string> m_stringListDictionary = new Dictionary<TimeZoneEntry, string>();

    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampTimeZoneStatusBarListItem"></see> class.
    /// </summary>
    public TimestampTimeZoneStatusBarListItem()
    {
      InitializeComponent();
      // The list is filled before subscribing, so the first change event finds it populated.
      Update();
      RegisterTimestampTimeZoneReferenceManagerEvents();
    }


    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><see langword="true" /> to release both managed and unmanaged resources; <see langword="false" /> to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      UnregisterTimestampTimeZoneReferenceManagerEvents();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Occurs when list item is clicked.
    /// </summary>
    /// <param name="e">ListItemClickEventArgs</param>
    protected override void OnListItemClick(ListItemClickEventArgs e)
    {
      // e.Index is the clicked position in Strings, which Populate keeps aligned with the
      // dictionary values.
      DataIndex = e.Index;
      Caption = Strings[DataIndex];

      UserActionLogger.Log(GetType().Assembly.GetName().Name, GetType().Name + "." + System.Reflection.MethodBase.GetCurrentMethod().Name, Caption);

      // Single throws unless exactly one entry has this caption. For example, two site zones whose
      // UTC offset texts are identical would produce the same caption.
      var timeZoneEntry = m_stringListDictionary.Single(p => p.Value == Caption).Key;
      MonitoredTask.ExecuteTask(() =>
      {
        // The item stays disabled while the change is applied and is re-enabled in finally, even
        // if applying the change throws.
        Enabled = false;
        try
        {
          // The handler is detached so the manager's change event does not run Update in the
          // middle of this change.
          UnregisterTimestampTimeZoneReferenceManagerEvents();
          TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone = timeZoneEntry.TimestampTimeZone;
          // Only site time carries a specific zone. For UTC or local time, CurrentSiteTimeZoneInfo
          // is left unchanged.
          if (timeZoneEntry.TimestampTimeZone == TimestampTimeZone.SiteTime)
          {
            TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo = timeZoneEntry.TimeZoneInfo;
          }

          RegisterTimestampTimeZoneReferenceManagerEvents();
          // The tooltip reflects the zone the manager reports after the change, not the clicked
          // entry.
          SetTooltipForTimezone(TimestampTimeZoneReferenceManager.Instance.TimeZoneInfo);
        }
        finally
        {
          Enabled = true;
        }
      }, System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType?.FullName);
    }

    /// <summary>
    /// <see cref="RepositoryItem.OnPopup()">Method</see>
    /// </summary>
    protected override void OnPopup()
    {
      // The list is rebuilt on each popup, so the local offset and the available site zones are
      // current.
      Update();
    }


    private void InitializeComponent()
    {
      ShowChecks = true;
      ShowNumbers = false;
    }

    private void Update()
    {
      Populate();
      // Example: SiteTime with a null CurrentSiteTimeZoneInfo builds (SiteTime, null). No listed
      // entry matches that, so the caption and index are left as they were.
      var timestampTimeZoneEntry = (TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone == TimestampTimeZone.SiteTime) && (TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo != null)
        ? new TimeZoneEntry(TimestampTimeZone.SiteTime, TimestampTimeZoneReferenceManager.Instance.CurrentSiteTimeZoneInfo)
        : new TimeZoneEntry(TimestampTimeZoneReferenceManager.Instance.TimestampTimeZone);
      if (m_stringListDictionary.TryGetValue(timestampTimeZoneEntry, out var newCaption))
      {
        // DataIndex becomes the position of the caption in the freshly rebuilt Strings.
        DataIndex = Strings.IndexOf(newCaption);
        Caption = newCaption;
      }
    }

    private void Populate()
    {
      m_stringListDictionary.Clear();

      // UTC gets no offset text, while the other entries show the offset of their zone.
      var comboBoxItemText = string.Format(Resources.TimestampTimeZone_ComboBoxItemText, TimestampTimeZone.UtcTime.ToLocalizedString(), string.Empty);
      m_stringListDictionary.Add(new TimeZoneEntry(TimestampTimeZone.UtcTime), comboBoxItemText);

      comboBoxItemText = string.Format(Resources.TimestampTimeZone_ComboBoxItemText, TimestampTimeZone.LocalComputerTime.ToLocalizedString(),
        TimestampTimeZoneReferenceManager.Instance.GetTimeZoneInfo(TimestampTimeZone.LocalComputerTime).GetUtcOffsetText(true));
      m_stringListDictionary.Add(new TimeZoneEntry(TimestampTimeZone.LocalComputerTime), comboBoxItemText);

      foreach (var timeZoneInfo in TimestampTimeZoneReferenceManager.Instance.AvailableSiteTimeZoneInfos)
      {
        var siteTimeZoneEntry = new TimeZoneEntry(TimestampTimeZone.SiteTime, timeZoneInfo);
        comboBoxItemText = string.Format(Resources.TimestampTimeZone_ComboBoxItemText, TimestampTimeZone.SiteTime.ToLocalizedString(), timeZoneInfo.GetUtcOffsetText(true));
        m_stringListDictionary.Add(siteTimeZoneEntry, comboBoxItemText);
      }

      // Strings is refilled from the dictionary values in the dictionary's enumeration order,
      // which gives the indexes that clicks and Update rely on.
      Strings.Clear();
      foreach (var timestampTimeZoneSource in m_stringListDictionary.Values)
      {
        Strings.Add(timestampTimeZoneSource);
      }
    }

    private void SetTooltipForTimezone(TimeZoneInfo timeZoneInfo)
    {
      // With no zone info, the existing tooltip is left as it is.
      if (timeZoneInfo == null) { return; }

      // no tooltip for time zone info if UTC shows
      if (timeZoneInfo.Equals(System.TimeZoneInfo.Utc))
      {
        SuperTip = null;
        return;
      }

      var superToolTip = new SuperToolTip();
      superToolTip.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      var toolTipItem = new ToolTipItem
      {
        Text = timeZoneInfo.Id + Environment.NewLine + timeZoneInfo.GetTimeZoneDisplayName(true)
      };
      toolTipItem.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
      superToolTip.Items.Add(toolTipItem);

      // prevent line breaks: https://social.msdn.microsoft.com/Forums/windows/en-US/a6820572-96f0-45eb-8b27-df818cb567fc/devexpress-wordwrap-somewhat-broken-can-we-avoid-letter-by-letter-wrapping-?forum=devexpressv2
      superToolTip.FixedTooltipWidth = false;
      // MaxWidth limits the tooltip width now that it is no longer fixed.
      superToolTip.MaxWidth = 1000;
      SuperTip = superToolTip;
    }

    #region Timestamp Time Zone Reference Manager

    private void RegisterTimestampTimeZoneReferenceManagerEvents()
    {
      TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
    }

    private void UnregisterTimestampTimeZoneReferenceManagerEvents()
    {
      TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
    }

    private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs args)
    {
      Update();
    }

    #endregion

  }
}
