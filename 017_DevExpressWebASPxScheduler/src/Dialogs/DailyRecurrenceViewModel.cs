namespace DevExpress.Web.ASPxScheduler.Dialogs {
    using System;
    using System.ComponentModel.DataAnnotations;
    using DevExpress.Web.ASPxScheduler.Internal;
    using DevExpress.Web.ASPxScheduler.Localization;
    using DevExpress.XtraScheduler;
    public class DailyRecurrenceViewModel : RecurrenceViewModelBase<DailyRecurrenceViewModel> {
        public DailyRecurrenceViewModel() {
        }
        public bool IsEveryWeekDay { get; set; }
        [Range(1, int.MaxValue)]
        [SchedulerDialogFieldViewSettings(HelpTextStringId = ASPxSchedulerStringId.Caption_Days, ShowHelpTextInsideEditor = true)]
        public int Periodicity { get; set; }
        public override void Load(AppointmentFormController appointmentController) {
            // Only a stored value of WorkDays loads as the "every weekday" option.
            IsEveryWeekDay = GetWeekDays(appointmentController) == WeekDays.WorkDays;
            Periodicity = GetPeriodicity(appointmentController);
        }
        public override void Save(IRecurrenceInfo recurrenceInfo) {
            // Only two values can be written back, so a custom day set from the stored pattern
            // becomes EveryDay when saved.
            recurrenceInfo.WeekDays = IsEveryWeekDay ? WeekDays.WorkDays : WeekDays.EveryDay;
            recurrenceInfo.Periodicity = Periodicity;
        }
    }
}
