/*
 * Reminder engine whose Enabled is a plain stored flag instead of the base implementation. It
 * starts false, the bool default, in both constructors, and stays false until set.
 */
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler;
#region ASPxReminderEngine
namespace DevExpress.Web.ASPxScheduler.Internal {
    public class ASPxReminderEngine : ReminderEngine {
        bool enabled;
        public ASPxReminderEngine()
            : base() {
        }
        public ASPxReminderEngine(TimeZoneEngine tze)
            : base(tze) {
        }
        public override bool Enabled {
            get {
                return enabled;
            }
            set {
                enabled = value;
            }
        }
    }
}
#endregion
