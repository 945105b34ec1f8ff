/*
 * Gives OpenStreetMap data providers a smart-tag panel for the tile URI template, with the
 * inherited Remove action after it; the value is written through EditorContextHelper with the
 * owning designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class OpenStreetMapDataProviderDesigner : DataDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new OpenStreetDataProviderActionList(this, Component));
		}
		public class OpenStreetDataProviderActionList : DataDesignerActionList {
			OpenStreetMapDataProvider DataProvider { get { return Component as OpenStreetMapDataProvider; } }
			public string TileUriTemplate {
				get { return DataProvider.TileUriTemplate; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "TileUriTemplate", value); }
			}
			public OpenStreetDataProviderActionList(IDesigner designer, IComponent component) : base(designer, component) {
			}
			/// <summary>
			/// Added before the base call so TileUriTemplate heads the panel; the item's name must
			/// match the property above.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("TileUriTemplate", "TileUriTemplate"));
				base.FillCollectionActionList(collection);
			}
		}
	}
}
