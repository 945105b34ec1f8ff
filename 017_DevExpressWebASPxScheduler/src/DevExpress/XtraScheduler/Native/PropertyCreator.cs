/*
 * Factory whose method returns a new ASPxSchedulerDeferredScrollingOption on every call.
 */
using DevExpress.Web.ASPxScheduler;
namespace DevExpress.XtraScheduler.Native {
	public static class PropertyCreator {
		public static ISchedulerDeferredScrollingOption CreateDeferredScrollingOption() {
			return new ASPxSchedulerDeferredScrollingOption();
		}
	}
}
