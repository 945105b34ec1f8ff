/*
 * Model generator updater that rebuilds the default detail view of the report data type. It
 * removes all its items and replaces the Main layout group's contents with a single layout node
 * for the viewer item id.
 */
using System;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Model.NodeGenerators;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class ReportsViewsNodesGenerator : ModelNodesGeneratorUpdater<ModelViewsNodesGenerator> {
        private Type reportDataType;
        private void AddViewItem(IModelLayoutGroup modelMainGroup) {
            if(modelMainGroup != null) {
                modelMainGroup.ClearNodes();
                IModelLayoutViewItem viewItemNode = modelMainGroup.AddNode<IModelLayoutViewItem>(ReportsMobileModuleV2.mobileReportViewerViewItemId);
                viewItemNode.Index = 0;
                // ViewItem is left null. The viewer item is added to the view at run time by the
                // module, not taken from the model's items.
                viewItemNode.ViewItem = null;
            }
        }
        /// <summary>
        /// Runs on the Views node. It assumes the report type has a model class with a default
        /// detail view and a Main layout group.
        /// </summary>
        public override void UpdateNode(ModelNode node) {
            IModelViews modelViews = (IModelViews)node;
            IModelClass modelClass = node.Application.BOModel.GetClass(reportDataType);
            IModelDetailView modelDetailView = modelViews[modelClass.DefaultDetailView.Id] as IModelDetailView;
            IModelLayoutGroup modelMainLayoutGroup = (IModelLayoutGroup)modelDetailView.Layout.GetNode("Main");
            // Items are cleared even when Main is missing, and AddViewItem then does nothing.
            modelDetailView.Items.ClearNodes();
            AddViewItem(modelMainLayoutGroup);
        }
        public ReportsViewsNodesGenerator(Type reportDataType) {
            this.reportDataType = reportDataType;
        }
    }
}
