/*
 * AppointmentIdHelper reads and assigns appointment ids. The data manager builds a
 * WebSchedulerDataController, initializes it with the given provider in its constructor, and
 * reloads an appointment's Id after committing a new appointment.
 */
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraScheduler.Data;
using DevExpress.XtraScheduler;
namespace DevExpress.Web.ASPxScheduler.Internal {
    public static class AppointmentIdHelper {
        public static object GetAppointmentId(Appointment apt) {
            if (apt == null)
                Exceptions.ThrowArgumentNullException("apt");
            return apt.Id;
        }
        public static void SetAppointmentId(Appointment apt, object id) {
            if (apt == null)
                Exceptions.ThrowArgumentNullException("apt");
            ((IIdProvider)apt).SetId(id);
        }
    }
    public class ASPxAppointmentDataManager : AppointmentDataManager {
        public ASPxAppointmentDataManager(IWebSchedulerDataProvider dataProvider)
            : base() {
            PlatformDataController.Initialize(dataProvider);
        }
        /// <summary>
        /// The cast succeeds only while CreateDataController supplies a WebSchedulerDataController.
        /// </summary>
        WebSchedulerDataController PlatformDataController { get { return (WebSchedulerDataController)DataController; } }
        public override void CommitNewObject(Appointment obj, MappingCollection mappings) {
            base.CommitNewObject(obj, mappings);
            // The Id is read only after the base commit has finished.
            ObtainAppointmentId(obj, mappings);
        }
        protected internal virtual void ObtainAppointmentId(Appointment apt, MappingCollection mappings) {
            MappingBase mapping = mappings["Id"];
            if (mapping == null)
                return;
            // The Id is loaded back, with a null source object, only when the Id mapping is not
            // committed to the data source. With no "Id" mapping, nothing happens.
            if (!mapping.CommitToDataSource) { 
                LoadObjectProperty(apt, null, mapping);
            }
        }
        protected override SchedulerDataController CreateDataController() {
            return new WebSchedulerDataController();
        }
    }
}
