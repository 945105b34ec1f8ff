/*
 * Holds a single on/off flag for adaptive behaviour in the web scheduler. The setter raises
 * OnChanged only on a real change. ResetCore sets the flag back to true, matching
 * DefaultValue(true), and Assign copies it from another instance of this type after the base copy.
 */
using DevExpress.Utils.Controls;
using DevExpress.Utils.Serializing;
using DevExpress.XtraScheduler;
using System.ComponentModel;
using DevExpressWebASPxSchedulerLocalizedDescription = DevExpress.Utils.Design.DXDescriptionAttribute;
using DevExpressWebASPxSchedulerLocalizedCategory = DevExpress.Utils.Design.DXCategoryAttribute;

namespace DevExpress.Web.ASPxScheduler {
	public class ASPxSchedulerOptionsAdaptivity : SchedulerNotificationOptions {
		bool enabled;
		[
#pragma warning disable 0436
		DevExpressWebASPxSchedulerLocalizedCategory("SchedulerAppearance"),
		Localizable(false),
		AutoFormatDisable,
		DefaultValue(true),
		NotifyParentProperty(true),
		XtraSerializableProperty,
#pragma warning restore 0436
		]
		public bool Enabled {
			get { return enabled; }
			set {
				bool oldValue = enabled;
				if (oldValue == value)
					return;
				enabled = value;
				OnChanged(new BaseOptionChangedEventArgs("Enabled", oldValue, value));
			}
		}
		protected internal override void ResetCore() {
			Enabled = true;
		}
        /// <summary>
        /// A source of any other type gets only the base copy. BeginUpdate is called before the
        /// try, so EndUpdate in finally pairs only with a BeginUpdate that completed.
        /// </summary>
        public override void Assign(BaseOptions source) {
            base.Assign(source);			
			ASPxSchedulerOptionsAdaptivity src = source as ASPxSchedulerOptionsAdaptivity;
			if (src != null) {
				this.BeginUpdate();
				try {
					this.Enabled = src.Enabled;
				}
				finally {
					this.EndUpdate();
				}
			}
        }
	}
}
