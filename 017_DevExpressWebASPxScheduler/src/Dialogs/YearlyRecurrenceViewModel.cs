/*
 * Edits a yearly recurrence in one of two forms: a day number in a chosen month, or a week of the
 * month plus a weekday choice in a chosen month. IsEveryWeekDay selects the form, and each form
 * has its own month field, so the user can switch without losing either. Load fills the four combo
 * boxes and derives every value from the controller. Save writes the day number and weekdays
 * unconditionally, then takes the month and week of month from whichever form IsEveryWeekDay
 * selects.
 */
using System.ComponentModel.DataAnnotations;
using DevExpress.Web.ASPxScheduler.Localization;

namespace DevExpress.Web.ASPxScheduler.Dialogs {
    #region YearlyRecurrenceViewModel
    public class YearlyRecurrenceViewModel : RecurrenceViewModelBase<YearlyRecurrenceViewModel> {
        #region PopulateDataItems DELEGATE declaring

        /// <summary>
        /// The two month lists are built identically from the localizer's month items, with each
        /// item's Value cast to int; each month field gets its own list.
        /// </summary>
        static DialogViewModelBase.PopulateDataItemsMethod<int> PopulateDataItems_For_MonthForDayNumber = delegate(DialogViewModelBase.AddDataItemMethod<int> addDataItemDelegate) {
            foreach (ListEditItem e in ASPxSchedulerLocalizer.GetMonthsItems())
                addDataItemDelegate(e.Text, (int)e.Value);
        };

        static DialogViewModelBase.PopulateDataItemsMethod<int> PopulateDataItems_For_MonthForWeekDay = delegate(DialogViewModelBase.AddDataItemMethod<int> addDataItemDelegate) {
            foreach (ListEditItem e in ASPxSchedulerLocalizer.GetMonthsItems())
                addDataItemDelegate(e.Text, (int)e.Value);
        };

        /// <summary>
        /// Save casts the chosen number straight to XtraScheduler.WeekOfMonth and Load casts that
        /// enum back to int, so these numbers must equal the enum's underlying values for the right
        /// item to be selected.
        /// </summary>
        static DialogViewModelBase.PopulateDataItemsMethod<int> PopulateDataItems_For_WeekOfMonth = delegate(DialogViewModelBase.AddDataItemMethod<int> addDataItemDelegate) {
            addDataItemDelegate(XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.First), 1);
            addDataItemDelegate(XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Second), 2);
            addDataItemDelegate(XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Third), 3);
            addDataItemDelegate(XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Fourth), 4);
            addDataItemDelegate(XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Fifth), 5);
        };

        /// <summary>
        /// Declared as an instance method, unlike the static lists above, because it calls
        /// GetDayName; the combined day sets come first, then single days in the order written.
        /// </summary>
        void PopulateDataItems_For_WeekDays(DialogViewModelBase.AddDataItemMethod<XtraScheduler.WeekDays> addDataItemDelegate) {
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.EveryDay), XtraScheduler.WeekDays.EveryDay);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.WorkDays), XtraScheduler.WeekDays.WorkDays);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.WeekendDays), XtraScheduler.WeekDays.WeekendDays);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Friday), XtraScheduler.WeekDays.Friday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Monday), XtraScheduler.WeekDays.Monday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Saturday), XtraScheduler.WeekDays.Saturday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Sunday), XtraScheduler.WeekDays.Sunday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Thursday), XtraScheduler.WeekDays.Thursday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Tuesday), XtraScheduler.WeekDays.Tuesday);
            addDataItemDelegate(GetDayName(XtraScheduler.WeekDays.Wednesday), XtraScheduler.WeekDays.Wednesday);
        }

        #endregion

        #region Constructors

        public YearlyRecurrenceViewModel() {
        }

        #endregion

        #region Properties

        /// <summary>
        /// True selects the week-of-month form; false selects the day-number form, for which Save
        /// writes WeekOfMonth.None.
        /// </summary>
        public bool IsEveryWeekDay { get; set; }

        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox)]
        public int MonthForDayNumber { get; set; }

        [Range(1, 31)]
        public int DayNumber { get; set; }

        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox)]
        public int WeekOfMonth { get; set; }

        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox)]
        public XtraScheduler.WeekDays WeekDays { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Caption_Of, EditorType = DialogFieldEditorType.ComboBox)]
        public int MonthForWeekDay { get; set; }

        #endregion

        #region Load/Save

        public override void Load(Internal.AppointmentFormController appointmentController) {
            SetDataItemsFor(m => m.MonthForDayNumber, PopulateDataItems_For_MonthForDayNumber);

            SetDataItemsFor(m => m.MonthForWeekDay, PopulateDataItems_For_MonthForWeekDay);

            SetDataItemsFor(m => m.WeekOfMonth, PopulateDataItems_For_WeekOfMonth);

            SetDataItemsFor(m => m.WeekDays, new DialogViewModelBase.PopulateDataItemsMethod<XtraScheduler.WeekDays>(PopulateDataItems_For_WeekDays));

            // Both month fields start from the same month, so switching forms in the dialog keeps
            // the month.
            MonthForDayNumber = GetMonth(appointmentController);
            MonthForWeekDay = GetMonth(appointmentController);
            WeekDays = GetWeekDays(appointmentController);

            DayNumber = GetDayNumber(appointmentController);

            // Assumes the week-of-month form unless the pattern's week of month turns out to be
            // None.
            IsEveryWeekDay = true;

            if (GetWeekOfMonth(appointmentController) == XtraScheduler.WeekOfMonth.None) {
                IsEveryWeekDay = false;
                // The pattern uses a day number, so a week of month is calculated to give the
                // other form a starting value.
                WeekOfMonth = (int)CalcWeekOfMonth(appointmentController);
            }
            else
                WeekOfMonth = (int)GetWeekOfMonth(appointmentController);
        }

        public override void Save(XtraScheduler.IRecurrenceInfo recurrenceInfo) {
            // For example, with IsEveryWeekDay false, MonthForDayNumber 3 and DayNumber 15, this
            // writes DayNumber 15, Month 3 and WeekOfMonth None, while WeekDays is still written
            // from the unused form.
            recurrenceInfo.DayNumber = DayNumber;
            recurrenceInfo.Month = IsEveryWeekDay ? MonthForWeekDay : MonthForDayNumber;
            recurrenceInfo.WeekDays = WeekDays;
            recurrenceInfo.WeekOfMonth = IsEveryWeekDay ? (XtraScheduler.WeekOfMonth)WeekOfMonth : XtraScheduler.WeekOfMonth.None;
        }

        #endregion

        /// <summary>
        /// Identifies this model as the one handling Yearly recurrences.
        /// </summary>
        protected internal override XtraScheduler.RecurrenceType GetTypeViewModel() {
            return XtraScheduler.RecurrenceType.Yearly;
        }
    }
    #endregion
}
