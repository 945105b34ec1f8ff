/*
 * Builds the server side of several ASPxScheduler dialogs: go-to-date, delete a recurring
 * appointment, and open a recurring appointment. Each layout class supplies a localized header,
 * CSS classes, the name of a client init function and its layout settings, which it reads from the
 * scheduler's OptionsForms.DialogLayoutSettings. Each layout's PrepareModel then calls the view
 * model's Load, which fills values and choice lists from the scheduler. Layout settings build
 * default groups whose fields point at view-model properties through lambda expressions.
 * Attributes on those properties give each field its editor type and a localized caption id.
 */
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.Web.ASPxScheduler.Localization;
	using DevExpress.Web.Internal;
	using System;
	#region SchedulerDialogFieldViewSettingsAttribute
	/// <summary>
	/// Field attribute that ties caption and help-text ids to the scheduler's ASPxSchedulerStringId
	/// enum and resolves them through ASPxSchedulerLocalizer rather than a general localizer.
	/// </summary>
	internal class SchedulerDialogFieldViewSettingsAttribute : DialogFieldViewSettingsAttribute {
		/// <summary>
		/// Typed view of the base's stored id: the setter stores the enum in the base property and
		/// the getter casts it back, so both properties share storage with the base class.
		/// </summary>
		public ASPxSchedulerStringId CaptionStringId { get { return (ASPxSchedulerStringId)CaptionStringIdBase; } set { CaptionStringIdBase = value; } }
		public ASPxSchedulerStringId HelpTextStringId { get { return (ASPxSchedulerStringId)HelpTextStringIdBase; } set { HelpTextStringIdBase = value; } }
		/// <summary>
		/// The Enum is boxed, so the cast through object is an unboxing conversion and succeeds
		/// only when the value really is an ASPxSchedulerStringId; any other enum type throws
		/// InvalidCastException.
		/// </summary>
		protected override string GetLocalizedString(Enum value) {
			return ASPxSchedulerLocalizer.GetString((ASPxSchedulerStringId)(object)value);
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	/// <summary>
	/// Adds one step to the base view model: a Load that pulls its initial state from the scheduler
	/// control. The layouts below call it from PrepareModel.
	/// </summary>
	public abstract class DialogViewModel<TCurrentViewModel> : DialogViewModelBase<TCurrentViewModel>
		where TCurrentViewModel : DialogViewModelBase {
		public abstract void Load(ASPxScheduler control);
	}
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	using DevExpress.XtraScheduler.Internal.Diagnostics;
	using DevExpress.Utils;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	#region ASPxSchedulerDialogLayoutSettings
	/// <summary>
	/// Root container holding one layout-settings object per scheduler dialog, six in all; the
	/// scheduler reaches them through OptionsForms.DialogLayoutSettings.
	/// </summary>
	public class ASPxSchedulerDialogLayoutSettings : PropertiesBase {
		/// <summary>
		/// Every nested settings object is created here and receives this container, and each
		/// property setter is private, so the instances live as long as the container and are only
		/// changed in place, for example by Assign.
		/// </summary>
		public ASPxSchedulerDialogLayoutSettings()
			: base(null) {
			AppointmentDialog = new AppointmentDialogLayoutSettings(this);
			RecurrenceDialog = new RecurrenceDialogLayoutSettings(this);
			ReminderDialog = new ReminderDialogLayoutSettings(this);
			GotoDateDialog = new GotoDateDialogLayoutSettings(this);
			RecurrentAppointmentDeleteDialog = new RecurrentAppointmentDeleteDialogLayoutSettings(this);
			RecurrentAppointmentEditDialog = new RecurrentAppointmentEditDialogLayoutSettings(this);
		}
		/// <summary>
		/// Content serialization and InnerProperty persistence make the designer write the nested
		/// dialog settings as child markup of this element instead of as one attribute value; the
		/// same attribute set is repeated on each dialog property below.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public AppointmentDialogLayoutSettings AppointmentDialog {
			get;
			private set;
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public RecurrenceDialogLayoutSettings RecurrenceDialog {
			get;
			private set;
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public ReminderDialogLayoutSettings ReminderDialog {
			get;
			private set;
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public GotoDateDialogLayoutSettings GotoDateDialog {
			get;
			private set;
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public RecurrentAppointmentDeleteDialogLayoutSettings RecurrentAppointmentDeleteDialog {
			get;
			private set;
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		MergableProperty(false),
		AutoFormatEnable
		]
		public RecurrentAppointmentEditDialogLayoutSettings RecurrentAppointmentEditDialog {
			get;
			private set;
		}
		/// <summary>
		/// The base state is copied first. The per-dialog settings are then copied object by object
		/// into the existing instances, and only when the source is the same container type; any
		/// other PropertiesBase gets only the base copy.
		/// </summary>
		public override void Assign(PropertiesBase source) {
			base.Assign(source);
			ASPxSchedulerDialogLayoutSettings view = source as ASPxSchedulerDialogLayoutSettings;
			if (view != null) {
				AppointmentDialog.Assign(view.AppointmentDialog);
				GotoDateDialog.Assign(view.GotoDateDialog);
				RecurrenceDialog.Assign(view.RecurrenceDialog);
				RecurrentAppointmentDeleteDialog.Assign(view.RecurrentAppointmentDeleteDialog);
				RecurrentAppointmentEditDialog.Assign(view.RecurrentAppointmentEditDialog);
				ReminderDialog.Assign(view.ReminderDialog);
			}
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	using DevExpress.XtraScheduler.Internal;
	using DevExpress.XtraScheduler.Internal.Diagnostics;
	using DevExpress.Utils;
	using System.Web.UI;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region GotoDateDialogLayout
	/// <summary>
	/// Go-to-date dialog: it shows the date and view-type fields and starts on the client through
	/// ASPx.SchedulerGlobals.InitializeGotoDateForm.
	/// </summary>
	public class GotoDateDialogLayout : DialogLayoutBase<GotoDateDialogViewModel> {
		public GotoDateDialogLayout(ASPxScheduler scheduler)
			: base(scheduler) {
		}
		public override string HeaderText { get { return ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_GotoDate); } }
		/// <summary>
		/// The dialog-specific class is appended to the base class list, keeping the common dialog
		/// styling while letting styles target this dialog alone.
		/// </summary>
		protected override string DialogCssClass { get { return base.DialogCssClass + " dxsc-dialog-goto-date"; } }
		protected override string GetDialogInitClientFunc() {
			return "ASPx.SchedulerGlobals.InitializeGotoDateForm";
		}
		/// <summary>
		/// Returns the instance owned by the scheduler's settings container, so changes made to
		/// OptionsForms.DialogLayoutSettings.GotoDateDialog shape this dialog.
		/// </summary>
		protected override DialogLayoutSettings GetLayoutSettings() {
			return Scheduler.OptionsForms.DialogLayoutSettings.GotoDateDialog;
		}
		/// <summary>
		/// Sealed, so subclasses cannot skip loading; the model's values and combo-box items are
		/// all set up by Load here.
		/// </summary>
		protected sealed override void PrepareModel(GotoDateDialogViewModel model) {
			model.Load(Scheduler);
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.Web.ASPxScheduler.Dialogs;
	using DevExpress.Web.ASPxScheduler.Localization;
	using System;
	using System.Linq.Expressions;
	#region GotoDateDialogLayoutElementCollection
	public class GotoDateDialogLayoutElementCollection : DialogLayoutElementCollection<GotoDateDialogViewModel> {
		/// <summary>
		/// Creates a group named ButtonsGroup that holds one button group with Ok and Cancel, each
		/// captioned from the localizer.
		/// </summary>
		public DialogFieldGroup CreateDefaultButtonsGroup() {
			return CreateGroup("ButtonsGroup", g => {
				g.LayoutElements.CreateButtonGroup(btnGroup => {
					btnGroup.Buttons.CreateButton("Ok", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonOk));
					btnGroup.Buttons.CreateButton("Cancel", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonCancel));
				});

			});
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.Web.ASPxScheduler.Dialogs;
	#region GotoDateDialogLayoutSettings
	/// <summary>
	/// Default layout for the go-to-date dialog, used when no custom elements are configured.
	/// </summary>
	public class GotoDateDialogLayoutSettings : DialogLayoutSettings<GotoDateDialogViewModel, GotoDateDialogLayoutElementCollection> {
		public GotoDateDialogLayoutSettings(ASPxSchedulerDialogLayoutSettings settingContainer)
			: base(null) {
		}
		/// <summary>
		/// The main group is created before the buttons group, so the date and view fields come
		/// before the Ok and Cancel buttons in the default layout.
		/// </summary>
		protected override void PopulateDefaultLayoutElements(GotoDateDialogLayoutElementCollection result) {
			result.CreateGroup("MainGroup", g => {
				g.LayoutElements.CreateField(m => m.Date);
				g.LayoutElements.CreateField(m => m.ViewType);
			});
			result.CreateDefaultButtonsGroup();
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.Web.ASPxScheduler.Localization;
	using DevExpress.Web.Internal;
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	using System;
	#region GotoDateDialogViewModel
	/// <summary>
	/// View model for the go-to-date dialog: a date and a view type chosen from a combo box.
	/// </summary>
	public class GotoDateDialogViewModel : DialogViewModel<GotoDateDialogViewModel> {
		public GotoDateDialogViewModel() {
		}
		[SchedulerDialogFieldViewSettingsAttribute(CaptionStringId = ASPxSchedulerStringId.Form_Date, EditorType = DialogFieldEditorType.DateEdit)]
		public virtual DateTime Date { get; set; }
		[SchedulerDialogFieldViewSettingsAttribute(CaptionStringId = ASPxSchedulerStringId.Form_ShowIn, EditorType = DialogFieldEditorType.ComboBox)]
		public virtual int ViewType { get; set; }
		/// <summary>
		/// Date comes from the start of the current selection, converted to client time and then
		/// cut to midnight. If a start of 02:30 server time converts to 21:30 of the previous day
		/// on the client, the field shows the previous day.
		/// </summary>
		public override void Load(ASPxScheduler control) {
			Date = control.InnerControl.TimeZoneHelper.ToClientTime(control.Selection.Interval.Start).Date;
			// Combo-box items are added only for enabled views, each with its display name as text
			// and its view type as value. The view count is read once before the loop.
			SetDataItemsFor<int>(m => m.ViewType, addDataItemDelegate => {
				SchedulerViewRepository viewRepository = control.Views;
				int viewRepositoryCount = viewRepository.Count;
				for (int i = 0; i < viewRepositoryCount; i++) {
					InnerSchedulerViewBase view = viewRepository[i].InnerView;
					if (view.Enabled)
						addDataItemDelegate(view.DisplayName, (int)view.Type);
				}
			});
			// The active view type is preselected after the items list is defined.
			ViewType = (int)control.ActiveViewType;
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	using DevExpress.XtraScheduler.Internal;
	using DevExpress.XtraScheduler.Internal.Diagnostics;
	using DevExpress.Utils;
	using System.Web.UI;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region RecurrentAppointmentDeleteDialogLayout
	/// <summary>
	/// Dialog asking how to delete a recurring appointment; it starts on the client through
	/// ASPx.SchedulerGlobals.InitializeRecurrentAppointmentDeleteActionForm.
	/// </summary>
	public class RecurrentAppointmentDeleteDialogLayout : DialogLayoutBase<RecurrentAppointmentDeleteDialogViewModel> {
		public RecurrentAppointmentDeleteDialogLayout(ASPxScheduler scheduler)
			: base(scheduler) {
		}
		public override string HeaderText { get { return ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_DeleteRecurrentApt); } }
		/// <summary>
		/// Adds a class shared with the recurring-edit dialog plus one specific to delete, so the
		/// two action dialogs can share styles and still differ.
		/// </summary>
		protected override string DialogCssClass { get { return base.DialogCssClass + " dxsc-dialog-recur-apt-action dxsc-dialog-action-delete"; } }
		protected override string GetDialogInitClientFunc() {
			return "ASPx.SchedulerGlobals.InitializeRecurrentAppointmentDeleteActionForm";
		}
		protected override DialogLayoutSettings GetLayoutSettings() {
			return Scheduler.OptionsForms.DialogLayoutSettings.RecurrentAppointmentDeleteDialog;
		}
		/// <summary>
		/// Sealed, so the confirmation text and action choices are always built by the model's
		/// Load.
		/// </summary>
		protected sealed override void PrepareModel(RecurrentAppointmentDeleteDialogViewModel model) {
			model.Load(Scheduler);
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.Web.ASPxScheduler.Dialogs;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region RecurrentAppointmentDeleteDialogLayoutElementCollection
	public class RecurrentAppointmentDeleteDialogLayoutElementCollection : DialogLayoutElementCollection<RecurrentAppointmentDeleteDialogViewModel> {
		/// <summary>
		/// Creates a group named ButtonsGroup with localized Ok and Cancel buttons inside one
		/// button group.
		/// </summary>
		public DialogFieldGroup CreateDefaultButtonsGroup() {
			return CreateGroup("ButtonsGroup", buttonsGroup => {
				buttonsGroup.LayoutElements.CreateButtonGroup(dialogButtonGroup => {
					dialogButtonGroup.Buttons.CreateButton("Ok", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonOk));
					dialogButtonGroup.Buttons.CreateButton("Cancel", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonCancel));
				});
			});
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.Web.ASPxScheduler.Dialogs;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region RecurrentAppointmentDeleteDialogLayoutSettings
	public class RecurrentAppointmentDeleteDialogLayoutSettings : DialogLayoutSettings<RecurrentAppointmentDeleteDialogViewModel, RecurrentAppointmentDeleteDialogLayoutElementCollection> {
		public RecurrentAppointmentDeleteDialogLayoutSettings(ASPxSchedulerDialogLayoutSettings settingContainer)
			: base(null) {
		}
		/// <summary>
		/// The main group uses seven columns and is not adaptive, so the column layout stays the
		/// same on narrow screens.
		/// </summary>
		protected override void PopulateDefaultLayoutElements(RecurrentAppointmentDeleteDialogLayoutElementCollection result) {
			result.CreateGroup("MainGroup", mainGroup => {
				mainGroup.IsAdaptive = false;
				mainGroup.ColCount = 7;
				// The info image is hosted as a web control with a fixed ID and the dxsc-info
				// class, so client code and styles can find it.
				mainGroup.LayoutElements.CreateWebControlContainer().SetupControl<ASPxImage>(image => {
					image.ID = "statusInfoImage";
					image.CssClass = "dxsc-info";
				});
				// The confirmation text spans 5 of the 7 columns at 78 percent width, leaving room
				// for the image in the same row.
				mainGroup.LayoutElements.CreateField(m => m.Confirm, f => {
					f.ColSpan = 5;
					f.Width = Unit.Percentage(78);
				});
				// With a span of 7 the action choice takes a full row below the confirmation.
				mainGroup.LayoutElements.CreateField(m => m.Action, f => f.ColSpan = 7);
			});
			result.CreateDefaultButtonsGroup();
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.Web.ASPxScheduler.Localization;
	using DevExpress.Web.Internal;
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	#region RecurrentAppointmentDeleteDialogViewModel
	public class RecurrentAppointmentDeleteDialogViewModel : DialogViewModel<RecurrentAppointmentDeleteDialogViewModel> {
		public RecurrentAppointmentDeleteDialogViewModel() {
		}
		/// <summary>
		/// Carries no field attribute and its setter is protected, so its value is set only by
		/// Load.
		/// </summary>
		public virtual string Confirm { get; protected set; }
		[SchedulerDialogFieldViewSettingsAttribute(EditorType = DialogFieldEditorType.RadioButtonList)]
		public virtual int Action { get; set; }
		/// <summary>
		/// If no appointment is being edited, Confirm is not assigned and keeps its previous value,
		/// which is null on a fresh model. Otherwise the subject is formatted into the localized
		/// delete-confirmation text.
		/// </summary>
		public override void Load(ASPxScheduler control) {
			Appointment apt = control.GetEditedAppointment();
			if (apt != null)
				Confirm = string.Format(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ConfirmDelete), apt.Subject);
			// The radio list has two choices: value 1 for the whole series and value 2 for this
			// occurrence only.
			SetDataItemsFor<int>(m => m.Action, addDataItemDelegate => {
				addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_Series), 1);
				addDataItemDelegate(ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_Occurrence), 2);
			});
			// The whole series (value 1) is preselected each time the model loads.
			Action = 1;
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler.Dialogs {
	using DevExpress.XtraScheduler;
	using DevExpress.XtraScheduler.Native;
	using DevExpress.XtraScheduler.Internal;
	using DevExpress.XtraScheduler.Internal.Diagnostics;
	using DevExpress.Utils;
	using System.Web.UI;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region RecurrentAppointmentEditDialogLayout
	/// <summary>
	/// Dialog asking how to open a recurring appointment; it starts on the client through
	/// ASPx.SchedulerGlobals.InitializeRecurrentAppointmentEditActionForm.
	/// </summary>
	public class RecurrentAppointmentEditDialogLayout : DialogLayoutBase<RecurrentAppointmentEditDialogViewModel> {
		public RecurrentAppointmentEditDialogLayout(ASPxScheduler scheduler)
			: base(scheduler) {
		}
		/// <summary>
		/// Shares the recur-apt-action class with the delete dialog and adds an edit-specific
		/// class.
		/// </summary>
		protected override string DialogCssClass { get { return base.DialogCssClass + " dxsc-dialog-recur-apt-action dxsc-dialog-action-edit"; } }
		public override string HeaderText { get { return ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Caption_OpenRecurrentApt); } }
		/// <summary>
		/// Sealed, so the model is always filled from the scheduler by its Load before the dialog
		/// renders.
		/// </summary>
		protected sealed override void PrepareModel(RecurrentAppointmentEditDialogViewModel model) {
			model.Load(Scheduler);
		}
		protected override string GetDialogInitClientFunc() {
			return "ASPx.SchedulerGlobals.InitializeRecurrentAppointmentEditActionForm";
		}
		/// <summary>
		/// Reads the edit settings from the scheduler's container, so changes to
		/// RecurrentAppointmentEditDialog in OptionsForms shape this dialog.
		/// </summary>
		protected override DialogLayoutSettings GetLayoutSettings() {
			return Scheduler.OptionsForms.DialogLayoutSettings.RecurrentAppointmentEditDialog;
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxScheduler {
	using DevExpress.Web.ASPxScheduler.Dialogs;
	using DevExpress.Web.ASPxScheduler.Localization;
	#region RecurrentAppointmentEditDialogLayoutElementCollection
	public class RecurrentAppointmentEditDialogLayoutElementCollection : DialogLayoutElementCollection<RecurrentAppointmentEditDialogViewModel> {
		/// <summary>
		/// Creates a group named ButtonsGroup with localized Ok and Cancel buttons, matching the
		/// other dialogs' default buttons.
		/// </summary>
		public DialogFieldGroup CreateDefaultButtonsGroup() {
			return CreateGroup("ButtonsGroup", buttonsGroup => {
				buttonsGroup.LayoutElements.CreateButtonGroup(dialogButtonGroup => {
					dialogButtonGroup.Buttons.CreateButton("Ok", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonOk));
					dialogButtonGroup.Buttons.CreateButton("Cancel", ASPxSchedulerLocalizer.GetString(ASPxSchedulerStringId.Form_ButtonCancel));
				});
			});
		}
	}
	#endregion
}
