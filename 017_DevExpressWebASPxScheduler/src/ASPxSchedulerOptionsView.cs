/*
 * Gathers the web scheduler's view options: appointment selection appearance, the area that
 * resource colors fill, the vertical scroll bar mode and a nested set of resource header options.
 * Each enum setter raises OnChanged with the old and new values only when the value really
 * changes. ResetCore and Assign run the base step first and then handle these members. They treat
 * the header options as an owned object that is reset or copied in place rather than replaced.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Serializing;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxSchedulerOptionsView	
	public class ASPxSchedulerOptionsView : SchedulerOptionsViewBase {
		ASPxSchedulerResourceHeaderOptions resourceHeadersOptions;
		AppointmentSelectionAppearanceMode appointmentSelectionAppearanceMode;
		ResourceColorFillArea resourceColorFillArea;
		ScrollBarMode verticalScrollBarMode;
		/// <summary>
		/// The header options object is created once here, and ResourceHeaders has no setter, so
		/// callers always reach this same instance.
		/// </summary>
		public ASPxSchedulerOptionsView() {
			resourceHeadersOptions = new ASPxSchedulerResourceHeaderOptions();
		}
		#region Properties
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsViewAppointmentSelectionAppearanceMode"),
		AutoFormatDisable(),
		DefaultValue(AppointmentSelectionAppearanceMode.Auto),
		Category("Appearance"),
		XtraSerializableProperty(XtraSerializationFlags.DefaultValue)
		]
		public AppointmentSelectionAppearanceMode AppointmentSelectionAppearanceMode {
			get { return appointmentSelectionAppearanceMode; }
			// Setting the current value returns early and raises no notification.
			set {
				if(appointmentSelectionAppearanceMode == value)
					return;
				AppointmentSelectionAppearanceMode oldVal = appointmentSelectionAppearanceMode;
				appointmentSelectionAppearanceMode = value;
				OnChanged(new BaseOptionChangedEventArgs("AppointmentSelectionAppearanceMode", oldVal, value));
			}
		}
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsViewResourceColorFillArea"),
		AutoFormatDisable(),
		DefaultValue(ResourceColorFillArea.TimeCells),
		Category("Appearance"),
		XtraSerializableProperty(XtraSerializationFlags.DefaultValue)
		]
		public ResourceColorFillArea ResourceColorFillArea {
			get { return resourceColorFillArea; }
			set {
				if(resourceColorFillArea == value)
					return;
				ResourceColorFillArea oldVal = resourceColorFillArea;
				resourceColorFillArea = value;
				OnChanged(new BaseOptionChangedEventArgs("ResourceColorFillArea", oldVal, value));
			}
		}
		/// <summary>
		/// Persisted as an inner element and serialized by content, so its own properties are
		/// written out rather than a reference to it.
		/// </summary>
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsViewResourceHeaders"),
		PersistenceMode(PersistenceMode.InnerProperty),
		AutoFormatEnable(),
		NotifyParentProperty(true),
		Category("Appearance"),
		XtraSerializableProperty(XtraSerializationVisibility.Content, XtraSerializationFlags.DefaultValue)
		]
		public ASPxSchedulerResourceHeaderOptions ResourceHeaders { get { return resourceHeadersOptions; } }
		/// <summary>
		/// Unlike the other properties here, this one carries no XtraSerializableProperty
		/// attribute.
		/// </summary>
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsViewVerticalScrollBarMode"),
		DefaultValue(ScrollBarMode.Auto),
		NotifyParentProperty(true),
		]
		public ScrollBarMode VerticalScrollBarMode {
			get { return verticalScrollBarMode; }
			set {
				if (verticalScrollBarMode == value)
					return;
				ScrollBarMode oldVal = verticalScrollBarMode;
				verticalScrollBarMode = value;
				OnChanged(new BaseOptionChangedEventArgs("VerticalScrollBarMode", oldVal, value));
			}
		}
		#endregion
		/// <summary>
		/// Restores the values named in the DefaultValue attributes after the base reset; the
		/// header options reset through their own Reset.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			AppointmentSelectionAppearanceMode = AppointmentSelectionAppearanceMode.Auto;
			ResourceColorFillArea = ResourceColorFillArea.TimeCells;
			resourceHeadersOptions.Reset();
			VerticalScrollBarMode = ScrollBarMode.Auto;
		}
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxSchedulerOptionsView optionsView = options as ASPxSchedulerOptionsView;
			if (optionsView != null) {
				// The four copies run inside one update batch that the finally block always
				// closes. The header options are copied member by member through their Assign, so
				// this object keeps its own instance.
				BeginUpdate();
				try {
					AppointmentSelectionAppearanceMode = optionsView.AppointmentSelectionAppearanceMode;
					ResourceColorFillArea = optionsView.ResourceColorFillArea;
					ResourceHeaders.Assign(optionsView.ResourceHeaders);
					VerticalScrollBarMode = optionsView.VerticalScrollBarMode;
				}
				finally {
					EndUpdate();
				}
			}
		}
	}
	#endregion
}
