/*
 * Edits the general recurrence rule of an appointment: its type, how the series ends, and the
 * per-type details held in four nested view models. Load sets up the type combo box and the
 * end-date editor, reads values from the controller's edited pattern, and loads every nested
 * model. SetDialogElementStateConditions shows only the nested model that matches the chosen type.
 * Save writes the type and range to the recurrence info, then passes it to that same matching
 * nested model.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DevExpress.Web.ASPxScheduler.Localization;

namespace DevExpress.Web.ASPxScheduler.Dialogs {
    #region RecurrenceEditDialogViewModel
    public class RecurrenceEditDialogViewModel : RecurrenceViewModelBase<RecurrenceEditDialogViewModel> {
        #region PrepareControl DELEGATE declaring

        /// <summary>
        /// Shared by all instances; shows the end-date calendar's fast navigation inline.
        /// </summary>
        static DialogViewModelBase.PrepareControlMethod<ASPxDateEdit> PrepareControl_For_EndDate = delegate(ASPxDateEdit control) {
            control.CalendarProperties.FastNavProperties.DisplayMode = FastNavigationDisplayMode.Inline;
        };

        #endregion

        #region PopulateDataItems DELEGATE declaring

        /// <summary>
        /// Only these four recurrence types are offered in the combo box, in this order.
        /// </summary>
        static DialogViewModelBase.PopulateDataItemsMethod<XtraScheduler.RecurrenceType> PopulateDataItems_For_RecurrenceType = delegate(DialogViewModelBase.AddDataItemMethod<XtraScheduler.RecurrenceType> addDataItemDelegate) {
            addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_RecurrenceType_Daily), XtraScheduler.RecurrenceType.Daily);
            addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_RecurrenceType_Weekly), XtraScheduler.RecurrenceType.Weekly);
            addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_RecurrenceType_Monthly), XtraScheduler.RecurrenceType.Monthly);
            addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_RecurrenceType_Yearly), XtraScheduler.RecurrenceType.Yearly);
        };

        #endregion

        #region Main fields

        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.ComboBox, CaptionStringId = ASPxSchedulerStringId.Form_Recurrence)]
        public XtraScheduler.RecurrenceType RecurrenceType { get; set; }

        public XtraScheduler.RecurrenceRange RecurrenceRange { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// Validated to at least 1, so the default of 10 that Load uses when there is no edited
        /// pattern passes.
        /// </summary>
        [SchedulerDialogFieldViewSettings(HelpTextStringId = ASPxSchedulerStringId.Caption_Occurrences, ShowHelpTextInsideEditor = true)]
        [Range(1, int.MaxValue)] public int OccurrenceCount { get; set; }

        #endregion

        #region Predefined models

        /// <summary>
        /// Each property returns whatever GetNestedViewModel supplies for that member; Load, Save
        /// and the visibility conditions reach the per-type settings only through these.
        /// </summary>
        public DailyRecurrenceViewModel DailyRecurrence { get { return GetNestedViewModel(() => DailyRecurrence); } }
        public WeeklyRecurrenceViewModel WeeklyRecurrence { get { return GetNestedViewModel(() => WeeklyRecurrence); } }
        public MonthlyRecurrenceViewModel MonthlyRecurrence { get { return GetNestedViewModel(() => MonthlyRecurrence); } }
        public YearlyRecurrenceViewModel YearlyRecurrence { get { return GetNestedViewModel(() => YearlyRecurrence); } }

        #endregion

        #region Constructors

        public RecurrenceEditDialogViewModel() {
        }

        #endregion

        #region Load/Save

        public override void SetDialogElementStateConditions() {
            // Each nested model's visibility is bound to one RecurrenceType value; choosing
            // Weekly, for example, makes WeeklyRecurrence the one shown.
            SetItemVisibilityCondition(m => m.YearlyRecurrence, m => m.RecurrenceType, XtraScheduler.RecurrenceType.Yearly);
            SetItemVisibilityCondition(m => m.WeeklyRecurrence, m => m.RecurrenceType, XtraScheduler.RecurrenceType.Weekly);
            SetItemVisibilityCondition(m => m.MonthlyRecurrence, m => m.RecurrenceType, XtraScheduler.RecurrenceType.Monthly);
            SetItemVisibilityCondition(m => m.DailyRecurrence, m => m.RecurrenceType, XtraScheduler.RecurrenceType.Daily);
        }

        public override void Load(Internal.AppointmentFormController appointmentController) {
            PrepareControlFor(m => m.EndDate, PrepareControl_For_EndDate);
            SetDataItemsFor(m => m.RecurrenceType, PopulateDataItems_For_RecurrenceType);

            // Without an edited pattern, defaults are used: 10 occurrences here and NoEndDate for
            // the range below.
            OccurrenceCount = appointmentController.EditedPattern != null ? appointmentController.EditedPattern.RecurrenceInfo.OccurrenceCount : 10;
            RecurrenceType = GetRecurrenceType(appointmentController);
            RecurrenceRange = appointmentController.EditedPattern != null ? appointmentController.EditedPattern.RecurrenceInfo.Range : XtraScheduler.RecurrenceRange.NoEndDate;
            EndDate = GetEndDate(appointmentController);

            // All four nested models are loaded whatever RecurrenceType is, so each has values
            // ready if the user switches type in the form.
            DailyRecurrence.Load(appointmentController);
            WeeklyRecurrence.Load(appointmentController);
            MonthlyRecurrence.Load(appointmentController);
            YearlyRecurrence.Load(appointmentController);
        }

        public override void Save(XtraScheduler.IRecurrenceInfo recurrenceInfo) {
            recurrenceInfo.Type = RecurrenceType;
            recurrenceInfo.Range = RecurrenceRange;
            // Only the field that matches the range is written: OccurrenceCount for
            // OccurrenceCount, End for EndByDate. With NoEndDate neither is touched, and
            // recurrenceInfo keeps its earlier values for both.
            if (RecurrenceRange == XtraScheduler.RecurrenceRange.OccurrenceCount)
                recurrenceInfo.OccurrenceCount = OccurrenceCount;
            if (RecurrenceRange == XtraScheduler.RecurrenceRange.EndByDate)
                recurrenceInfo.End = EndDate;
            // Switches on the type just assigned, so only the matching nested model saves; with
            // Monthly, only MonthlyRecurrence.Save runs and the other three models' values are not
            // written.
            switch (recurrenceInfo.Type) {
                case XtraScheduler.RecurrenceType.Daily:
                    DailyRecurrence.Save(recurrenceInfo);
                    break;
                case XtraScheduler.RecurrenceType.Weekly:
                    WeeklyRecurrence.Save(recurrenceInfo);
                    break;
                case XtraScheduler.RecurrenceType.Monthly:
                    MonthlyRecurrence.Save(recurrenceInfo);
                    break;
                case XtraScheduler.RecurrenceType.Yearly:
                    YearlyRecurrence.Save(recurrenceInfo);
                    break;
            }
        }

        #endregion
    }
    #endregion
}
