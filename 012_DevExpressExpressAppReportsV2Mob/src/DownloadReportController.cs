/*
 * Adds a "Download Report" action to detail views of report data objects, with one choice per
 * ExportTarget value. The server sends no file itself: each choice carries a content type and file
 * extension as client data, and a registered client script builds a download URL from them and
 * opens it on the device. The script names the current object's key member, so it is registered
 * again on activation and on every view change, and the ViewChanged handler is detached on
 * deactivation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Utils;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.Web.Internal;
using DevExpress.XtraPrinting;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    /// <summary>
    /// Its constructor builds the action, so DownloadReportAction is never null on a constructed
    /// controller.
    /// </summary>
    public class DownloadReportController : ReportDataViewController {
        public const string DownloadReportActionId = "DownloadReportAction";
        private IContainer components; 
        private SingleChoiceAction downloadReportAction;
        public DownloadReportController() {
            InitializeComponent();
        }
        private SingleChoiceAction CreateDownloadReportAction() {
            // The action is owned by this controller and uses the public id constant, which other
            // code can use to look it up.
            var action = new SingleChoiceAction(this, DownloadReportActionId, "Save");
            action.Caption = "Download Report";
            action.ImageName = "download";
            // ItemIsOperation makes each item an export format to run, not a state to toggle.
            // RequireSingleObject leaves the action usable only while exactly one report object is
            // selected.
            action.ItemType = SingleChoiceActionItemType.ItemIsOperation;
            action.SelectionDependencyType = SelectionDependencyType.RequireSingleObject;
            FillItemWithEnumValues(action, typeof(ExportTarget));
            return action;
        }
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            downloadReportAction = CreateDownloadReportAction();
            this.TargetObjectType = typeof(IReportDataV2);
            this.TargetViewType = ViewType.DetailView;
        }
        /// <summary>
        /// Adds one item per enum value, in Enum.GetValues order. The item's data is the enum value
        /// itself, and the client script later reads its idPath as the format.
        /// </summary>
        private void FillItemWithEnumValues(SingleChoiceAction action, Type enumType) {
            EnumDescriptor descriptor = new EnumDescriptor(enumType);
            foreach(object item in Enum.GetValues(enumType)) {
                ChoiceActionItem choiceActionItem = new ChoiceActionItem(descriptor.GetCaption(item), item);
                choiceActionItem.ImageName = ImageLoader.Instance.GetEnumValueImageName(item);
                string extension = ExportTargetHelper.GetDefaultExtension((ExportTarget)item);
                // The content type comes from the extension, so each item's content type and
                // extension always match.
                string contentType = HttpUtils.GetContentType(extension);
                choiceActionItem.SetClientScriptOnExecuteActionParameterData(new Dictionary<string, object> {
                    { "contentType", contentType },
                    { "extension", extension }
                });
                action.Items.Add(choiceActionItem);
            }
        }
        /// <summary>
        /// The script is built by string concatenation with the key member's name. For a key member
        /// named ID, the URL ends in "/DownloadReport?reportKey=" + CurrentObject.ID +
        /// "&amp;format=" + the chosen item's idPath. If Frame.View is null, nothing is registered.
        /// </summary>
        private void RegisterClientScriptForDownloadAction() {
            if(Frame.View != null) {
                string primaryKeyMemberName= Frame.View.ObjectTypeInfo.KeyMember.Name;
                // The report service URL is the client's data service URL with "DataService.svc"
                // replaced by "DownloadReportService.svc". The file name is the object's
                // DisplayName, a dot and the item's extension.
                string script= @"var reportUrl = $global.ServiceUrl.replace('DataService.svc', 'DownloadReportService.svc') + '/DownloadReport?reportKey='+$model.CurrentObject." + primaryKeyMemberName +
                                              @".toString()+'&format='+actionParameter.idPath;
                                          var fileName = $model.CurrentObject.DisplayName + '.' + actionParameter.data.extension;
                                          var contentType = actionParameter.data.contentType;
                                          DevExpress.ExpressApp.Mobile.openFileFromUrl(reportUrl, fileName, contentType);";
                downloadReportAction.RegisterClientScriptOnExecute("DownloadReport", script);
            }
        }
        private void Frame_ViewChanged(object sender, ViewChangedEventArgs e) {
            RegisterClientScriptForDownloadAction();
        }
        /// <summary>
        /// Registers once on activation and again on each later view change while active.
        /// </summary>
        protected override void OnActivated() {
            base.OnActivated();
            Frame.ViewChanged += Frame_ViewChanged;
            RegisterClientScriptForDownloadAction();
        }
        protected override void OnDeactivated() {
            base.OnDeactivated();
            Frame.ViewChanged -= Frame_ViewChanged;
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }
        public SingleChoiceAction DownloadReportAction {
            get { return downloadReportAction; }
        }
    }
}
