/*
 * Stores the agenda view's appointment display settings for the web scheduler, building on the
 * shared agenda options. It adds three settings of its own: icon cell visibility, resource
 * location and time display. Each lives in a private field and raises a change event only when its
 * value actually changes. Several inherited properties are re-declared with `new`: one to show it
 * in the designer, and three as read-only members hidden from editors and serialization. Assign
 * copies the inherited settings first and then this type's own, and ResetCore restores the base
 * defaults before setting its own.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils.Controls;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Design;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraScheduler.Serialization;
using System.Security.Permissions;
using System.Security;
using DevExpress.Web.ASPxScheduler;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpressWebASPxSchedulerLocalizedDescription = DevExpress.Utils.Design.DXDescriptionAttribute;
using DevExpressWebASPxSchedulerLocalizedCategory = DevExpress.Utils.Design.DXCategoryAttribute;

namespace DevExpress.Web.ASPxScheduler {
	#region ASPxAgendaViewAppointmentDisplayOptions
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class ASPxAgendaViewAppointmentDisplayOptions : AgendaViewAppointmentDisplayOptions {
		#region Fields
		/// <summary>
		/// These backing fields hold their language defaults (the zero enum member and false) until
		/// a setter or ResetCore assigns them.
		/// </summary>
		AgendaIconCellVisibility iconCellVisibility;
		AgendaResourceLocation resourceLocation;
		bool showTime;
		#endregion
		#region Properties
#pragma warning disable 0436
		/// <summary>
		/// Re-declares the inherited height only to attach designer attributes; get and set pass
		/// straight to the base property, so storage and any checks stay there.
		/// </summary>
		[
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxAgendaViewAppointmentDisplayOptionsAppointmentHeight")
		]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		new public int AppointmentHeight {
			get { return base.AppointmentHeight; }
			set { base.AppointmentHeight = value; } 
		}
		[
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxAgendaViewAppointmentDisplayOptionsIconCellVisibility")
		]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
#pragma warning restore 0436
		public AgendaIconCellVisibility IconCellVisibility {
			get { return iconCellVisibility; }
			set {
				AgendaIconCellVisibility oldValue = iconCellVisibility;
				// An equal value returns early, so no change event fires; otherwise the field is
				// stored before OnChanged runs, so handlers reading the property already see the
				// new value.
				if (oldValue == value)
					return;
				this.iconCellVisibility = value;
				OnChanged(new BaseOptionChangedEventArgs("IconCellVisibility", oldValue, value));
			}
		}
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxAgendaViewAppointmentDisplayOptionsResourceLocation")
		]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
#pragma warning restore 0436
		public AgendaResourceLocation ResourceLocation {
			get { return resourceLocation; }
			set {
				AgendaResourceLocation oldValue = resourceLocation;
				if (oldValue == value)
					return;
				this.resourceLocation = value;
				OnChanged(new BaseOptionChangedEventArgs("ResourceLocation", oldValue, value));
			}
		}
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Behavior"),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxAgendaViewAppointmentDisplayOptionsShowTime")
#pragma warning restore 0436
		]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(true)]
		public bool ShowTime {
			get { return showTime; }
			set {
				bool oldValue = showTime;
				if (oldValue == value)
					return;
				this.showTime = value;
				// The event names the property by a string literal, so a rename of the property
				// must also change this text.
				OnChanged(new BaseOptionChangedEventArgs("ShowTime", oldValue, value));
			}
		}
		/// <summary>
		/// These three members are getter-only, so code typed as this class cannot assign them. A
		/// reference typed as the base class still reaches the base members, because `new` hides
		/// them rather than overriding them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		new public AdjustColorMode AutoAdjustForeColor { get { return base.AutoAdjustForeColor; } }
		[EditorBrowsable(EditorBrowsableState.Never), BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public int SubjectAreaHeight { get { return base.SubjectAreaHeight; } }
		[EditorBrowsable(EditorBrowsableState.Never), BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		new public bool AllowMultiLineSubject { get { return base.AllowMultiLineSubject; } }
		#endregion
		/// <summary>
		/// base.Assign copies the inherited settings for any source. If the source is not this
		/// type, the method stops there and the three agenda fields keep their values. The copies
		/// run between BeginUpdate and EndUpdate, with EndUpdate in finally so the pair is closed
		/// even if a setter throws.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxAgendaViewAppointmentDisplayOptions src = options as ASPxAgendaViewAppointmentDisplayOptions;
			if (src == null)
				return;
			try {
				BeginUpdate();
				this.IconCellVisibility = src.IconCellVisibility;
				this.ResourceLocation = src.ResourceLocation;
				this.ShowTime = src.ShowTime;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// The base defaults are restored first. Then each value here goes through its setter, so a
		/// change event fires only for values that differ. For example, a fresh instance has
		/// showTime false, so this raises a ShowTime change from false to true.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			IconCellVisibility = AgendaIconCellVisibility.AnyIconShown;
			ResourceLocation = AgendaResourceLocation.Auto;
			ShowTime = true;
		}
	}
	#endregion
}
