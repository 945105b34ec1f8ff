/*
 * Appointment token lookups in which the percent-complete dictionary step does nothing.
 */
using DevExpress.XtraScheduler.Native;
namespace DevExpress.Web.ASPxScheduler.Internal {
    #region ASPxAppointmentMappingsTokenInfos
    public class ASPxAppointmentMappingsTokenInfos : AppointmentMappingsTokenInfos {
        protected internal override void AddPercentCompleteTokenInfoDictionary() {
        }
    }
    #endregion
}
