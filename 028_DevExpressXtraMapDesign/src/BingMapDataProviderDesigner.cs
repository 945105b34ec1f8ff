/*
 * Gives the Bing map data provider a smart-tag panel with its key and map kind; reads go straight
 * to the provider, and writes go through EditorContextHelper together with the owning designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class BingMapDataProviderDesigner : DataDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new BingDataProviderActionList(this, Component));
		}
		public class BingDataProviderActionList : DataDesignerActionList {
			BingMapDataProvider DataProvider { get { return Component as BingMapDataProvider; } }
			public string BingKey {
				get { return DataProvider.BingKey; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "BingKey", value); }
			}
			public BingMapKind Kind {
				get { return ((BingMapDataProvider)Component).Kind; }
				set { EditorContextHelper.SetPropertyValue(Designer, Component, "Kind", value); }
			}
			public BingDataProviderActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			/// <summary>
			/// Both items come before the base call, so the panel order is BingKey, Kind, Remove;
			/// each item's first argument must match a property name on this list.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("BingKey", "BingKey"));
				collection.Add(new DesignerActionPropertyItem("Kind", "Kind"));
				base.FillCollectionActionList(collection);
			}
		}
	}
}
