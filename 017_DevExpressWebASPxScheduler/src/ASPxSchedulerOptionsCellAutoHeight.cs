/*
 * Holds cell auto-height settings, a mode plus minimum and maximum heights, as change-notifying
 * options. Each setter raises OnChanged with the old and new value only when the value differs.
 * Assign copies all three inside one update batch, and ResetCore restores the values declared by
 * the DefaultValue attributes.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Serializing;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxSchedulerOptionsCellAutoHeight
	public class ASPxSchedulerOptionsCellAutoHeight : SchedulerNotificationOptions {
		internal const int MinDefaultHeight = 5;
		AutoHeightMode mode = AutoHeightMode.None;
		int maxHeight = 0;
		int minHeight = 0;
		#region Properties
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsCellAutoHeightMode"),
		AutoFormatEnable(),
		DefaultValue(AutoHeightMode.None),
		XtraSerializableProperty(),
		NotifyParentProperty(true)
		]
		public AutoHeightMode Mode {
			get { return this.mode; }
			// Because the value is compared first, assigning the current value raises no change
			// event.
			set {
				AutoHeightMode oldValue = this.Mode;
				if (oldValue == value)
					return;
				this.mode = value;
				OnChanged(new BaseOptionChangedEventArgs("Mode", oldValue, value));
			}
		}
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsCellAutoHeightMaxHeight"),
		DefaultValue(0),
		NotifyParentProperty(true),
		XtraSerializableProperty(),
		AutoFormatEnable(),
		]
		public int MaxHeight {
			get { return this.maxHeight; }
			// Heights are stored as given; MinHeight and MaxHeight are not compared with or
			// clamped against each other here.
			set {
				int oldValue = this.MaxHeight;
				if (oldValue == value)
					return;
				this.maxHeight = value;
				OnChanged(new BaseOptionChangedEventArgs("MaxHeight", oldValue, value));
			}
		}
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsCellAutoHeightMinHeight"),
		DefaultValue(0),
		NotifyParentProperty(true),
		XtraSerializableProperty(),
		AutoFormatEnable(),
		]
		public int MinHeight {
			get { return this.minHeight; }
			set {
				int oldValue = this.MinHeight;
				if (oldValue == value)
					return;
				this.minHeight = value;
				OnChanged(new BaseOptionChangedEventArgs("MinHeight", oldValue, value));
			}
		}
		#endregion
		/// <summary>
		/// The base copy always runs first; a source of any other options type gets only that base
		/// copy.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxSchedulerOptionsCellAutoHeight autoHeightOptions = options as ASPxSchedulerOptionsCellAutoHeight;
			if (autoHeightOptions != null) {
				// BeginUpdate and EndUpdate bracket the three setters so their changes are
				// grouped, and the finally block ends the batch even if a setter throws.
				BeginUpdate();
				try {
					Mode = autoHeightOptions.Mode;
					MaxHeight = autoHeightOptions.MaxHeight;
					MinHeight = autoHeightOptions.MinHeight;
				}
				finally {
					EndUpdate();
				}
			}
		}
		protected internal override void ResetCore() {
			this.Mode = AutoHeightMode.None;
			this.MinHeight = 0;
			this.MaxHeight = 0;
		}
	}
	#endregion
}
