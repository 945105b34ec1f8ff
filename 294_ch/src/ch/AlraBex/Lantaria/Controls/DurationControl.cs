/*
 * Edits a length of time as a number plus a unit. A spin editor holds the number and an image
 * combo box holds the unit, which must be one of AvailableDurationUnits. Duration combines both
 * and writes the unit before the number. Typed values are checked in the spin editor's changing
 * event against the optional MinValue and MaxValue, while a unit switch pulls the current value
 * back inside those limits by converting the limit into the new unit. AllowZero and AllowDecimals
 * choose the edit mask and minimum, and DurationValueChanged reports value and unit changes alike.
 */
namespace ch.AlraBex.Lantaria.Controls;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using static StringTable;

public partial class DurationControl : XtraUserControl
{
    #region Regular Expressions

    /// <summary>
    /// Regular Expression in Order to allow zero and decimals on a numeric control
    /// </summary>
    private const string REG_EX_ALLOW_ZERO_AND_DECIMALS = @"[0-9]*\.?[05]?";
    /// <summary>
    /// Regular Expression in Order to allow zero without decimals on a numeric control.
    /// </summary>
    private const string REG_EX_ALLOW_ZERO_DONT_ALLOW_DECIMALS = @"[0-9]*";
    /// <summary>
    /// Regular Expression in Order to allow neither zero nor decimals on a numeric control
    /// </summary>
    private const string REG_EX_DONT_ALLOW_ZERO_OR_DECIMALS = @"[1-9][0-9]*";

    #endregion Regular Expressions

    #region Public Events

    /// <summary>
    /// Raised after the spin value changes and at the end of every unit change; a unit change that
    /// clamps the value through Duration can raise it for the value write as well as afterwards.
    /// </summary>
    public event EventHandler DurationValueChanged;

    #endregion Public Events

    #region Public Properties

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Duration Duration
    {
        // Reading needs a selected unit, because DurationUnit casts the combo's SelectedItem; the
        // decimal spin value is narrowed to float.
        get => new Duration((float)m_spinEditDurationValue.Value, DurationUnit);
        set =>
            this.InvokeIfRequired(
                () =>
                {
                    // The unit is written first so the new number is then checked by the changing
                    // handler in its new unit; writing the unit can itself clamp the old number
                    // through the unit-change handler before the new number replaces it.
                    this.DurationUnit = value.Unit;
                    m_spinEditDurationValue.Value = (decimal)value.Value;
                }
            );
    }

    /// <summary>
    /// Plain storage: setting a limit does not recheck the current value, it only applies on the
    /// next typed value or unit change.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeSpan? MaxValue { get; set; }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeSpan? MinValue { get; set; }

    /// <summary>
    /// True whenever the spin editor carries any text, so a message from SetWarning counts here
    /// too; an empty text makes it false.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool HasError => !string.IsNullOrEmpty(m_spinEditDurationValue.ErrorText);

