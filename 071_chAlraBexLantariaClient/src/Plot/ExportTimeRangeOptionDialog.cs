/*
 * Lets the user pick one of four time-range modes through check edits: all, default, an absolute
 * From/To range, or a relative duration. TimeRangeOptions is the only public entry. Its getter
 * builds a new ExportTimeRangeOptions from the current control values, and its setter pushes an
 * options object into the controls. Absolute times are shown in local time and returned in UTC.
 * Changing the mode re-enables the matching editors and revalidates. Changing a value only
 * revalidates, and OK stays disabled while absolute mode has From not earlier than To.
 */
using ch.AlraBex.Lantaria.Client.DataHandling.Export;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class ExportTimeRangeOptionDialog : LantariaDialogBox
    {
        #region Attributes

        /// <summary>
        /// Never edited here. It is only carried from the TimeRangeOptions setter into the options
        /// that the getter builds, and it stays null until that setter runs.
        /// </summary>
        private IEnumerable<TimeRange> m_defaultTimeRanges;
        /// <summary>
        /// Limits the units the duration control offers; assigned once in the constructor.
        /// </summary>
        private static readonly DurationUnit[] m_relativeTimeRangeUnits = { DurationUnit.Second,
                                                                             DurationUnit.Minute,
                                                                             DurationUnit.Hour,
                                                                             DurationUnit.Day };

        #endregion

        #region Properties

        /// <summary>
        /// No backing field: the check edits themselves hold the selected mode.
        /// </summary>
        private TimeRangeOption TimeRangeOption
        {
            get { return GetTimeRangeOption(); }
            set { SetTimeRangeOption(value); }
        }

        /// <summary>
        /// In UTC
        /// </summary>
        private DateTime From
        {
            // Adds the time edit's time of day to the date edit's date and converts the result to
            // UTC, treating it as local time. For example, 14:30 local in a UTC+1 zone becomes
            // 13:30 UTC, and that result then passes through StripMilliseconds.
            get { return m_dateEditAbsoluteTimeRangeFrom.DateTime.Add(m_timeEditAbsoluteTimeRangeFrom.Time.TimeOfDay).ToUniversalTime().StripMilliseconds(); }
            // The date edit gets the local date at midnight, and the time edit gets the whole
            // local DateTime. Only its TimeOfDay is read back by the getter.
            set { this.InvokeIfRequired(() => { m_dateEditAbsoluteTimeRangeFrom.DateTime = value.ToLocalTime().Date;
                                                m_timeEditAbsoluteTimeRangeFrom.Time = value.ToLocalTime().StripMilliseconds(); }); }
        }

        /// <summary>
        /// In UTC
        /// </summary>
        private DateTime To
        {
            get { return m_dateEditAbsoluteTimeRangeTo.DateTime.Add(m_timeEditAbsoluteTimeRangeTo.Time.TimeOfDay).ToUniversalTime().StripMilliseconds(); }
            set { this.InvokeIfRequired(() => { m_dateEditAbsoluteTimeRangeTo.DateTime = value.ToLocalTime().Date;
                                                m_timeEditAbsoluteTimeRangeTo.Time = value.ToLocalTime().StripMilliseconds(); }); }
        }

        private Duration RelativeDuration
        {
            get { return m_durationControlRelativeTimeRangeLast.Duration; }
            set { m_durationControlRelativeTimeRangeLast.Duration = value; }
        }


        /// <summary>
        /// Each get returns a new object, so editing the result does not change the dialog. The
        /// setter applies the mode before the From, To and duration values.
        /// </summary>
        public ExportTimeRangeOptions TimeRangeOptions
        {
            get
            {
                var timeRangeOptions = new ExportTimeRangeOptions(m_defaultTimeRanges)
                {
                    TimeRangeOption = TimeRangeOption,
                    FromTime = From,
                    ToTime = To,
                    LastXValue = RelativeDuration
                };
                return timeRangeOptions;
            }
            set
            {
                TimeRangeOption = value.TimeRangeOption;
                From = value.FromTime;
                To = value.ToTime;
                RelativeDuration = value.LastXValue;
                m_defaultTimeRanges = value.DefaultTimeRanges;
            }
        }


        #endregion

        #region Constructors

        /// <summary>
        /// All is selected before SetControlStates runs, so the absolute and relative editors start
        /// disabled, because neither of their check edits is checked.
        /// </summary>
        public ExportTimeRangeOptionDialog()
        {
            InitializeComponent();
            TimeRangeOption = TimeRangeOption.All;
            m_durationControlRelativeTimeRangeLast.AvailableDurationUnits = m_relativeTimeRangeUnits;
            SetControlStates();
        }

        #endregion

        #region Methods

        private void SetControlStates()
        {
            this.InvokeIfRequired(() =>
            {
                bool enableAbsTime = m_radioButtonAbsoluteTimeRange.Checked;
                m_dateEditAbsoluteTimeRangeFrom.Enabled = enableAbsTime;
                m_dateEditAbsoluteTimeRangeTo.Enabled = enableAbsTime;
                m_timeEditAbsoluteTimeRangeFrom.Enabled = enableAbsTime;
                m_timeEditAbsoluteTimeRangeTo.Enabled = enableAbsTime;
                m_durationControlRelativeTimeRangeLast.Enabled = m_radioButtonRelativeTimeRange.Checked;
            });
        }

        /// <summary>
        /// The checks run in a fixed order, so the default option wins if several are checked. When
        /// none of the three is checked the result is All, whether or not its own check edit is
        /// set. The default option maps to Unspecified.
        /// </summary>
        private TimeRangeOption GetTimeRangeOption()
        {
            if (m_radioButtonTimeRangeDefault.Checked) return TimeRangeOption.Unspecified;
            else if (m_radioButtonAbsoluteTimeRange.Checked) return TimeRangeOption.SpecifiedTimeRange;
            else if (m_radioButtonRelativeTimeRange.Checked) return TimeRangeOption.LastXDuration;
            else return TimeRangeOption.All; ;
        }

        /// <summary>
        /// Any enum value outside the four handled cases throws NotSupportedException.
        /// </summary>
        private void SetTimeRangeOption(TimeRangeOption value)
        {
            this.InvokeIfRequired(() =>
            {
                switch (value)
                {
                    case TimeRangeOption.All:
                        m_radioButtonTimeRangeAll.Checked = true;
                        break;
                    case TimeRangeOption.SpecifiedTimeRange:
                        m_radioButtonAbsoluteTimeRange.Checked = true;
                        break;
                    case TimeRangeOption.LastXDuration:
                        m_radioButtonRelativeTimeRange.Checked = true;
                        break;
                    case TimeRangeOption.Unspecified:
                        m_radioButtonTimeRangeDefault.Checked = true;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            });
        }

        /// <summary>
        /// All markers are cleared first, so a fixed range loses its old error on the next
        /// validation. Only absolute mode is checked, and equal times count as invalid: From 10:00
        /// and To 10:00 marks both date edits and disables OK.
        /// </summary>
        private void DoValidation()
        {
            m_dxErrorProvider.ClearErrors();
            bool hasError = false;

            if ((TimeRangeOption == TimeRangeOption.SpecifiedTimeRange) && (From >= To))
            {
                SetError(m_dateEditAbsoluteTimeRangeFrom, Properties.Resources.InvalidTimeRange, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical, ErrorIconAlignment.MiddleLeft);
                SetError(m_dateEditAbsoluteTimeRangeTo, Properties.Resources.InvalidTimeRange, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical, ErrorIconAlignment.MiddleLeft);
                hasError = true;
            }

            m_simpleButtonOk.Enabled = !hasError;
        }

        /// <summary>
        /// Applies message, severity and icon position to the same control, so every marker shown
        /// by DoValidation looks the same.
        /// </summary>
        private void SetError(Control control, string errorMessage, ErrorType errorType, ErrorIconAlignment alignment)
        {
            m_dxErrorProvider.SetError(control, errorMessage);
            m_dxErrorProvider.SetErrorType(control, errorType);
            m_dxErrorProvider.SetIconAlignment(control, alignment);
        }

        #endregion

        #region Events

        /// <summary>
        /// Switching modes can clear or raise the range error, because validation only looks at
        /// From and To in absolute mode.
        /// </summary>
        private void OnRadioButtonTimeRangeCheckedChanged(object sender, EventArgs e)
        {
            SetControlStates();
            DoValidation();
        }

    
        /// <summary>
        /// Only From and To can change the outcome, but any change revalidates so the OK button
        /// stays current.
        /// </summary>
        private void OnControlValueChanged(object sender, EventArgs e)
        {
            DoValidation();
        }

        #endregion

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private LabelControl m_labelControlFrom;
        private LabelControl m_labelControlTo;
        private FlowLayoutPanel m_flowLayoutPanelAbsoluteTimeRangeFrom;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeRangeFrom;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeRangeFrom;
        private FlowLayoutPanel m_flowLayoutPanelAbsoluteTimeRangeTo;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeRangeTo;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeRangeTo;
        private FlowLayoutPanel m_flowLayoutPanelButtons;
        private SimpleButton m_simpleButtonCancel;
        private SimpleButton m_simpleButtonOk;
        private CheckEdit m_radioButtonAbsoluteTimeRange;
        private CheckEdit m_radioButtonTimeRangeAll;
        private DurationControl m_durationControlRelativeTimeRangeLast;
        private LabelControl m_labelControlLast;
        private CheckEdit m_radioButtonRelativeTimeRange;
        private CheckEdit m_radioButtonTimeRangeDefault;
        /// <summary>
        /// Holds the range-error markers that DoValidation clears and sets again on each run.
        /// </summary>
        private DXErrorProvider m_dxErrorProvider;
        #endregion
    }
}
