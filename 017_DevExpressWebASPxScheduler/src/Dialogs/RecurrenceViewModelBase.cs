/*
 * Shared base for the recurrence view models: it reads values for their Load methods from an
 * AppointmentFormController and names weekday values for their editors. Each Get method returns
 * the edited pattern's RecurrenceInfo value when a pattern exists and a fixed default otherwise,
 * and start and end dates are converted to the controller's time zone when time zones are enabled.
 * Subclasses implement Load and Save and may override GetTypeViewModel, which changes the weekday
 * default. CalcWeekOfMonth builds on GetStartDate and GetWeekDays to place the start date within
 * its month.
 */
namespace DevExpress.Web.ASPxScheduler.Dialogs {
    using DevExpress.Web.ASPxScheduler.Internal;
    using DevExpress.XtraScheduler;
    using DevExpress.XtraScheduler.Localization;
    using DevExpress.XtraScheduler.Native;
    using System;
    using System.Globalization;
    public abstract class RecurrenceViewModelBase<TCurrentViewModel> : DialogViewModelBase where TCurrentViewModel : DialogViewModelBase {
        public RecurrenceViewModelBase() {
        }
        /// <summary>
        /// The pattern's start takes precedence over the edited appointment's start; the result is
        /// returned as is unless time zones are enabled, and is then converted from operation time
        /// into the controller's TimeZoneId.
        /// </summary>
        protected internal DateTime GetStartDate(AppointmentFormController appointmentController) {
            DateTime start = appointmentController.EditedAppointmentCopy.Start;
            if (appointmentController.EditedPattern != null)
                start = appointmentController.EditedPattern.RecurrenceInfo.Start;
            if (!appointmentController.TimeZonesEnabled)
                return start;
            TimeZoneEngineBase timeZoneHelper = (TimeZoneEngineBase)appointmentController.Control.InnerControl.TimeZoneHelper;
            return timeZoneHelper.FromOperationTime(start, appointmentController.TimeZoneId);
        }
        protected internal DateTime GetEndDate(AppointmentFormController appointmentController) {
            // Without a pattern the end defaults to one day after the appointment's start, before
            // any time-zone conversion.
            DateTime end = appointmentController.EditedAppointmentCopy.Start.AddDays(1.0);
            if (appointmentController.EditedPattern != null)
                end = appointmentController.EditedPattern.RecurrenceInfo.End;
            if (!appointmentController.TimeZonesEnabled)
                return end;
            TimeZoneEngineBase timeZoneHelper = (TimeZoneEngineBase)appointmentController.Control.InnerControl.TimeZoneHelper;
            return timeZoneHelper.FromOperationTime(end, appointmentController.TimeZoneId);
        }
        /// <summary>
        /// Defaults without a pattern: 1 for day number, month and periodicity, 10 occurrences,
        /// NoEndDate for the range, First for week of month and Daily for the type.
        /// </summary>
        protected internal int GetDayNumber(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return 1;
            return appointmentController.EditedPattern.RecurrenceInfo.DayNumber;
        }
        protected internal int GetMonth(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return 1;
            return appointmentController.EditedPattern.RecurrenceInfo.Month;
        }
        protected internal int GetOccurrenceCount(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return 10;
            return appointmentController.EditedPattern.RecurrenceInfo.OccurrenceCount;
        }
        protected internal int GetPeriodicity(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return 1;
            return appointmentController.EditedPattern.RecurrenceInfo.Periodicity;
        }
        protected internal RecurrenceRange GetRange(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return RecurrenceRange.NoEndDate;
            return appointmentController.EditedPattern.RecurrenceInfo.Range;
        }
        /// <summary>
        /// Without a pattern GetRecurrenceType returns Daily, so only a view model whose
        /// GetTypeViewModel also returns Daily gets EveryDay; the weekly and monthly ones override
        /// it and get the start date's single day, e.g. Wednesday for a start on a Wednesday.
        /// </summary>
        protected internal WeekDays GetWeekDays(AppointmentFormController appointmentController) {
            if (IsEditedPatternExist(appointmentController))
                return appointmentController.EditedPattern.RecurrenceInfo.WeekDays;
            if (GetRecurrenceType(appointmentController) == GetTypeViewModel())
                return WeekDays.EveryDay;
            return DateTimeHelper.ToWeekDays(GetStartDate(appointmentController).DayOfWeek);
        }
        /// <summary>
        /// Daily by default; the weekly and monthly view models override it.
        /// </summary>
        protected internal virtual RecurrenceType GetTypeViewModel() {
            return RecurrenceType.Daily;
        }
        protected internal WeekOfMonth GetWeekOfMonth(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return WeekOfMonth.First;
            return appointmentController.EditedPattern.RecurrenceInfo.WeekOfMonth;
        }
        protected internal RecurrenceType GetRecurrenceType(AppointmentFormController appointmentController) {
            if (!IsEditedPatternExist(appointmentController))
                return RecurrenceType.Daily;
            return appointmentController.EditedPattern.RecurrenceInfo.Type;
        }
        protected string GetDayName(WeekDays weekDays) {
            return GetDayName(weekDays, false);
        }
        /// <summary>
        /// The three group values get localized captions; any other value is turned into a
        /// DayOfWeek and named in the current UI culture, in full or abbreviated.
        /// </summary>
        protected string GetDayName(WeekDays weekDays, bool useAbbreviatedDayNames) {
            if (weekDays == WeekDays.EveryDay)
                return SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekDaysEveryDay);
            if (weekDays == WeekDays.WeekendDays)
                return SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekDaysWeekendDays);
            if (weekDays == WeekDays.WorkDays)
                return SchedulerLocalizer.GetString(SchedulerStringId.Caption_WeekDaysWorkDays);
            DateTimeFormatInfo dayFormat = DateTimeFormatHelper.CurrentUIDateTimeFormat;
            DayOfWeek dayNumber = DateTimeHelper.ToDayOfWeek(weekDays);
            if (!useAbbreviatedDayNames)
                return dayFormat.GetDayName(dayNumber);
            return dayFormat.GetAbbreviatedDayName(dayNumber);
        }
        protected bool IsEditedPatternExist(AppointmentFormController appointmentController) {
            return appointmentController.EditedPattern != null;
        }
        /// <summary>
        /// Counts the days from the first of the start date's month up to the start date that fall
        /// on the day from GetWeekDays. The start date may carry a time of day while dayDate is at
        /// midnight, so the start day itself is counted.
        /// </summary>
        protected WeekOfMonth CalcWeekOfMonth(AppointmentFormController appointmentController) {
            int counter = 0;
            DateTime date = GetStartDate(appointmentController);
            DateTime dayDate = new DateTime(date.Year, date.Month, 1);
            while (dayDate <= date) {
                if (dayDate.DayOfWeek == DateTimeHelper.ToDayOfWeek(GetWeekDays(appointmentController)))
                    counter++;
                dayDate = dayDate.AddDays(1);
            }
            // A count of 1 to 4 is cast straight to the WeekOfMonth value with that number, e.g. a
            // start on the third Tuesday gives 3; a fifth occurrence becomes Last, and a count of
            // 0, when no matching day falls on or before the start, becomes First.
            if (counter >= 1 && counter <= 4)
                return (WeekOfMonth)counter;
            if (counter >= 5)
                return WeekOfMonth.Last;
            return WeekOfMonth.First;
        }
        /// <summary>
        /// Load fills the view model from the controller; Save writes its values into the given
        /// recurrence info.
        /// </summary>
        public abstract void Load(AppointmentFormController appointmentController);
        public abstract void Save(IRecurrenceInfo recurrenceInfo);
    }
}