    public IEnumerable<DurationUnit> AvailableDurationUnits
    {
        get => m_availableDurationUnits;
        // Each assignment rebuilds the unit list from scratch by enumerating the new sequence, so
        // it must not be null.
        set
        {
            m_availableDurationUnits = value;
            PopulateDurationUnitComboBox();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AllowZero
    {
        get => m_allowZero;
        set
        {
            // Both flags start false and an unchanged assignment returns here, so the mask and
            // minimum from InitializeComponent stay until one flag first becomes true.
            if (m_allowZero == value) return;
            m_allowZero = value;
            SetEditMask();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AllowDecimals
    {
        get => m_allowDecimals;
        set
        {
            if (m_allowDecimals == value) return;
            m_allowDecimals = value;
            SetEditMask();
        }
    }

    #endregion Public Properties

    #region Private Fields

    private bool m_allowZero;
    private bool m_allowDecimals;
    private IEnumerable<DurationUnit> m_availableDurationUnits;

    #endregion Private Fields

    public DurationControl()
    {
        this.InitializeComponent();
    }

    #region Public Methods

    /// <summary>
    /// Shares ErrorText with SetWarning; only the 16-pixel icon differs.
    /// </summary>
    public void SetError(string errorText)
    {
        this.InvokeIfRequired(
            () =>
            {
                m_spinEditDurationValue.ErrorText = errorText;
                m_spinEditDurationValue.ErrorIcon = System
                    .Drawing.SystemIcons.Error.ToBitmap()
                    .Resize(16, 16);
            }
        );
    }

    public void SetWarning(string warningText)
    {
        this.InvokeIfRequired(
            () =>
            {
                m_spinEditDurationValue.ErrorText = warningText;
                m_spinEditDurationValue.ErrorIcon = System
                    .Drawing.SystemIcons.Warning.ToBitmap()
                    .Resize(16, 16);
            }
        );
    }

    #endregion Public Methods

    #region Private Properties

    private DurationUnit DurationUnit
    {
        get =>
            (DurationUnit)
                ((ComboBoxItem)m_imageComboBoxEditDurationUnit.SelectedItem).Value;
        set
        {
            // Looks up the combo item whose value is this unit; a unit missing from
            // AvailableDurationUnits throws NotSupportedException with a localized message rather
            // than leaving the selection as it was.
            var item = m_imageComboBoxEditDurationUnit.Properties.Items.GetItem(value);
            if (item == null)
                throw new NotSupportedException(
                    string.Format(
                        Get(21976),
                        DurationUnitExtension.ToLocalizedString(value, true)
                    )
                );

            m_imageComboBoxEditDurationUnit.SelectedItem = item;
        }
    }

    #endregion Private Properties

    #region Private Methods

    /// <summary>
    /// With decimals the mask allows digits, an optional point and one fractional digit of 0 or 5,
    /// and the minimum is 0, or 0.5 without zero; zero without decimals allows whole numbers from
    /// 0; neither allows whole numbers from 1. For example AllowDecimals true and AllowZero false
    /// accepts 2.5 and stops at 0.5 when spinning down.
    /// </summary>
    private void SetEditMask()
    {
        if (AllowDecimals)
        {
            m_spinEditDurationValue.Properties.Mask.EditMask = REG_EX_ALLOW_ZERO_AND_DECIMALS;
            m_spinEditDurationValue.Properties.MinValue = AllowZero ? 0.0M : 0.5M;
        }
        else if (AllowZero)
        {
            m_spinEditDurationValue.Properties.Mask.EditMask = REG_EX_ALLOW_ZERO_DONT_ALLOW_DECIMALS;
            m_spinEditDurationValue.Properties.MinValue = 0.0M;
        }
        else
        {
            m_spinEditDurationValue.Properties.Mask.EditMask = REG_EX_DONT_ALLOW_ZERO_OR_DECIMALS;
            m_spinEditDurationValue.Properties.MinValue = 1.0M;
        }
    }

    private void PopulateDurationUnitComboBox()
    {
        // Items show the localized unit name and carry the unit itself as value, which the
        // DurationUnit getter casts back.
        Action action = () =>
        {
            m_imageComboBoxEditDurationUnit.Properties.Items.Clear();

            foreach (var cmbItem in m_availableDurationUnits)
                m_imageComboBoxEditDurationUnit.Properties.Items.Add(
                    new ImageComboBoxItem(
                        DurationUnitExtension.ToLocalizedString(cmbItem, true),
                        cmbItem
                    )
                );
        };

        this.InvokeIfRequired(action);
    }

    private void OnSpinEditDurationValueEditValueChanging(
        object sender,
        ChangingEventArgs changingEventArgs
    )
    {
        // A null or empty new value passes without any limit check.
        if (
            changingEventArgs.NewValue == null
            || string.IsNullOrEmpty(changingEventArgs.NewValue.ToString())
        )
            return;
        // Text that does not parse as float falls through to the end, where the edit is cancelled
        // and the old value restored.
        if (float.TryParse(changingEventArgs.NewValue.ToString(), out var f))
        {
            // The candidate number is paired with the currently selected unit, so limits are
            // compared in whatever unit the combo shows.
            var duration = new Duration(
                float.Parse(changingEventArgs.NewValue.ToString()),
                DurationUnit
            );
            if (MaxValue.HasValue)
            {
                // Exceeding MaxValue cancels the edit and puts the old value back; the MinValue
                // check below still runs, with the same outcome.
                if (duration.CompareTo(MaxValue.Value) > 0)
                {
                    changingEventArgs.Cancel = true;
                    changingEventArgs.NewValue = changingEventArgs.OldValue;
                }
            }
            if (MinValue.HasValue)
            {
                if (duration.CompareTo(MinValue.Value) < 0)
                {
                    changingEventArgs.Cancel = true;
                    changingEventArgs.NewValue = changingEventArgs.OldValue;
                    return;
                }
            }
            return;
        }

        changingEventArgs.Cancel = true;
        changingEventArgs.NewValue = changingEventArgs.OldValue;
    }

    private void OnSpinEditDurationValueEditValueChanged(object sender, EventArgs e) =>
        this.NotifyDurationValueChanged();

    private void OnImageComboBoxEditDurationUnitSelectedIndexChanged(
        object sender,
        EventArgs e
    )
    {
        // A unit switch keeps the number but changes the length it stands for, so the limit is
        // converted into the new unit; e.g. 90 switched from minutes to hours, if above a MaxValue
        // of 24 hours, becomes 24 through TotalHours.
        if (MaxValue.HasValue && Duration.CompareTo(MaxValue.Value) > 0)
            Duration = ConvertTimeSpanToDuration(DurationUnit, MaxValue.Value);
        if (MinValue.HasValue && Duration.CompareTo(MinValue.Value) < 0)
            Duration = ConvertTimeSpanToDuration(DurationUnit, MinValue.Value);

        this.NotifyDurationValueChanged();
    }

    private void NotifyDurationValueChanged() =>
        DurationValueChanged?.Invoke(this, EventArgs.Empty);

    /// <summary>
    /// Weeks, months and years come from total days divided by 7, 31 and 365, so 14 days gives 2
    /// weeks, 62 days 2 months and 730 days 2 years.
    /// </summary>
    private static Duration ConvertTimeSpanToDuration(
        DurationUnit durationUnit,
        TimeSpan timeSpan
    )
    {
        switch (durationUnit)
        {
            case DurationUnit.Millisecond:
                return new Duration(
                    (float)timeSpan.TotalMilliseconds,
                    DurationUnit.Millisecond
                );

            case DurationUnit.Second:
                return new Duration((float)timeSpan.TotalSeconds, DurationUnit.Second);

            case DurationUnit.Minute:
                return new Duration((float)timeSpan.TotalMinutes, DurationUnit.Minute);

            case DurationUnit.Hour:
                return new Duration((float)timeSpan.TotalHours, DurationUnit.Hour);

            case DurationUnit.Day:
                return new Duration((float)timeSpan.TotalDays, DurationUnit.Day);

            case DurationUnit.Week:
                return new Duration((float)timeSpan.TotalDays / 7.0F, DurationUnit.Week);

            case DurationUnit.Month:
                return new Duration((float)timeSpan.TotalDays / 31.0F, DurationUnit.Month);

            case DurationUnit.Year:
                return new Duration(
                    (float)timeSpan.TotalDays / 365.0F,
                    DurationUnit.Year
                );

            // Units with no conversion here throw instead of being clamped.
            default:
                throw new NotSupportedException(
                    Get(18691) + durationUnit.ToLocalizedString(false)
                );
        }
    }

    #endregion Private Methods

    #region Controls and Objects
    private System.ComponentModel.IContainer components;
    #endregion Controls and Objects

    /// <summary>
    /// The spin editor sits in the left column and the unit combo in the right, split by a fixed
    /// 3-pixel column; both have CausesValidation turned off.
    /// </summary>
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
    private DevExpress.XtraEditors.SpinEdit m_spinEditDurationValue;
    private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditDurationUnit;
}
