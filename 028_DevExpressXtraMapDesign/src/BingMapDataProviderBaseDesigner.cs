/*
 * Gives Bing-based information providers a smart-tag panel: the designer registers one action list
 * whose BingKey property reads the provider and writes through EditorContextHelper with the owning
 * designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class BingMapDataProviderBaseDesigner : InformationDataProviderBaseDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new BingMapDataProviderBaseActionList(this, Component));
		}
		public class BingMapDataProviderBaseActionList : InformationDataProviderBaseActionList {
			BingMapDataProviderBase DataProvider { get { return Component as BingMapDataProviderBase; } }
			public string BingKey {
				get { return DataProvider.BingKey; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "BingKey", value); }
			}
			public BingMapDataProviderBaseActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			/// <summary>
			/// Added before the base call, so the panel shows BingKey, then MaxVisibleResultCount,
			/// then Remove.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("BingKey", "BingKey"));
				base.FillCollectionActionList(collection);
			}
		}
	}
}
