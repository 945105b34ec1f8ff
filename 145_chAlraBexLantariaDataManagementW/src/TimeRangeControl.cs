/*
 * Lets the user pick a time range in one of four modes (all data, the last N units of a duration,
 * the current calendar period, or an absolute from/to pair) and keeps a shared TimeRangeOptions
 * object in step with the editors. Setting TimeRangeOptions pushes the stored values into the
 * editors while the change handlers are detached. Reading the property pulls the editor state back
 * into the same object. Focusing an editor selects its mode. Mode and value handlers call
 * AlignAbsoluteTimeRange, which writes the computed range into the absolute from/to editors as a
 * preview. The from/to values first written while "All" is checked are cached and reused for "All"
 * and for the relative-range warnings, and OnValidated checks only the selected mode.
 */
#region using...
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
using DevExpress.XtraEditors.Controls;
using Range = ch.AlraBex.Lantaria.Common.Configuration.Range;
#endregion using...

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
[SuppressMessage("ReSharper", "UnusedMember.Global")]
public partial class TimeRangeControl : DevExpress.XtraEditors.XtraUserControl
{
  #region Properties...

  /// <summary>
  /// Raised by NotifyError with the offending editor as sender. Only the absolute-range and "this
  /// period" checks report through it; duration errors are set on the duration control directly.
  /// </summary>
  public event System.EventHandler<EventArgs<string>> ValidationErrors;

