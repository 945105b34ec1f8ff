using DevExpress.Web.ASPxScheduler;
using DevExpress.Web.ASPxScheduler.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Web;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Internal;
using System.Linq.Expressions;
using System.ComponentModel;
using DevExpress.Web.ASPxScheduler.Dialogs;
using DevExpress.XtraScheduler.Native;
using DevExpress.Web.ASPxScheduler.Localization;
using DevExpress.XtraScheduler.Localization;
using System.Reflection;

namespace DevExpress.Web.ASPxScheduler.Dialogs {
    public class AppointmentEditDialogViewModel : DialogViewModelBase<AppointmentEditDialogViewModel> {
        public AppointmentEditDialogViewModel() {
            ResourceIds = new List<object>();
        }
        public AppointmentFormController AppointmentController { get; private set; }
        protected internal virtual bool IsNewAppointment { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Subject)]
        public virtual string Subject { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Location)]
        public virtual string Location { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_StartTime)]
        public virtual DateTime StartTime { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_EndTime)]
        public virtual DateTime EndTime { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_AllDayEvent)]
        public virtual bool IsAllDay { get; set; }

        [SchedulerDialogFieldViewSettings(EditorType = DialogFieldEditorType.TextBoxMultiline)]
        public virtual string Description { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Recurrence)]
        public virtual bool IsRecurring { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Label, EditorType = DialogFieldEditorType.DropDownList)]
        public virtual object LabelKey { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_TimeZone, EditorType = DialogFieldEditorType.DropDownList)]
        public virtual string TimeZoneId { get; set; }
        
        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Resource, EditorType = DialogFieldEditorType.DropDownList)]
        public virtual List<object> ResourceIds { get; private set; }
        protected virtual bool CanEditResourceId { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Reminder, EditorType = DialogFieldEditorType.DropDownList)]
        public virtual TimeSpan Reminder { get; set; }

        [SchedulerDialogFieldViewSettings(CaptionStringId = ASPxSchedulerStringId.Form_Status, EditorType = DialogFieldEditorType.DropDownList)]
        public virtual object StatusKey { get; set; }

        public virtual RecurrenceEditDialogViewModel RecurrenceViewModel {
            get { return GetNestedViewModel(() => RecurrenceViewModel); }
            internal set { SetNestedViewModel(() => RecurrenceViewModel, value); }
        }
        public override void SetDialogElementStateConditions() {
            SetEditorEnabledCondition(m => m.ResourceIds, CanEditResourceId);

            SetEditorVisibilityCondition(m => m.StartTime.TimeOfDay, m => m.IsAllDay, false);
            SetEditorVisibilityCondition(m => m.EndTime.TimeOfDay, m => m.IsAllDay, false);

            if (AppointmentController.ShouldShowRecurrence) {
                SetItemVisibilityCondition(m => m.RecurrenceViewModel, m => m.IsRecurring, true);
                SetItemVisibilityCondition(m => m.RecurrenceViewModel.EndDate, m => m.IsRecurring, true);
            }
            else {
                SetItemVisibilityCondition(m => m.IsRecurring, false);
                SetItemVisibilityCondition(m => m.RecurrenceViewModel, false);
            }

            SetEditorEnabledCondition(m => m.RecurrenceViewModel.OccurrenceCount, m => m.RecurrenceViewModel.RecurrenceRange, RecurrenceRange.OccurrenceCount);
            SetEditorEnabledCondition(m => m.RecurrenceViewModel.EndDate, m => m.RecurrenceViewModel.RecurrenceRange, RecurrenceRange.EndByDate);
            SetItemVisibilityCondition(m => m.Reminder, AppointmentController.Control.Storage.EnableReminders);

            SetItemVisibilityCondition(m => m.TimeZoneId, AppointmentController.TimeZonesEnabled);
            if(AppointmentController.TimeZonesEnabled) {
                SetEditorEnabledCondition(m => m.TimeZoneId, AppointmentController.SourceAppointment.Type == AppointmentType.Normal || AppointmentController.SourceAppointment.Type == AppointmentType.Pattern);
            }
        }
        public virtual void Load(AppointmentFormController appointmentController) {
            TryLoadCustomFields(appointmentController);
            AppointmentController = appointmentController;
            PrepareControlsInternal();
            SetDataItemsFor(m => m.LabelKey, AddLabelDataItems);
            SetDataItemsFor(m => m.StatusKey, AddStatusDataItems);
            SetDataItemsFor(m => m.ResourceIds, CreateResourceDataSourceForDialog);
            SetDataItemsFor(m => m.Reminder, AddReminderDataItems);
            SetDataItemsFor(m => m.TimeZoneId, AddTimeZoneDataItems);

            RecurrenceViewModel.Load(appointmentController);


            IsNewAppointment = AppointmentController.Control.EditableAppointment.IsNewlyCreated;
            Subject = AppointmentController.SourceAppointment.Subject;
            Location = AppointmentController.SourceAppointment.Location;
            LabelKey = AppointmentController.SourceAppointment.LabelKey;
            StartTime = AppointmentController.DisplayStart;
            EndTime = AppointmentController.End;
            StatusKey = AppointmentController.SourceAppointment.StatusKey;
            IsAllDay = AppointmentController.SourceAppointment.AllDay;

            if (AppointmentController.ResourceSharing) {
                SetEditorTypeFor(m => m.ResourceIds, DialogFieldEditorType.ListBox);
                PrepareControlFor<List<object>, ASPxListBox>(m => m.ResourceIds, PrepareResourcesListbox);
                AppointmentController.ResourceIds.ForEach(resId => ResourceIds.Add(resId));
            }
            else {
                ResourceIds.Add(AppointmentController.SourceAppointment.ResourceId);
            }

            CanEditResourceId = AppointmentController.CanEditResource;

            Reminder = !AppointmentController.SourceAppointment.HasReminder || !AppointmentController.Control.Storage.EnableReminders ? new TimeSpan(-1) : AppointmentController.SourceAppointment.Reminder.TimeBeforeStart;
            Description = AppointmentController.SourceAppointment.Description;
            IsRecurring = AppointmentController.SourceAppointment.IsRecurring;
            if(AppointmentController.TimeZonesEnabled) {
                TimeZoneId = AppointmentController.TimeZoneId;
            }
        }
        void PrepareControlsInternal() {
            PrepareControlFor(m => m.IsAllDay, (ASPxCheckBox control) => control.ToggleSwitchDisplayMode = DevExpress.Web.ToggleSwitchDisplayMode.Always);
            PrepareControlFor(m => m.IsRecurring, (ASPxCheckBox control) => control.ToggleSwitchDisplayMode = DevExpress.Web.ToggleSwitchDisplayMode.Always);
            PrepareControl<ASPxSchedulerStatusInfo>(statusControl => statusControl.MasterControlID = AppointmentController.Control.ID);
            PrepareControlFor(m => m.StartTime, (ASPxDateEdit control) => {
                control.CalendarProperties.FastNavProperties.DisplayMode = FastNavigationDisplayMode.Inline;
                SetStartTimeValueChangedEventHandler(control);
                PrepareControl(control);
            });
            PrepareControlFor(m => m.StartTime.TimeOfDay, (ASPxTimeEdit control) => {
                SetStartTimeValueChangedEventHandler(control);
                PrepareControl(control);
            });
            PrepareControlFor(m => m.EndTime, (ASPxDateEdit control) => {
                control.CalendarProperties.FastNavProperties.DisplayMode = FastNavigationDisplayMode.Inline;
                SetEndTimeValueChangedEventHandler(control);
                SetCalendarCustomDisabledDateEventHandler(control);
                PrepareControl(control);
            });
            PrepareControlFor(m => m.EndTime.TimeOfDay, (ASPxTimeEdit control) => {
                SetEndTimeValueChangedEventHandler(control);
                PrepareControl(control);
            });
            PrepareControlFor(m => m.RecurrenceViewModel.EndDate, (ASPxDateEdit control) => {
                SetCalendarCustomDisabledDateEventHandler(control);
            });

            PrepareControl<ASPxButtonEditBase>(control => control.ClearButton.DisplayMode = ClearButtonDisplayMode.Always);

            PrepareControl<ASPxButton>(control => {
                if(control.ID == "Delete") {
                    control.Enabled = !AppointmentController.IsNewAppointment;
                }
            });
        }
        void SetStartTimeValueChangedEventHandler(ASPxButtonEditBase control) {
            control.SetClientSideEventHandler("UserInput", String.Format("function(s, e) {{ ASPx.SchedulerGlobals.OnStartTimeValueChanged('{0}'); }}", AppointmentController.Control.ClientID));
        }
        void SetEndTimeValueChangedEventHandler(ASPxButtonEditBase control) {
            control.SetClientSideEventHandler("UserInput", String.Format("function(s, e) {{ ASPx.SchedulerGlobals.OnEndTimeValueChanged('{0}'); }}", AppointmentController.Control.ClientID));
        }
        void SetCalendarCustomDisabledDateEventHandler(ASPxDateEdit control) {
            control.SetClientSideEventHandler("CalendarCustomDisabledDate", String.Format("function(s, e) {{ ASPx.SchedulerGlobals.OnCalendarCustomDisabledDate(s, e, '{0}'); }}", AppointmentController.Control.ClientID));
        }
        void PrepareControl(ASPxEdit control) {
            PrepareDateEditControl(control as ASPxDateEdit);
            PrepareTimeEditControl(control as ASPxTimeEdit);

            PrepareValidation(control);
        }

        void PrepareDateEditControl(ASPxDateEdit control) {
            if(control == null)
                return;

            control.AllowNull = false;
            control.CalendarProperties.ShowClearButton = false;
            control.SetClientSideEventHandler("Validation", String.Format("function(s, e) {{ ASPx.SchedulerGlobals.OnValidation(s, e, '{0}'); }}", AppointmentController.Control.ClientID));
        }
        void PrepareTimeEditControl(ASPxTimeEdit control) {
            if(control == null)
                return;

            control.AllowNull = false;
        }
        void PrepareValidation(ASPxEdit control) {
            control.ValidationSettings.ErrorDisplayMode = ErrorDisplayMode.ImageWithTooltip;
            control.ValidationSettings.ValidateOnLeave = false;
            control.ValidationSettings.EnableCustomValidation = true;
            control.ValidationSettings.Display = Display.Dynamic;
            control.ValidationSettings.ValidationGroup = "DateValidatoinGroup";
        }

        public virtual void Save(AppointmentFormController appointmentController) {
            TryUpdateCustomFields(appointmentController);
            if(!String.IsNullOrEmpty(TimeZoneId)) {
                appointmentController.TimeZoneId = TimeZoneId;
            }
            appointmentController.AllDay = IsAllDay;

            appointmentController.EditedAppointmentCopy.Start = FromClientTime(appointmentController, StartTime);
            appointmentController.EditedAppointmentCopy.End = FromClientTime(appointmentController, EndTime);
            appointmentController.Subject = Subject;
            appointmentController.Location = Location;
            appointmentController.Description = Description;
            appointmentController.StatusKey = StatusKey;
            appointmentController.LabelKey = LabelKey;
            if(appointmentController.Control.Storage.EnableReminders) {
                appointmentController.HasReminder = Reminder.Ticks > -1;
                if(appointmentController.HasReminder) {
                    appointmentController.ReminderTimeBeforeStart = Reminder;
                }
            }

            if(appointmentController.Control.Storage.ResourceSharing) {
                appointmentController.ResourceIds.Clear();
                appointmentController.ResourceIds.AddRange(ResourceIds);
            }
            else {
                appointmentController.ResourceId = ResourceIds.FirstOrDefault();
            }

            if(appointmentController.ShouldShowRecurrence) {
                if(IsRecurring) {
                    var recurrenceAppointment = appointmentController.PrepareToRecurrenceEdit();
                    IRecurrenceInfo recurrenceInfo = recurrenceAppointment.RecurrenceInfo;
                    RecurrenceViewModel.Save(recurrenceInfo);
                    ((IInternalRecurrenceInfo)recurrenceInfo).UpdateRange(appointmentController.EditedAppointmentCopy.Start, recurrenceInfo.End, recurrenceInfo.Range, recurrenceInfo.OccurrenceCount, recurrenceAppointment);
                    appointmentController.ApplyRecurrence(recurrenceAppointment);
                }
                else {
                    appointmentController.RemoveRecurrence();
                }
            }
        }


        protected void TryUpdateCustomFields(AppointmentFormController appointmentController) {
            ProcessCustomFieldSilently((field, property) => { field.Value = property.GetValue(this, null); }, appointmentController);
        }
        protected void TryLoadCustomFields(AppointmentFormController appointmentController) {
            ProcessCustomFieldSilently((field, property) => { property.SetValue(this, field.Value, null); }, appointmentController);
        }

        void ProcessCustomFieldSilently(Action<CustomField, PropertyInfo> action, AppointmentFormController controller) {
            var thisType = this.GetType(); ;
            foreach(var field in controller.EditedAppointmentCopy.CustomFields) {
                var property = thisType.GetProperty(field.Name);
                if(property != null) {
#if !DEBUG
                    try {
#endif
                        action(field, property);
#if !DEBUG
                    }
                    catch {
                        //nop
                    }
#endif
                }
            }
        }

        protected DateTime FromClientTime(AppointmentFormController appointmentController, DateTime date) {
            return
                appointmentController.AllDay ? date.Date :
                appointmentController.Control.InnerControl.TimeZoneHelper.ToOperationTime(date, appointmentController.TimeZoneId);
        }

        void AddLabelDataItems(DialogViewModelBase.AddDataItemMethod<object> addDataItemDelegate) {
            foreach(IAppointmentLabel label in AppointmentController.Control.Storage.Appointments.Labels) {
                addDataItemDelegate(label.DisplayName, label.Id);
            }
        }
        void AddStatusDataItems(DialogViewModelBase.AddDataItemMethod<object> addDataItemDelegate) {
            foreach(IAppointmentStatus status in AppointmentController.Control.Storage.Appointments.Statuses) {
                addDataItemDelegate(status.DisplayName, status.Id);
            }
        }
        ListEditItemCollection CreateResourceDataSourceForDialog() {
            return ASPxSchedulerFormDataHelper.CreateResourceDataSourceInternal(AppointmentController.Control, null);
        }
        static void AddReminderDataItems(DialogViewModelBase.AddDataItemMethod<TimeSpan> addDataItemDelegate) {
            addDataItemDelegate(SchedulerLocalizer.GetString(SchedulerStringId.MenuCmd_None), new TimeSpan(-1));
            foreach(var span in ReminderTimeSpans.ReminderTimeSpanValues) {
                addDataItemDelegate(HumanReadableTimeSpanHelper.ToString(span), span);
            }
        }
        static void AddTimeZoneDataItems(DialogViewModelBase.AddDataItemMethod<string> addDataItemDelegate) {
            foreach(var zone in TimeZoneInfo.GetSystemTimeZones()) {
                addDataItemDelegate(zone.DisplayName, zone.Id);
            }
        }
        
        void PrepareResourcesListbox(ASPxListBox listBox) {
            var clientId = listBox.ClientID;
            listBox.ClientIDMode = System.Web.UI.ClientIDMode.Static;
            listBox.ID = clientId;
            var dropDown = new ASPxDropDownEdit() {
                ParentSkinOwner = listBox.ParentSkinOwner,
                AllowUserInput = false,
                Width = System.Web.UI.WebControls.Unit.Percentage(100),
                DropDownWindowTemplate = WrapControlInITemplate(listBox)
            };
            listBox.Parent.Controls.AddAt(listBox.Parent.Controls.IndexOf(listBox), dropDown);
            listBox.Parent.Controls.Remove(listBox);
            listBox.SelectionMode = ListEditSelectionMode.CheckColumn;
            listBox.ClientSideEvents.Init = "ASPx.SchedulerGlobals.onResourceListboxInit";
            listBox.JSProperties["cp_ddeName"] = dropDown.ClientID;
            listBox.JSProperties["cp_inputName"] = clientId;
        }
    }
}
