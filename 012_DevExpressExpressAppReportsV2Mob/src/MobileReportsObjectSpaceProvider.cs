/*
 * Provides object spaces for report data sources, created from a given application. The data
 * source helper gives each report a provider built from the stored application. The provider
 * caches one object space and replaces it when asked for a type it cannot instantiate.
 */
using System;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class MobileReportsDataSourceHelper : ReportDataSourceHelper {
        private XafApplication application;
        /// <summary>
        /// The application is kept in this class rather than passed to the base. It reaches the
        /// provider through CreateReportObjectSpaceProvider.
        /// </summary>
        public MobileReportsDataSourceHelper(XafApplication application) : base((XafApplication)null) {
            this.application = application;
        }
        protected override IReportObjectSpaceProvider CreateReportObjectSpaceProvider() {
            return new MobileReportsObjectSpaceProvider(application);
        }
    }
    public class MobileReportsObjectSpaceProvider : IReportObjectSpaceProvider, IObjectSpaceCreator {
        private XafApplication application;
        private IObjectSpace objectSpace;
        public MobileReportsObjectSpaceProvider(XafApplication application) {
            this.application = application;
        }
        /// <summary>
        /// Does nothing unless an object space was created. Otherwise it disposes both the cached
        /// object space and the application and clears both fields, so later GetObjectSpace calls
        /// find application null.
        /// </summary>
        public void DisposeObjectSpaces() {
            if(objectSpace != null) {
                objectSpace.Dispose();
                objectSpace = null;
                application.Dispose();
                application = null;
            }
        }
        /// <summary>
        /// Reuses the cached space while it can instantiate the requested type. Otherwise it
        /// disposes the cached space, if any, and creates a new one. Asking for types A, A, then B
        /// creates two spaces, and the first is disposed at the B request.
        /// </summary>
        public IObjectSpace GetObjectSpace(Type type) {
            if(!IsProperObjectSpace(objectSpace, type)) {
                if(objectSpace != null) {
                    objectSpace.Dispose();
                }
                objectSpace = application.CreateObjectSpace(type);
            }
            return objectSpace;
        }
        /// <summary>
        /// Returns a new object space each time, which is neither cached nor disposed by this
        /// provider. The caller owns it.
        /// </summary>
        public IObjectSpace CreateObjectSpace(Type type) {
            return application.CreateObjectSpace(type);
        }
        private bool IsProperObjectSpace(IObjectSpace objectSpace, Type type) {
            return objectSpace != null && objectSpace.CanInstantiate(type);
        }
    }
}
