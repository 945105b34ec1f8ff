/*
 * Presents deferred scrolling as permanently off: Allow always reads false and ignores writes, and
 * ResetCore does nothing.
 */
using DevExpress.Utils.Serializing;
using DevExpress.Utils.Controls;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Native;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxSchedulerDeferredScrollingOption
	public class ASPxSchedulerDeferredScrollingOption : SchedulerNotificationOptions, ISchedulerDeferredScrollingOption {
		public bool Allow {
			get { return false; }
			set { }
		}
		#region ISchedulerDeferredScrollingOption
		/// <summary>
		/// Handlers added or removed through the interface are discarded, so this event never calls
		/// a subscriber.
		/// </summary>
		event BaseOptionChangedEventHandler ISchedulerDeferredScrollingOption.Changed {
			add { }
			remove { }
		}
		#endregion
		protected internal override void ResetCore() {
		}
	}
	#endregion
}
