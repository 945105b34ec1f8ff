/*
 * Clears sorting on generated list view columns whose model member is not persistent. After the
 * columns generator has run, each such column gets sort index -1 and no sort order.
 */
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.NodeGenerators;
namespace DevExpress.ExpressApp.Mobile.Editors {
	internal class MobileModelListViewNodesGeneratorUpdater : ModelNodesGeneratorUpdater<ModelListViewColumnsNodesGenerator> {
		public override void UpdateNode(ExpressApp.Model.Core.ModelNode node) {
			UpdateNode(node as IModelColumns);
		}
		public void UpdateNode(IModelColumns columns) {
			if(columns != null) {
				foreach(IModelColumn modelColumn in columns) {
					// Columns with no model member or no member info are left unchanged, and so
					// are persistent members.
					if(modelColumn.ModelMember != null && modelColumn.ModelMember.MemberInfo != null && !modelColumn.ModelMember.MemberInfo.IsPersistent) {
						modelColumn.SortIndex = -1;
						modelColumn.SortOrder = DevExpress.Data.ColumnSortOrder.None;
					}
				}
			}
		}
	}
}
