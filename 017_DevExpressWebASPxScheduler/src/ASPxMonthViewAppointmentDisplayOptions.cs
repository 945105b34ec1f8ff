/*
 * Holds the month view's appointment display settings for the web scheduler: the gap between
 * appointments and the top indent of the first and bottom indent of the last appointment. Each
 * value sits in a private int, and its setter raises OnChanged with the name and the old and new
 * values only when the value differs. No setter here checks the range, so negatives are stored as
 * given. Assign layers these three over the inherited copy, and ResetCore puts back 4, 2 and 2,
 * matching the DefaultValue attributes.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils.Controls;
using DevExpress.XtraScheduler;
using DevExpress.Utils;
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Design;
using DevExpress.Utils.Serializing.Helpers;
using DevExpress.XtraScheduler.Serialization;
using System.Security.Permissions;
using System.Security;
using DevExpress.XtraScheduler.Native;
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.Web.ASPxScheduler;
using DevExpressWebASPxSchedulerLocalizedDescription = DevExpress.Utils.Design.DXDescriptionAttribute;
using DevExpressWebASPxSchedulerLocalizedCategory = DevExpress.Utils.Design.DXCategoryAttribute;

namespace DevExpress.Web.ASPxScheduler {
	#region ASPxMonthViewAppointmentDisplayOptions
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class ASPxMonthViewAppointmentDisplayOptions : MonthViewAppointmentDisplayOptions {
		#region Fields
		/// <summary>
		/// The three ints are zero until ResetCore or a setter assigns them.
		/// </summary>
		private int appointmentGapWidth;
		private int firstAppointmentTopIndent;
		private int lastAppointmentBottomIndent;
		#endregion
		#region Properties
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		NotifyParentProperty(true),
		DefaultValue(4),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxMonthViewAppointmentDisplayOptionsAppointmentGapWidth"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int AppointmentGapWidth {
			get { return appointmentGapWidth; }
			set {
				// An equal value returns without raising an event; a differing one is stored
				// first, so event handlers observe the new value.
				int oldValue = appointmentGapWidth;
				if (oldValue == value)
					return;
				this.appointmentGapWidth = value;
				OnChanged(new BaseOptionChangedEventArgs("AppointmentGapWidth", oldValue, value));
			}
		}
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		NotifyParentProperty(true),
		DefaultValue(2),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxMonthViewAppointmentDisplayOptionsFirstAppointmentTopIndent"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int FirstAppointmentTopIndent {
			get { return firstAppointmentTopIndent; }
			set {
				int oldValue = firstAppointmentTopIndent;
				if (oldValue == value)
					return;
				this.firstAppointmentTopIndent = value;
				OnChanged(new BaseOptionChangedEventArgs("FirstAppointmentTopIndent", oldValue, value));
			}
		}
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		NotifyParentProperty(true),
		DefaultValue(2),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxMonthViewAppointmentDisplayOptionsLastAppointmentBottomIndent"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int LastAppointmentBottomIndent {
			get { return lastAppointmentBottomIndent; }
			set {
				int oldValue = lastAppointmentBottomIndent;
				if (oldValue == value)
					return;
				this.lastAppointmentBottomIndent = value;
				OnChanged(new BaseOptionChangedEventArgs("LastAppointmentBottomIndent", oldValue, value));
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never), BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		new public AdjustColorMode AutoAdjustForeColor { get { return base.AutoAdjustForeColor; } }
		#endregion
		/// <summary>
		/// If the source is a different options type, only the base part is copied. For a matching
		/// source the three setters run between BeginUpdate and EndUpdate, and the finally block
		/// keeps that pair balanced.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxMonthViewAppointmentDisplayOptions src = options as ASPxMonthViewAppointmentDisplayOptions;
			if (src == null)
				return;
			try {
				BeginUpdate();
				AppointmentGapWidth = src.AppointmentGapWidth;
				FirstAppointmentTopIndent = src.FirstAppointmentTopIndent;
				LastAppointmentBottomIndent = src.LastAppointmentBottomIndent;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Each default goes through its setter after the base reset. For example, with a gap width
		/// of 6 this raises AppointmentGapWidth from 6 to 4, while indents already at 2 raise
		/// nothing.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			AppointmentGapWidth = 4;
			FirstAppointmentTopIndent = 2;
			LastAppointmentBottomIndent = 2;
		}
	}
	#endregion
}
