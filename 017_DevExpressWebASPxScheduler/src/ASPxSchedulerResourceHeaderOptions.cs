/*
 * Extends the base resource header options with a ShowCaption flag that defaults to true. Height
 * and ImageSizeMode are hidden from the property grid and IntelliSense without any change to their
 * behavior. Assign copies the caption flag together with the inherited rotation, image alignment,
 * image size mode and height in a single update batch.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Serializing;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxSchedulerResourceHeaderOptions
	public class ASPxSchedulerResourceHeaderOptions : SchedulerResourceHeaderOptionsBase {
		bool showCaption = true;
		#region Properties
		[
		DefaultValue(true),
		XtraSerializableProperty,
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerResourceHeaderOptionsShowCaption"),
		NotifyParentProperty(true)
		]
		public bool ShowCaption {
			get { return showCaption; }
			// Notifies with the old and new values only when the flag actually changes.
			set {
				if (showCaption == value)
					return;
				bool oldValue = showCaption;
				showCaption = value;
				OnChanged(new BaseOptionChangedEventArgs("ShowCaption", oldValue, showCaption));
			}
		}
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public override int Height {
			get { return base.Height; }
			set { base.Height = value; }
		}
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public override HeaderImageSizeMode ImageSizeMode {
			get { return base.ImageSizeMode; }
			set { base.ImageSizeMode = value; }
		}
		#endregion
		/// <summary>
		/// Base defaults are restored first, then the caption flag returns to true.
		/// </summary>
		protected internal override void ResetCore() {
			base.ResetCore();
			ShowCaption = true;
		}
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			ASPxSchedulerResourceHeaderOptions resourceHeaderOptions = options as ASPxSchedulerResourceHeaderOptions;
			if (resourceHeaderOptions != null) {
				BeginUpdate();
				try {
					ShowCaption = resourceHeaderOptions.ShowCaption;
					RotateCaption = resourceHeaderOptions.RotateCaption;
					ImageAlign = resourceHeaderOptions.ImageAlign;
					ImageSizeMode = resourceHeaderOptions.ImageSizeMode;
					Height = resourceHeaderOptions.Height;
				}
				finally {
					EndUpdate();
				}
			}
		}
	}
	#endregion
}