  /// <summary>
  /// Hidden from designer serialization, so the designer does not write an options object into
  /// InitializeComponent.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public TimeRangeOptions TimeRangeOptions
  {
    get
    {
      // Refreshes m_timeRangeOptions from the editors before returning it. The instance that was
      // set is updated in place, or created if none was set.
      PopulateTimeRangeOptionsFromUserControl();
      return (m_timeRangeOptions);
    }
    set
    {
      // Needs a non-null value, because PopulateUserControlFromTimeRangeOptions reads its members
      // directly.
      m_timeRangeOptions = value;

      // The handlers are detached because AlignAbsoluteTimeRange calls
      // PopulateTimeRangeOptionsFromUserControl. A handler firing midway, for example when a radio
      // is checked, would overwrite FromTime, ToTime and LastXValue in the new options with stale
      // editor values before they are read. One explicit align runs at the end of the populate
      // instead.
      UnsubscribeOnChangedEvents();
      m_radioButtonRelativeTimeRangeAll.CheckedChanged -= OnRadioButtonAllCheckedChanged;
      m_radioButtonRelativeTimeRangeLast.CheckedChanged -= OnRadioButtonLastCheckedChanged;
      // The align check box shares the "last" handler, so toggling alignment re-previews the range
      // only while "last" is selected.
      m_checkEditAlignToFullPeriods.CheckedChanged -= OnRadioButtonLastCheckedChanged;
      m_radioButtonRelativeTimeRangeThis.CheckedChanged -= OnRadioButtonThisCheckedChanged;
      PopulateUserControlFromTimeRangeOptions();
      m_radioButtonRelativeTimeRangeAll.CheckedChanged += OnRadioButtonAllCheckedChanged;
      m_radioButtonRelativeTimeRangeLast.CheckedChanged += OnRadioButtonLastCheckedChanged;
      m_checkEditAlignToFullPeriods.CheckedChanged += OnRadioButtonLastCheckedChanged;
      m_radioButtonRelativeTimeRangeThis.CheckedChanged += OnRadioButtonThisCheckedChanged;
      SubscribeOnChangedEvents();
    }
  }

#region labels for translation...
  /// <summary>
  /// Each caption or tooltip setter in this region refreshes the main table layout so the new text
  /// is repainted and laid out.
  /// </summary>
  public string LabelControlTooltipAlignToFullPeriods
  {
    get { return (m_labelControlAlignToFullPeriodsTooltip.ToolTip); }
    set
    {
      m_labelControlAlignToFullPeriodsTooltip.ToolTip = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string LabelControlTooltipRelativeTimeRangeThis
  {
    get { return (m_labelControlRelativeTimeRangeThisTooltip.ToolTip); }
    set
    {
      m_labelControlRelativeTimeRangeThisTooltip.ToolTip = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string RadioButtonCaptionRelativeTimeRangeAll
  {
    get
    {
      return (m_radioButtonRelativeTimeRangeAll.Properties.Caption);
    }
    set
    {
      m_radioButtonRelativeTimeRangeAll.Properties.Caption = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string RadioButtonCaptionRelativeTimeRangeLast
  {
    get
    {
      return (m_radioButtonRelativeTimeRangeLast.Properties.Caption);
    }
    set
    {
      m_radioButtonRelativeTimeRangeLast.Properties.Caption = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string RadioButtonCaptionRelativeTimeRangeThis
  {
    get
    {
      return (m_radioButtonRelativeTimeRangeThis.Properties.Caption);
    }
    set
    {
      m_radioButtonRelativeTimeRangeThis.Properties.Caption = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string LabelControlTextAbsoluteTimeRangeFrom
  {
    get
    {
      return (m_labelControlAbsoluteTimeRangeFrom.Text);
    }
    set
    {
      m_labelControlAbsoluteTimeRangeFrom.Text = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

  public string LabelControlTextAbsoluteTimeRangeTo
  {
    get
    {
      return (m_labelControlAbsoluteTimeRangeTo.Text);
    }
    set
    {
      m_labelControlAbsoluteTimeRangeTo.Text = value;
      m_tableLayoutPanelMain.Refresh();
    }
  }

#endregion labels for translation...

  /// <summary>
  /// Hides or shows the panel holding the align check box. OnValidated still reads the check box's
  /// state while it is hidden.
  /// </summary>
  public bool IsAlignOptionVisible
  {
    get { return (m_flowLayoutPanelAlignOption.Visible); }
    set { m_flowLayoutPanelAlignOption.Visible = value; }
  }

  /// <summary>
  /// The tooltip of the check box itself, separate from LabelControlTooltipAlignToFullPeriods,
  /// which belongs to the question-mark label beside it.
  /// </summary>
  public string AlignOptionToolTip
  {
    get
    {
      var toolTip = m_checkEditAlignToFullPeriods.ToolTip;
      return (toolTip);
    }
    set
    {
      m_checkEditAlignToFullPeriods.ToolTip = value;
    }
  }


  #endregion Properties...

  #region Constructor(s)...

  public TimeRangeControl()
  {
    InitializeComponent();

    // Each "this" combo item's caption names a period, while its value is the unit one step
    // smaller (Minute for the hour item through Month for the year item). Both mapping switches
    // depend on that pairing.
    m_durationControlRelativeTimeRangeLast.AvailableDurationUnits = m_lastUnits;
    m_imageComboBoxEditRelativeTimeRangeThis.Properties.Items.AddRange(m_thisUnits);

    // The system question icon, sized 14 by 14, marks the two help labels that carry tooltips.
    m_labelControlAlignToFullPeriodsTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);
    m_labelControlRelativeTimeRangeThisTooltip.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);

    // Checked before any CheckedChanged handler is attached, so it triggers no alignment during
    // construction.
    m_radioButtonRelativeTimeRangeAll.Checked = true;

    #region Links from Time Information

    // Entering any editor selects its mode's radio, whose CheckedChanged handler then re-previews
    // the range.
    m_durationControlRelativeTimeRangeLast.Enter += OnDurationControlLastEnter;
    m_checkEditAlignToFullPeriods.Enter += OnCheckEditAlignToFullPeriodsEnter;
    m_imageComboBoxEditRelativeTimeRangeThis.Enter += OnImageComboBoxEditThisEnter;
    m_dateEditAbsoluteTimeRangeFrom.Enter += OnDateEditFromEnter;
    m_timeEditAbsoluteTimeRangeFrom.Enter += OnTimeEditFromEnter;
    m_dateEditAbsoluteTimeRangeTo.Enter += OnDateEditToEnter;
    m_timeEditAbsoluteTimeRangeTo.Enter += OnTimeEditToEnter;

    #endregion

    #region Links from Radio Buttons

    m_radioButtonRelativeTimeRangeAll.CheckedChanged += OnRadioButtonAllCheckedChanged;
    m_radioButtonRelativeTimeRangeLast.CheckedChanged += OnRadioButtonLastCheckedChanged;
    m_checkEditAlignToFullPeriods.CheckedChanged += OnRadioButtonLastCheckedChanged;
    m_radioButtonRelativeTimeRangeThis.CheckedChanged += OnRadioButtonThisCheckedChanged;

    #endregion Links from Radio Buttons
    // Attached last; the TimeRangeOptions setter detaches and reattaches this same pair.
    SubscribeOnChangedEvents();
  }

  #endregion Constructor(s)...

  #region Public Methods...

  /// <returns>True if validation was successful.</returns>
  public bool OnValidated()
  {
    // Syncs the options first, so the TimeRangeOption, LastXValue.Unit and CalculateUtcTimeRange
    // reads below see the current editor values.
    PopulateTimeRangeOptionsFromUserControl();

    bool hasErrors = false;

    // Clears the previous run's error or warning on the two relative editors before re-checking.
    m_durationControlRelativeTimeRangeLast.SetError(string.Empty);
    m_imageComboBoxEditRelativeTimeRangeThis.ErrorText = string.Empty;

    if (m_radioButtonAbsoluteTimeRange.Checked)
    {
      // The date editor supplies the day and the time editor only its time of day. The sum is
      // local time, which is converted to UTC as in PopulateTimeRangeOptionsFromUserControl.
      var fromDate = m_dateEditAbsoluteTimeRangeFrom.DateTime;
      fromDate = fromDate.Add(m_timeEditAbsoluteTimeRangeFrom.Time.TimeOfDay);
      var absoluteFromTime = fromDate.ToUniversalTime().StripMilliseconds();

      var toDate = m_dateEditAbsoluteTimeRangeTo.DateTime;

      toDate = toDate.Add(m_timeEditAbsoluteTimeRangeTo.Time.TimeOfDay);
      var absoluteToTime = toDate.ToUniversalTime().StripMilliseconds();

      // Equal bounds fail as well: 10:00:00 to 10:00:00 is empty. Both date editors get the same
      // message.
      if (absoluteFromTime >= absoluteToTime)
      {
        NotifyError(m_dateEditAbsoluteTimeRangeFrom, Resource.TimeRangeSelection_Error_InvalidValue);
        NotifyError(m_dateEditAbsoluteTimeRangeTo, Resource.TimeRangeSelection_Error_InvalidValue);
        hasErrors = true;
      }
    }
    else if (m_radioButtonRelativeTimeRangeLast.Checked)
    {
      // A non-positive duration fails, and so does one whose TimeSpan is TimeSpan.MaxValue, the
      // value the duration handler treats as infinite.
      var duration = m_durationControlRelativeTimeRangeLast.Duration;
      if (duration.Equals(null) ||
        duration.Value <= 0 ||
        duration.ToTimeSpan() == TimeSpan.MaxValue)
      {
        m_durationControlRelativeTimeRangeLast.SetError(Resource.TimeRangeSelection_Error_InvalidValue);
        hasErrors = true;
      }
      else
      {
        if (m_checkEditAlignToFullPeriods.Checked)
        {
          // With alignment on, the duration must be a whole number of 5-second steps. For example,
          // 90 s passes (90 / 5 = 18), while 92 s fails with the increment error.
          var durationTimeSpan = (TimeSpan)m_durationControlRelativeTimeRangeLast.Duration;
          if (durationTimeSpan.Ticks % m_minimumIncrement.Ticks != 0)
          {
            m_durationControlRelativeTimeRangeLast.SetError(Resource.TimeRangeSelection_Error_InvalidIncrement);
            hasErrors = true;
          }
          else
          {
            // Minute durations must also divide one hour evenly. For example, 15 minutes passes
            // (3600 s % 900 s = 0), while 7 minutes fails (3600 s % 420 s = 240 s).
            if (m_timeRangeOptions.TimeRangeOption == TimeRangeOption.LastXDuration)
            {
              if (m_timeRangeOptions.LastXValue.Unit == DurationUnit.Minute)
              {
                var oneHour = new TimeSpan(1, 0, 0);
                if (oneHour.Ticks % durationTimeSpan.Ticks != 0)
                {
                  m_durationControlRelativeTimeRangeLast.SetError(Resource.TimeRangeSelection_Error_InvalidValueForMinutes);
                  hasErrors = true;
                }
              }
            }
          }
        }
        else
        {
          // Without alignment, the range is computed for the current environment time. If the
          // cached start of all data lies after the range end, only a warning is set and hasErrors
          // stays false. A null cache makes the lifted comparison false.
          var range = m_timeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);

          if (m_copyAllFromTime > range.Max)
          {
            m_durationControlRelativeTimeRangeLast.SetWarning(string.Format(Resource.TimeRangeSelection_Warning_RelativeTimeOption, m_copyAllFromTime));
          }
        }
      }
    }
    else if (m_radioButtonRelativeTimeRangeThis.Checked)
    {
      // A combo with no selection is an error reported through ValidationErrors.
      if (m_imageComboBoxEditRelativeTimeRangeThis.EditValue == null)
      {
        NotifyError(m_imageComboBoxEditRelativeTimeRangeThis, Resource.TimeRangeSelection_Error_InvalidValue);
        hasErrors = true;
      }
      else
      {
        var range = m_timeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);
        if (m_copyAllFromTime > range.Max)
        {
          // Same warning as for "last", shown as the combo's error text with a warning icon. It
          // does not fail validation.
          m_imageComboBoxEditRelativeTimeRangeThis.ErrorText = string.Format(Resource.TimeRangeSelection_Warning_RelativeTimeOption, m_copyAllFromTime);
          m_imageComboBoxEditRelativeTimeRangeThis.ErrorIcon = SystemIcons.Warning.ToBitmap().Resize(16, 16);
        }
      }
    }
    // "All" mode enters no branch and always validates.
    return (!hasErrors);
  }
  #endregion Public Methods...

  #region Event Handlers...

  /// <summary>
  /// Focusing the align check box selects "last", the only mode whose validation reads it.
  /// </summary>
  private void OnCheckEditAlignToFullPeriodsEnter(object sender, System.EventArgs e)
  {
    m_radioButtonRelativeTimeRangeLast.Checked = true;
  }

  private void OnDurationControlLastEnter(object sender, System.EventArgs e)
  {
    m_radioButtonRelativeTimeRangeLast.Checked = true;
  }

  private void OnImageComboBoxEditThisEnter(object sender, EventArgs e)
  {
    m_radioButtonRelativeTimeRangeThis.Checked = true;
  }

  private void OnTimeEditFromEnter(object sender, System.EventArgs e)
  {
    m_radioButtonAbsoluteTimeRange.Checked = true;
  }

  private void OnDateEditFromEnter(object sender, System.EventArgs e)
  {
    m_radioButtonAbsoluteTimeRange.Checked = true;
  }

  private void OnTimeEditToEnter(object sender, System.EventArgs e)
  {
    m_radioButtonAbsoluteTimeRange.Checked = true;
  }

  private void OnDateEditToEnter(object sender, System.EventArgs e)
  {
    m_radioButtonAbsoluteTimeRange.Checked = true;
  }

  #region Links from Radio Buttons

  /// <summary>
  /// Runs on both check and uncheck. On becoming checked it restores the cached all-data bounds
  /// instead of computing a range.
  /// </summary>
  private void OnRadioButtonAllCheckedChanged(object sender, EventArgs e)
  {
    if (m_radioButtonRelativeTimeRangeAll.Checked)
    {
      AlignAbsoluteTimeRange(true);
    }
  }

  /// <summary>
  /// Forwards to the duration handler, so the infinite-duration guard also applies when the mode or
  /// the alignment changes.
  /// </summary>
  private void OnRadioButtonLastCheckedChanged(object sender, EventArgs e)
  {
    if (m_radioButtonRelativeTimeRangeLast.Checked)
    {
      OnDurationControlLastDurationValueChanged(sender, e);
    }
  }

  /// <summary>
  /// Acts only when "this" becomes checked, re-previewing the range for the selected period.
  /// </summary>
  private void OnRadioButtonThisCheckedChanged(object sender, EventArgs e)
  {
    if (m_radioButtonRelativeTimeRangeThis.Checked)
    {
      OnImageComboBoxEditThisSelectedValueChanged(sender, e);
    }
  }

  #endregion Event Handlers for Radio Buttons...

  #region Event Handlers for DurationControlLast...

  private void OnDurationControlLastDurationValueChanged(object sender, EventArgs e)
  {
    // no point trying to align on infinite durations
    if (m_durationControlRelativeTimeRangeLast.Duration.ToTimeSpan() != TimeSpan.MaxValue)
    {
      AlignAbsoluteTimeRange();
    }
  }

  #endregion Event Handlers for DurationControlLast...

  #region Event Handlers for ImageComboBoxEditThis...

  /// <summary>
  /// Also runs on combo EditValueChanged while subscribed. AlignAbsoluteTimeRange then uses
  /// whichever radio is checked at that moment.
  /// </summary>
  private void OnImageComboBoxEditThisSelectedValueChanged(object sender, EventArgs e)
  {
    AlignAbsoluteTimeRange();
  }

  #endregion Event Handlers for ImageComboBoxEditThis...

  #endregion Event Handlers...

  #region Private Methods...

  /// <summary>
  /// Subscribes to changed events other than
  /// those that change the time range mode selected:
  /// <list type="bullet">
  /// <item><see cref="m_durationControlRelativeTimeRangeLast"/> DurationValueChanged</item>
  /// <item><see cref="m_imageComboBoxEditRelativeTimeRangeThis"/> EditValueChanged</item>
  /// </list>
  /// </summary>
  private void SubscribeOnChangedEvents()
  {
    m_durationControlRelativeTimeRangeLast.DurationValueChanged += OnDurationControlLastDurationValueChanged;
    m_imageComboBoxEditRelativeTimeRangeThis.EditValueChanged += OnImageComboBoxEditThisSelectedValueChanged;
  }

  /// <summary>
  /// Unsubscribes to changed events other than
  /// those that change the time range mode selected:
  /// <list type="bullet">
  /// <item><see cref="m_durationControlRelativeTimeRangeLast"/> DurationValueChanged</item>
  /// <item><see cref="m_imageComboBoxEditRelativeTimeRangeThis"/> EditValueChanged</item>
  /// </list>
  /// </summary>
  private void UnsubscribeOnChangedEvents()
  {
    m_durationControlRelativeTimeRangeLast.DurationValueChanged -= OnDurationControlLastDurationValueChanged;
    m_imageComboBoxEditRelativeTimeRangeThis.EditValueChanged -= OnImageComboBoxEditThisSelectedValueChanged;
  }

  /// <summary>
  /// Does nothing until both all-data bounds are cached. With copyAll it writes them back.
  /// Otherwise it syncs the options from the editors and previews CalculateUtcTimeRange for now,
  /// with the end pulled back one millisecond. For example, a Max of 12:00:00.000 becomes
  /// 11:59:59.999.
  /// </summary>
  private void AlignAbsoluteTimeRange(bool copyAll = false)
  {
    if (m_copyAllFromTime.HasValue && m_copyAllToTime.HasValue)
    {
      DateTime fromTime;
      DateTime toTime;

      if (copyAll)
      {
        fromTime = m_copyAllFromTime.Value;
        toTime = m_copyAllToTime.Value;
      }
      else
      {
        PopulateTimeRangeOptionsFromUserControl();
        var range = m_timeRangeOptions.CalculateUtcTimeRange(LantariaEnvironment.Instance.Now);
        fromTime = range.Min;
        toTime = range.Max.AddMilliseconds(-1);
      }

      // works around a defect in GetTimeTableFragments in devices v3.5
      // - at edges of time significance infinite duration does not select all fragments
      if (m_timeRangeOptions.IsRelativeTimeRangeInverted && fromTime.Equals(DateTime.MinValue.ToUniversalTime()))
      {
        // Replaces that minimum start with the cached start of all data.
        fromTime = m_copyAllFromTime ?? DateTime.MinValue.ToUniversalTime();
      }

      // PopulateAbsoluteTimeRangeFromDateTime throws unless both values are UTC-kind.
      PopulateAbsoluteTimeRangeFromDateTime(fromTime, toTime);
    }
  }

  /// <summary>
  /// With no subscriber the message is dropped, though OnValidated still returns false.
  /// </summary>
  private void NotifyError(Control control, string message)
  {
    ValidationErrors?.Invoke(control, new EventArgs<string>(message));
  }

  /// <summary>
  /// Populates the timeRange Radio Buttons from the <see cref="m_timeRangeOptions"/>.
  /// </summary>
  private void PopulateUserControlFromTimeRangeOptions()
  {
    // LastXValue is loaded in every mode, so switching to "last" later shows the stored duration.
    m_durationControlRelativeTimeRangeLast.Duration = m_timeRangeOptions.LastXValue;

    // Each "this" option maps to the combo value one unit smaller than its period, the inverse of
    // the switch in PopulateTimeRangeOptionsFromUserControl. Unspecified leaves the radios as they
    // are, and a value outside the listed cases throws.
    switch (m_timeRangeOptions.TimeRangeOption)
    {
      case TimeRangeOption.Unspecified:
        break;

      //Relative This
      case TimeRangeOption.ThisHour:
        m_radioButtonRelativeTimeRangeThis.Checked = true;
        m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Minute;
        break;
      case TimeRangeOption.Today:
        m_radioButtonRelativeTimeRangeThis.Checked = true;
        m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Hour;
        break;
      case TimeRangeOption.ThisWeek:
        m_radioButtonRelativeTimeRangeThis.Checked = true;
        m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Day;
        break;
      case TimeRangeOption.ThisMonth:
        m_radioButtonRelativeTimeRangeThis.Checked = true;
        m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Week;
        break;
      case TimeRangeOption.ThisYear:
        m_radioButtonRelativeTimeRangeThis.Checked = true;
        m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Month;
        break;

      //Relative Last
      case TimeRangeOption.LastXDuration:
        m_radioButtonRelativeTimeRangeLast.Checked = true;
        break;
      case TimeRangeOption.SpecifiedTimeRange:
        m_radioButtonAbsoluteTimeRange.Checked = true;
        break;
      case TimeRangeOption.All:
        m_radioButtonRelativeTimeRangeAll.Checked = true;
        break;
      default:
        throw new ArgumentOutOfRangeException();
    }

    // Defaults the combo to Day, the week item, so switching to "this" later starts with a value.
    if (m_imageComboBoxEditRelativeTimeRangeThis.EditValue == null)
    {
      m_imageComboBoxEditRelativeTimeRangeThis.EditValue = DurationUnit.Day;
    }

    m_checkEditAlignToFullPeriods.Checked = m_timeRangeOptions.AlignRelativeTimePeriods;
    // Stored From and To must be UTC-kind here or this throws. They land in the editors before
    // alignment, which may overwrite them with the computed preview.
    PopulateAbsoluteTimeRangeFromDateTime(m_timeRangeOptions.FromTime, m_timeRangeOptions.ToTime);

    AlignAbsoluteTimeRange(m_radioButtonRelativeTimeRangeAll.Checked);
  }

  /// <summary>
  /// Both arguments must be UTC-kind. A reversed pair collapses to the end value: from 14:00 to
  /// 13:00 shows 13:00 twice. Each editor gets the local date and the local time separately. Each
  /// all-data bound is cached only on its first write while "All" is checked and is never reset
  /// here.
  /// </summary>
  private void PopulateAbsoluteTimeRangeFromDateTime(DateTime fromDateTime, DateTime toDateTime)
  {
    if (fromDateTime.Kind != DateTimeKind.Utc
      || toDateTime.Kind != DateTimeKind.Utc)
    {
      throw new ArgumentException();
    }

    if (fromDateTime > toDateTime)
    {
      fromDateTime = toDateTime;
    }

    m_dateEditAbsoluteTimeRangeFrom.DateTime = fromDateTime.ToLocalTime().Date;
    m_timeEditAbsoluteTimeRangeFrom.Time = fromDateTime.ToLocalTime().StripMilliseconds();

    if (m_radioButtonRelativeTimeRangeAll.Checked && !m_copyAllFromTime.HasValue)
    {
      m_copyAllFromTime = fromDateTime;
    }

    m_dateEditAbsoluteTimeRangeTo.DateTime = toDateTime.ToLocalTime().Date;
    m_timeEditAbsoluteTimeRangeTo.Time = toDateTime.ToLocalTime().StripMilliseconds();

    if (m_radioButtonRelativeTimeRangeAll.Checked && !m_copyAllToTime.HasValue)
    {
      m_copyAllToTime = toDateTime;
    }
  }

  /// <summary>
  /// Populates the timeRange from the Radio Buttons.
  /// </summary>
  private void PopulateTimeRangeOptionsFromUserControl()
  {
    // Created on demand so that the getter and OnValidated work before any options are set.
    if (m_timeRangeOptions == null)
    {
      m_timeRangeOptions = new TimeRangeOptions();
    }

    // If no radio is checked, or the combo is empty, TimeRangeOption keeps its previous value.
    if (m_radioButtonRelativeTimeRangeAll.Checked)
    {
      m_timeRangeOptions.TimeRangeOption = TimeRangeOption.All;
    }
    else if (m_radioButtonRelativeTimeRangeLast.Checked)
    {
      m_timeRangeOptions.TimeRangeOption = TimeRangeOption.LastXDuration;
    }
    else if (m_radioButtonRelativeTimeRangeThis.Checked)
    {
      // The as cast yields null for an empty or non-DurationUnit value, which maps to Undefined. A
      // DurationUnit outside the listed cases throws.
      switch (m_imageComboBoxEditRelativeTimeRangeThis.EditValue as DurationUnit? ?? DurationUnit.Undefined)
      {
        case DurationUnit.Undefined:
          break;
        case DurationUnit.Minute:
          m_timeRangeOptions.TimeRangeOption = TimeRangeOption.ThisHour;
          break;
        case DurationUnit.Hour:
          m_timeRangeOptions.TimeRangeOption = TimeRangeOption.Today;
          break;
        case DurationUnit.Day:
          m_timeRangeOptions.TimeRangeOption = TimeRangeOption.ThisWeek;
          break;
        case DurationUnit.Week:
          m_timeRangeOptions.TimeRangeOption = TimeRangeOption.ThisMonth;
          break;
        case DurationUnit.Month:
          m_timeRangeOptions.TimeRangeOption = TimeRangeOption.ThisYear;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
    else if (m_radioButtonAbsoluteTimeRange.Checked)
    {
      m_timeRangeOptions.TimeRangeOption = TimeRangeOption.SpecifiedTimeRange;
    }

    // The duration, alignment and absolute bounds are copied in every mode, so the options keep
    // the values of inactive editors too.
    m_timeRangeOptions.LastXValue = m_durationControlRelativeTimeRangeLast.Duration;
    m_timeRangeOptions.AlignRelativeTimePeriods = m_checkEditAlignToFullPeriods.Checked;


    // Combines the date and the time of day as local time, then converts to UTC, matching the
    // check in OnValidated.
    var fromDate = m_dateEditAbsoluteTimeRangeFrom.DateTime;
    fromDate = fromDate.Add(m_timeEditAbsoluteTimeRangeFrom.Time.TimeOfDay);
    var absoluteFromTime = fromDate.ToUniversalTime().StripMilliseconds();

    var toDate = m_dateEditAbsoluteTimeRangeTo.DateTime;
    toDate = toDate.Add(m_timeEditAbsoluteTimeRangeTo.Time.TimeOfDay);
    var absoluteToTime = toDate.ToUniversalTime().StripMilliseconds();


    m_timeRangeOptions.FromTime = absoluteFromTime;
    m_timeRangeOptions.ToTime = absoluteToTime;
  }

  /// <summary>
  /// Disposes the designer component container only on an explicit dispose, then the base control.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #endregion Private Methods...

  #region Private readonly fields...

  /// <summary>
  /// Units offered by the "last" duration editor, from minute to year.
  /// </summary>
  private static readonly DurationUnit[] m_lastUnits =
  {
    DurationUnit.Minute,
    DurationUnit.Hour,
    DurationUnit.Day,
    DurationUnit.Week,
    DurationUnit.Month,
    DurationUnit.Year
  };

  /// <summary>
  /// Combo items for "this" mode. The caption names the period, and the value is the smaller
  /// DurationUnit used as the key by both mapping switches.
  /// </summary>
  private static readonly ImageComboBoxItem[] m_thisUnits =
  {
    new ImageComboBoxItem(Resource.TimeRangeSelection_ImageComboBoxEditItem_Hour, DurationUnit.Minute), new ImageComboBoxItem(Resource.TimeRangeSelection_ImageComboBoxEditItem_Day, DurationUnit.Hour),
    new ImageComboBoxItem(Resource.TimeRangeSelection_ImageComboBoxEditItem_Week, DurationUnit.Day), new ImageComboBoxItem(Resource.TimeRangeSelection_ImageComboBoxEditItem_Month, DurationUnit.Week),
    new ImageComboBoxItem(Resource.TimeRangeSelection_ImageComboBoxEditItem_Year, DurationUnit.Month)
  };

  /// <summary>
  /// Step size for aligned "last" durations checked in OnValidated.
  /// </summary>
  private static readonly TimeSpan m_minimumIncrement = new TimeSpan(0, 0, 5);

  #endregion Private readonly fields...

  #region Private Instance Fields...
  /// <summary>
  /// The shared options object, set through the property or created on demand, and updated in place
  /// by PopulateTimeRangeOptionsFromUserControl.
  /// </summary>
  private TimeRangeOptions m_timeRangeOptions;

  /// <summary>
  /// UTC bounds of all data, captured by PopulateAbsoluteTimeRangeFromDateTime while "All" is
  /// checked. While null, AlignAbsoluteTimeRange does nothing and the relative-range warnings never
  /// appear.
  /// </summary>
  private DateTime? m_copyAllFromTime;
  private DateTime? m_copyAllToTime;

  #endregion Private Instance Fields...

  #region Controls...

  /// <summary>
  /// Designer-created container released in Dispose.
  /// </summary>
  private IContainer components;
  private TableLayoutPanel m_tableLayoutPanelMain;
  private FlowLayoutPanel m_flowLayoutPanelRelativeTimeRangeLast;
  private DurationControl m_durationControlRelativeTimeRangeLast;
  private FlowLayoutPanel m_flowLayoutPanelRelativeTimeRangeThis;
  private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditRelativeTimeRangeThis;
  private DevExpress.XtraEditors.LabelControl m_labelControlRelativeTimeRangeThisTooltip;
  private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeRangeFrom;
  private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeRangeTo;
  private FlowLayoutPanel m_flowLayoutPanelAbsoluteTimeRangeFrom;
  private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeRangeFrom;
  private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeRangeFrom;
  private FlowLayoutPanel m_flowLayoutPanelAbsoluteTimeRangeTo;
  private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeRangeTo;
  private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeRangeTo;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonRelativeTimeRangeAll;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonRelativeTimeRangeLast;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonRelativeTimeRangeThis;
  private DevExpress.XtraEditors.CheckEdit m_radioButtonAbsoluteTimeRange;
  private FlowLayoutPanel m_flowLayoutPanelAlignOption;
  private DevExpress.XtraEditors.CheckEdit m_checkEditAlignToFullPeriods;
  private DevExpress.XtraEditors.LabelControl m_labelControlAlignToFullPeriodsTooltip;

  #endregion Controls...
}
}
