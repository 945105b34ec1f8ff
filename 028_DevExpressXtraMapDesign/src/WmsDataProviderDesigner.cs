/*
 * Gives WMS data providers a smart-tag panel for the server address and the active layer name,
 * followed by the inherited Remove action; edits go through EditorContextHelper with the owning
 * designer.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
namespace DevExpress.XtraMap.Design {
	public class WmsDataProviderDesigner : DataDesigner {
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(new WmsDataProviderActionList(this, Component));
		}
		public class WmsDataProviderActionList : DataDesignerActionList {
			WmsDataProvider DataProvider { get { return Component as WmsDataProvider; } }
			public string ServerUri {
				get { return DataProvider.ServerUri; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "ServerUri", value); }
			}
			public string ActiveLayerName {
				get { return DataProvider.ActiveLayerName; }
				set { EditorContextHelper.SetPropertyValue(Designer, DataProvider, "ActiveLayerName", value); }
			}
			/// <summary>
			/// Takes a DataDesigner rather than any IDesigner, which is narrower than the other
			/// provider lists.
			/// </summary>
			public WmsDataProviderActionList(DataDesigner designer, IComponent component)
				: base(designer, component) {
			}
			/// <summary>
			/// The panel order is ServerUri, ActiveLayerName, Remove.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("ServerUri", "ServerUri"));
				collection.Add(new DesignerActionPropertyItem("ActiveLayerName", "ActiveLayerName"));
				base.FillCollectionActionList(collection);
			}
		}
	}
}
