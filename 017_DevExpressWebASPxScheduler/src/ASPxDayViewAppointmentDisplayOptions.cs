/*
 * Holds the day view's appointment display settings for the web scheduler: a gap width between
 * appointments and top and bottom indents for the first and last all-day appointment. Each setting
 * is a private int, and its setter ignores an unchanged value; otherwise it stores the value and
 * raises OnChanged with the property name and the old and new values. The DefaultValue attributes
 * (4, 2, 2) match what ResetCore assigns, which lets designer serialization skip unchanged values.
 * Assign copies the base settings first and then these three inside an update block.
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
using DevExpress.Web.ASPxScheduler.Internal;
using DevExpress.Web.ASPxScheduler;
using DevExpressWebASPxSchedulerLocalizedDescription = DevExpress.Utils.Design.DXDescriptionAttribute;
using DevExpressWebASPxSchedulerLocalizedCategory = DevExpress.Utils.Design.DXCategoryAttribute;

namespace DevExpress.Web.ASPxScheduler {
	#region ASPxDayViewAppointmentDisplayOptions
	[XtraUseDifferentSerializationRestrictionsForDifferentSerializers(SerializationRestrictionsTarget.All)]
	public class ASPxDayViewAppointmentDisplayOptions : DayViewAppointmentDisplayOptions {
		#region Fields
		/// <summary>
		/// firstAppointmentTopIndent backs FirstAllDayAppointmentTopIndent and
		/// lastAppointmentBottomIndent backs LastAllDayAppointmentBottomIndent, although the field
		/// names leave out "AllDay".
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
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxDayViewAppointmentDisplayOptionsAppointmentGapWidth"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int AppointmentGapWidth {
			get { return appointmentGapWidth; }
			set {
				// A negative width is rejected through Exceptions.ThrowArgumentException before
				// any state changes, and zero is accepted. The two indent setters have no such
				// range check.
				if (value < 0)
					Exceptions.ThrowArgumentException("AppointmentGapWidth", value);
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
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxDayViewAppointmentDisplayOptionsFirstAllDayAppointmentTopIndent"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int FirstAllDayAppointmentTopIndent {
			get { return firstAppointmentTopIndent; }
			set {
				int oldValue = firstAppointmentTopIndent;
				if (oldValue == value)
					return;
				this.firstAppointmentTopIndent = value;
				OnChanged(new BaseOptionChangedEventArgs("FirstAllDayAppointmentTopIndent", oldValue, value));
			}
		}
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("Appearance"),
		NotifyParentProperty(true),
		DefaultValue(2),
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxDayViewAppointmentDisplayOptionsLastAllDayAppointmentBottomIndent"),
		XtraSerializableProperty,
		AutoFormatEnable
#pragma warning restore 0436
		]
		public int LastAllDayAppointmentBottomIndent {
			get { return lastAppointmentBottomIndent; }
			set {
				int oldValue = lastAppointmentBottomIndent;
				if (oldValue == value)
					return;
				this.lastAppointmentBottomIndent = value;
				OnChanged(new BaseOptionChangedEventArgs("LastAllDayAppointmentBottomIndent", oldValue, value));
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never), BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), XtraSerializableProperty(XtraSerializationVisibility.Hidden)]
		new public AdjustColorMode AutoAdjustForeColor { get { return base.AutoAdjustForeColor; } }
		#endregion
		/// <summary>
		/// Inherited settings are copied for any source, but the three values here only when the
		/// source is this type. EndUpdate sits in finally so the update block closes even if the
		/// width setter throws on a negative source value.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxDayViewAppointmentDisplayOptions src = options as ASPxDayViewAppointmentDisplayOptions;
			if (src == null)
				return;
			try {
				BeginUpdate();
				AppointmentGapWidth = src.AppointmentGapWidth;
				FirstAllDayAppointmentTopIndent = src.FirstAllDayAppointmentTopIndent;
				LastAllDayAppointmentBottomIndent = src.LastAllDayAppointmentBottomIndent;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Besides the three values, this sets the inherited ColumnPadding directly to left 2 and
		/// right 4. These two assignments go through ColumnPadding itself, not through this class's
		/// setters.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			AppointmentGapWidth = 4;
			FirstAllDayAppointmentTopIndent = 2;
			LastAllDayAppointmentBottomIndent = 2;
			ColumnPadding.Left = 2;
			ColumnPadding.Right = 4;
		}
	}
	#endregion
}
