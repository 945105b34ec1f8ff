/*
 * Uses the shared time-indicator display options unchanged, adding no members to its base.
 */
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler {
	#region TimeIndicatorDisplayOptions
	public class TimeIndicatorDisplayOptions : TimeIndicatorDisplayOptionsBase {
	}
	#endregion
}
