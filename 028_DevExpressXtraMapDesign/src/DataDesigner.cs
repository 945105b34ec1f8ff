/*
 * Provides the smart-tag Remove action for data components: the designer finds the sited component
 * that lists this one as its DataItem and has it drop the item inside a named designer
 * transaction.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
using DevExpress.XtraMap.Native;
namespace DevExpress.XtraMap.Design {
	public class DataDesigner : MapComponentDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new DataDesignerActionList(this, Component));
		}
		void RemoveDataItem() {
			// Scans every component in the same container; only the first provider whose DataItem
			// is this component is processed, and if none matches, nothing happens.
			foreach (IComponent component in Component.Site.Container.Components) {
				IDesignTimeDataItemProvider provider = component as IDesignTimeDataItemProvider;
				if (provider != null && provider.DataItem == Component) {
					PerformTransaction("Remove Data Item", Component, delegate() {
						provider.ProcessRemoveDataItemAction();
					});
					return;
				}
			}
		}
		public class DataDesignerActionList : MapDesignerActionList {
			DataDesigner DataDesigner { get { return Designer as DataDesigner; } }
			public DataDesignerActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			[RefreshProperties(RefreshProperties.All)]
			public void Remove() {
				DataDesigner.RemoveDataItem();
			}
		}
	}
}
