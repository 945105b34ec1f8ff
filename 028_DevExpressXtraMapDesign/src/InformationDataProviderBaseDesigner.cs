/*
 * Gives information data providers a smart-tag panel with MaxVisibleResultCount; subclass lists
 * add their own items and then call this fill, so this item comes after theirs and before Remove.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class InformationDataProviderBaseDesigner : DataDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new InformationDataProviderBaseActionList(this, Component));
		}
		public class InformationDataProviderBaseActionList : DataDesignerActionList {
			InformationDataProviderBase DataProvider { get { return Component as InformationDataProviderBase; } }
			public int MaxVisibleResultCount {
				get { return DataProvider.MaxVisibleResultCount; }
				// The value reaches the provider through EditorContextHelper with the owning
				// designer; this list makes no range check on it.
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "MaxVisibleResultCount", value); }
			}
			public InformationDataProviderBaseActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("MaxVisibleResultCount", "MaxVisibleResultCount"));
				base.FillCollectionActionList(collection);
			}
		}
	}
}
