/*
 * Saves the appointment edited in the scheduler's appointment form. ParseParameters copies the
 * form's values through the view model into a form controller built lazily from the edited
 * appointment, and ExecuteCore, CanContinueExecute and FinalizeExecute all work on that same
 * cached controller. If the edited appointment is gone, a warning is reported and the form may
 * close. If a conflict is unresolved, an error is reported and IsFormDataError is set, which
 * blocks applying the changes and makes FinalizeExecute hand the source appointment back as
 * editable.
 */
namespace DevExpress.Web.ASPxScheduler.Commands.Dialogs {
    using DevExpress.Web.ASPxScheduler.Dialogs;

    public class AppointmentSaveDialogCommand : DialogCommandBase<AppointmentEditDialogViewModel> {
        Internal.AppointmentFormController controller;

        public AppointmentSaveDialogCommand(ASPxScheduler control)
            : base(control) {
        }
        public override bool RequiresControlHierarchy { get { return true; } }
        public override string Id { get { return "APTSAVE"; } }
        protected override string FormId { get { return "AppointmentForm"; } }
        protected internal override SchedulerFormVisibility FormVisibility { get { return Control.OptionsForms.AppointmentFormVisibility; } }

        protected bool IsLostAppointmentDetected {
            get {
                // A null result means the appointment being edited no longer exists;
                // ParseParameters reports this with the deleted-appointment warning.
                return Control.GetEditedAppointment() == null;
            }
        }
        protected bool CanApplyChanges {
            get {
                return !IsFormDataError && !IsLostAppointmentDetected;
            }
        }
        protected Internal.AppointmentFormController Controller {
            get {
                // Created from whatever appointment is being edited at first access; later reads
                // reuse this instance even if the edited appointment changes.
                if (controller == null)
                    controller = CreateAppointmentFormController(Control.GetEditedAppointment());
                return controller;
            }
        }
        protected internal override void ParseParameters(string parameters) {
            if (Control.GetEditedAppointment() == null) {
                Internal.SchedulerStatusInfoHelper.AddWarning(Control, XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Msg_AppointmentInfoDeleted));
                return;
            }
            // Writes the form fields into the controller, whose changes ExecuteCore later applies.
            ViewModel.Save(Controller);
        }
        protected virtual Internal.AppointmentFormController CreateAppointmentFormController(XtraScheduler.Appointment apt) {
            return new Internal.AppointmentFormController(Control, apt);
        }
        protected internal override void ExecuteCore() {
            if (IsLostAppointmentDetected) {
                // Nothing is left to save, so the form is allowed to close instead of staying
                // open.
                CanCloseForm = true;
                return;
            }
            if (!Controller.IsConflictResolved()) {
                this.IsFormDataError = true;
                Internal.SchedulerStatusInfoHelper.AddError(Control, XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Msg_AppointmentConflict));
                return;
            }

            // IsFormDataError can also be set by CanContinueExecute, so the check is still needed
            // after the conflict test.
            if (CanApplyChanges)
                Controller.ApplyChanges();

            // Selection runs whether or not changes were applied, so the source appointment ends
            // up selected either way.
            XtraScheduler.Services.IAppointmentSelectionService srv = (XtraScheduler.Services.IAppointmentSelectionService)Control.GetService(typeof(XtraScheduler.Services.IAppointmentSelectionService));
            srv.SelectAppointment(Controller.SourceAppointment);
        }
        protected internal override void FinalizeExecute() {
            base.FinalizeExecute();
            // The source appointment becomes editable again only when changes were not
            // applied and it was not lost, so the form that stays open keeps it.
            if (!CanApplyChanges && !IsLostAppointmentDetected)
                Control.SetEditableAppointment(Controller.SourceAppointment);
        }
        protected internal override bool CanContinueExecute() {
            if (Control == null || Controller == null || Controller.EditedAppointmentCopy == null)
                return false;
            XtraScheduler.Native.AppointmentOperationHelper operationHelper = new XtraScheduler.Native.AppointmentOperationHelper(Control.InnerControl);
            // New appointments are checked against create permission and existing ones against
            // edit permission, both using the edited copy rather than the source.
            bool result = Control.EditableAppointment.IsNewlyCreated ? operationHelper.CanCreateAppointment(Controller.EditedAppointmentCopy) : operationHelper.CanEditAppointment(Controller.EditedAppointmentCopy);
            // A denied operation becomes a form error only when the conflict is also unresolved;
            // otherwise false is returned with no error message.
            if (!result && !Controller.IsConflictResolved()) {
                this.IsFormDataError = true;
                Internal.SchedulerStatusInfoHelper.AddError(Control, XtraScheduler.Localization.SchedulerLocalizer.GetString(XtraScheduler.Localization.SchedulerStringId.Msg_AppointmentConflict));
            }
            return result;
        }
    }
}
