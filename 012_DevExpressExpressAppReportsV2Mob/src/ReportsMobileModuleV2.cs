/*
 * XAF mobile module that brings in the reports module and registers the report controllers.
 * EnableReportViewer, read in Setup and the generator and controller lists, picks one of two
 * modes. When true, it adds an in-app viewer: it rebuilds the report detail view's model, adds the
 * viewer item when that view is created, and adds the client viewer module and view tweaks to the
 * app config. When false, it only asks for the PhoneGap file plugins.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.Utils;
using DevExpress.XtraReports.Web;
namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    [ToolboxItemFilter("Xaf.Platform.Mobile"), ToolboxBitmap(typeof(ReportsMobileModuleV2), "Resources.Toolbox_Module_ReportsV2_Mobile.ico")]
    [ToolboxTabName("DX.17.2: XAF Modules"), DXToolboxItem(true)]
    [Description("Includes Controller to download reports in Mobile applications.")]
    public class ReportsMobileModuleV2 : ModuleBase, IMobileResourcesHolder {
        /// <summary>
        /// Same id is used for the layout node in ReportsViewsNodesGenerator and for the item added
        /// in Application_DetailViewCreated, which ties the two together.
        /// </summary>
        public const string mobileReportViewerViewItemId = "ReportViewer";
        private MobileApplication mobileApplication;
        private string reportDetailViewId;
        private bool enableReportViewer;
        [DefaultValue(false), DXDescription("DevExpress.ExpressApp.Reports.Mobile.ReportsMobileModule,EnableReportViewer")]
        public bool EnableReportViewer {
            get { return enableReportViewer; }
            set { enableReportViewer = value; }
        }
        private ReportsModuleV2 ReportsModuleV2 {
            get {
                return mobileApplication.Modules.FindModule<ReportsModuleV2>();
            }
        }
        /// <summary>
        /// Resolved on first use and cached, so it needs mobileApplication, set in Setup, and the
        /// reports module to be present.
        /// </summary>
        private string ReportDetailViewId {
            get {
                if(reportDetailViewId == null) {
                    IModelClass modelClass = mobileApplication.Model.BOModel.GetClass(this.ReportsModuleV2.ReportDataType);
                    reportDetailViewId = modelClass.DefaultDetailView.Id;
                }
                return reportDetailViewId;
            }
        }
        /// <summary>
        /// Model generation runs with whatever value EnableReportViewer has at this time.
        /// </summary>
        public override void AddGeneratorUpdaters(ModelNodesGeneratorUpdaters updaters) {
            base.AddGeneratorUpdaters(updaters);
            if(EnableReportViewer) {
                updaters.Add(new ReportsViewsNodesGenerator(ReportsModuleV2.ReportDataType));
            }
        }
        public string GetMobileResourcesRelativePath() {
            return "Res";
        }
        /// <summary>
        /// Registers the "reportviewer" client module, then lets ReportsViewCustomizer rewrite the
        /// report view configs.
        /// </summary>
        private void MobileTestApplicationMobileModule_CustomizeApplicationConfig(object sender, CustomizeApplicationConfigEventArgs e) {
            MobileModule reportviewer = new MobileModule() {
                Name = "reportviewer"
            };
            e.ApplicationConfig.Modules.Add(reportviewer);
            MobileApplication mobileApplication = (MobileApplication)sender;
            ReportsViewCustomizer viewCustomizer = new ReportsViewCustomizer();
            viewCustomizer.Customize(mobileApplication, e.ApplicationConfig);
        }
        /// <summary>
        /// Matches by view id only, so the viewer item is added to the report type's default detail
        /// view and to no other view.
        /// </summary>
        private void Application_DetailViewCreated(object sender, DetailViewCreatedEventArgs e) {
            if (e.View.Id == ReportDetailViewId) {
                MobileReportViewerViewItem reportViewerItem = new MobileReportViewerViewItem(ReportsModuleV2.ReportDataType, mobileReportViewerViewItemId);
                reportViewerItem.Setup(e.View.ObjectSpace, Application);
                e.View.AddItem(reportViewerItem);
            }
        }
        /// <summary>
        /// Matched by substring, so any resource path containing this fragment gets the directive
        /// prepended once per load.
        /// </summary>
        private void MobileApplication_ModifyMobileResource(object sender, ModifyMobileResourceEventArgs e) {
            if (e.Name.Contains("xtrareportsjs/js/dx-designer.js")) {
                e.ContentsAsString = "\"format global\";\r\n" + e.ContentsAsString;
            }
        }
        protected override IEnumerable<Type> GetRegularTypes() {
            return null;
        }
        /// <summary>
        /// ReportDetailViewCustomizeController is registered only in viewer mode. In download-only
        /// mode the report detail view stays editable.
        /// </summary>
        protected override IEnumerable<Type> GetDeclaredControllerTypes() {
            List<Type> result = new List<Type>() { 
                typeof(DownloadReportController),
                typeof(MobileNewReportWizardController) ,
                typeof(MobilePrintSelectionBaseController),
                typeof(MobileCustomizeNavigationItemsController)
            };
            if(EnableReportViewer) {
                result.Add(typeof(ReportDetailViewCustomizeController));
            }
            return result;
        }
        protected override IEnumerable<Type> GetDeclaredExportedTypes() {
            return Type.EmptyTypes;
        }
        /// <summary>
        /// Declares a dependency on ReportsModuleV2, so the ReportsModuleV2 lookups can find that
        /// module.
        /// </summary>
        protected override ModuleTypeList GetRequiredModuleTypesCore() {
            ModuleTypeList result = base.GetRequiredModuleTypesCore();
            result.Add(typeof(ReportsModuleV2));
            return result;
        }
        /// <summary>
        /// The cast assumes a MobileApplication and throws InvalidCastException for any other
        /// application.
        /// </summary>
        public override void Setup(XafApplication application) {
            base.Setup(application);
            mobileApplication = (MobileApplication)application;
            if(EnableReportViewer) {
                Application.DetailViewCreated += Application_DetailViewCreated;
                mobileApplication.CustomizeApplicationConfig += MobileTestApplicationMobileModule_CustomizeApplicationConfig;
                mobileApplication.ModifyMobileResource += MobileApplication_ModifyMobileResource;
            }
            else {
                // Each plugin is added through EnsurePhoneGapPlugin with its own declaration
                // string.
                mobileApplication.EnsurePhoneGapPlugin( @"<gap:plugin name=""cordova-plugin-file-opener2"" source=""npm"" />");
                mobileApplication.EnsurePhoneGapPlugin(@"<gap:plugin name=""cordova-plugin-file-transfer"" source=""npm"" />");
            }
        }
    }
}
