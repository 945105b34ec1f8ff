/*
 * Backs the weekly recurrence editor: a week interval of 1 to 99 and a set of days shown as a
 * four-column checklist. Load sets up the checklist items, then reads the stored pattern or the
 * defaults, and Save writes both values back unchanged.
 */
namespace DevExpress.Web.ASPxScheduler.Dialogs {
    using DevExpress.Web.ASPxScheduler.Internal;
    using DevExpress.Web.ASPxScheduler.Localization;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Native;
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    public class WeeklyRecurrenceViewModel : RecurrenceViewModelBase<WeeklyRecurrenceViewModel> {
        public WeeklyRecurrenceViewModel() {
        }
        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Caption_RecurEvery, HelpTextStringId = ASPxSchedulerStringId.Caption_WeeksOn)]
        [Range(1, 99)]
        public int Periodicity { get; set; }
        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.CheckList)]
        public WeekDays WeekDays { get; set; }
        public override void Load(AppointmentFormController appointmentController) {
            // RepeatColumns = 4 lays the day boxes out four per row.
            PrepareControlFor<WeeklyRecurrenceViewModel, WeekDays, ASPxCheckBoxList>(m => m.WeekDays,
                cbl => cbl.RepeatColumns = 4);
            SetDataItemsFor<WeeklyRecurrenceViewModel, WeekDays>(m => m.WeekDays,
            (addDataItemDelegate) => {
                DateTimeFormatInfo weekFormat = DateTimeFormatHelper.CurrentUIDateTimeFormat;
                // One item per day, starting from the system's first day of week, with abbreviated
                // names and single-day values.
                foreach (DayOfWeek dayNumber in DateTimeHelper.GetWeekDays(DateTimeHelper.ConvertFirstDayOfWeek(FirstDayOfWeek.System)))
                    addDataItemDelegate(weekFormat.GetAbbreviatedDayName(dayNumber), DateTimeHelper.ToWeekDays(dayNumber));
            });
            Periodicity = GetPeriodicity(appointmentController);
            // Without a pattern this is the start date's day, because GetTypeViewModel reports
            // Weekly rather than Daily.
            WeekDays = GetWeekDays(appointmentController);
        }
        public override void Save(IRecurrenceInfo recurrenceInfo) {
            recurrenceInfo.Periodicity = Periodicity;
            recurrenceInfo.WeekDays = WeekDays;
        }
        protected internal override RecurrenceType GetTypeViewModel() {
            return RecurrenceType.Weekly;
        }
    }
}
