/*
 * Backs the monthly recurrence editor, which offers two options: a fixed day number of the month,
 * or a weekday in a chosen week of the month, each with its own month interval. Load fills the two
 * combo-box lists, then reads the edited pattern or the base class defaults into the fields of
 * both options, so whichever option the user picks starts filled in. Save writes every field back
 * and uses IsEveryWeekDay to choose which interval is stored and whether WeekOfMonth is kept or
 * set to None.
 */
namespace DevExpress.Web.ASPxScheduler.Dialogs {
    using DevExpress.Web.ASPxScheduler.Internal;
    using DevExpress.Web.ASPxScheduler.Localization;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Localization;
    using System;
    using System.ComponentModel.DataAnnotations;
    public class MonthlyRecurrenceViewModel : RecurrenceViewModelBase<MonthlyRecurrenceViewModel> {
        public MonthlyRecurrenceViewModel() {
        }
        /// <summary>
        /// True when the week-of-month option is selected; false when the fixed day-number option
        /// is.
        /// </summary>
        public bool IsEveryWeekDay { get; set; }
        [Range(1, 31)]
        public int DayNumber { get; set; }
        /// <summary>
        /// Month interval for the day-number option; the weekday option has its own copy with the
        /// same 1 to 99 range.
        /// </summary>
        [Range(1, 99)]
        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Caption_OfEvery, HelpTextStringId = ASPxSchedulerStringId.Caption_Months, ShowHelpTextInsideEditor = true)]
        public int PeriodicityForDayNumber { get; set; }
        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox)]
        public int WeekOfMonth { get; set; }
        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox)]
        public WeekDays WeekDays { get; set; }
        [Range(1, 99)]
        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Caption_OfEvery, HelpTextStringId = ASPxSchedulerStringId.Caption_Months, ShowHelpTextInsideEditor = true)]
        public int PeriodicityForWeekDay { get; set; }
        public override void Load(AppointmentFormController appointmentController) {
            // Combo items are the three group values first, then single days in the order listed;
            // captions come from GetDayName, so groups get localized captions and single days get
            // culture day names.
            SetDataItemsFor<MonthlyRecurrenceViewModel, WeekDays>(m => m.WeekDays,
                (addDataItemDelegate) => {
                    addDataItemDelegate(GetDayName(WeekDays.EveryDay), WeekDays.EveryDay);
                    addDataItemDelegate(GetDayName(WeekDays.WorkDays), WeekDays.WorkDays);
                    addDataItemDelegate(GetDayName(WeekDays.WeekendDays), WeekDays.WeekendDays);
                    addDataItemDelegate(GetDayName(WeekDays.Friday), WeekDays.Friday);
                    addDataItemDelegate(GetDayName(WeekDays.Monday), WeekDays.Monday);
                    addDataItemDelegate(GetDayName(WeekDays.Saturday), WeekDays.Saturday);
                    addDataItemDelegate(GetDayName(WeekDays.Sunday), WeekDays.Sunday);
                    addDataItemDelegate(GetDayName(WeekDays.Thursday), WeekDays.Thursday);
                    addDataItemDelegate(GetDayName(WeekDays.Tuesday), WeekDays.Tuesday);
                    addDataItemDelegate(GetDayName(WeekDays.Wednesday), WeekDays.Wednesday);
                });
            // The property is an int, so each enum value is stored cast to int; Save casts it back
            // to WeekOfMonth.
            SetDataItemsFor<MonthlyRecurrenceViewModel, int>(m => m.WeekOfMonth,
                (addDataItemDelegate) => {
                    addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekOfMonthFirst), (int)DevExpress.XtraScheduler.WeekOfMonth.First);
                    addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekOfMonthSecond), (int)DevExpress.XtraScheduler.WeekOfMonth.Second);
                    addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekOfMonthThird), (int)DevExpress.XtraScheduler.WeekOfMonth.Third);
                    addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekOfMonthFourth), (int)DevExpress.XtraScheduler.WeekOfMonth.Fourth);
                    addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekOfMonthLast), (int)DevExpress.XtraScheduler.WeekOfMonth.Last);
                });
            // With no edited pattern this returns First, so a new appointment takes the else
            // branch and starts in week-of-month mode.
            WeekOfMonth weekOfMonth = GetWeekOfMonth(appointmentController);
            // None means the stored pattern uses a day number; WeekOfMonth is still derived from
            // the start date by CalcWeekOfMonth so the other option is prefilled.
            if (weekOfMonth == DevExpress.XtraScheduler.WeekOfMonth.None) {
                IsEveryWeekDay = false;
                DayNumber = GetDayNumber(appointmentController);
                WeekOfMonth = (int)CalcWeekOfMonth(appointmentController);
            } else {
                IsEveryWeekDay = true;
                WeekOfMonth = (int)weekOfMonth;
                // The day-number option defaults to the start date's day, e.g. 17 for a start on
                // the 17th.
                DayNumber = GetStartDate(appointmentController).Day;
            }
            // Both intervals receive the same stored value, so either option shows it.
            PeriodicityForDayNumber = GetPeriodicity(appointmentController);
            PeriodicityForWeekDay = GetPeriodicity(appointmentController);
            // Stored days, or the start date's single day when there is no pattern, because this
            // class reports Monthly rather than Daily.
            WeekDays = GetWeekDays(appointmentController);
        }
        public override void Save(IRecurrenceInfo recurrenceInfo) {
            recurrenceInfo.DayNumber = DayNumber;
            recurrenceInfo.WeekDays = WeekDays;
            // Only the interval of the selected option is saved, while DayNumber and WeekDays are
            // written in both modes.
            recurrenceInfo.Periodicity = IsEveryWeekDay ? PeriodicityForWeekDay : PeriodicityForDayNumber;
            // None marks the recurrence as using the day-number option.
            recurrenceInfo.WeekOfMonth = IsEveryWeekDay ? (WeekOfMonth)WeekOfMonth : DevExpress.XtraScheduler.WeekOfMonth.None;
        }
        /// <summary>
        /// GetWeekDays compares this with the Daily default to choose its fallback.
        /// </summary>
        protected internal override RecurrenceType GetTypeViewModel() {
            return RecurrenceType.Monthly;
        }
    }
}
