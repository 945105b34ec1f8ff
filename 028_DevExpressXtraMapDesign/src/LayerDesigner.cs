/*
 * Builds the smart-tag panel for map layers and removes a layer from its map. On initialization
 * the designer creates a factory that picks an action list by layer type: vector layers get data,
 * data source wizard and colorizer items, image layers get a provider and transparency, and every
 * other layer gets an information data provider. Each list belongs to a subclass chain whose fill
 * methods add or insert items around the base call, so the final order comes from that chain, with
 * Remove always last.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using DevExpress.Utils.Design;
using DevExpress.XtraMap.Design;
using DevExpress.XtraMap.Native;
namespace DevExpress.XtraMap.Design {
	public class LayerDesigner : MapComponentDesigner {
		/// <summary>
		/// Created in Initialize after base initialization and read by RegisterActionLists, which
		/// needs it to be set by then.
		/// </summary>
		LayerDesignerActionListFactory layerDesignerActionListFactory;
		LayerBase Layer { get { return (LayerBase)Component; } }
		/// <summary>
		/// Looks through the container for the first MapControl whose Layers holds this layer and
		/// removes the layer there; a layer that no map holds is left untouched.
		/// </summary>
		void RemoveLayer() {
			foreach (IComponent component in Component.Site.Container.Components) {
				MapControl map = component as MapControl;
				if (map != null && map.Layers.Contains(Layer)) {
					// The transaction is reported against the map, because the change is to the
					// map's Layers collection rather than to the layer.
					PerformTransaction("Remove Layer", map, delegate() {
						map.Layers.Remove(Layer);
					});
					return;
				}
			}
		}
		protected override void RegisterActionLists(DesignerActionListCollection list) {
			list.Add(layerDesignerActionListFactory.CreateInstance(this, Layer));
		}
		public override void Initialize(IComponent component) {
			base.Initialize(component);
			layerDesignerActionListFactory = new LayerDesignerActionListFactory();
		}
		public class LayerDesignerActionList : MapDesignerActionList {
			protected LayerDesigner LayerDesigner { get { return Designer as LayerDesigner; } }
			protected LayerBase Layer { get { return Component as LayerBase; } }
			public LayerDesignerActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			/// <summary>
			/// Puts the data item first. DataItemName serves as both the property name and the
			/// label, so it must match a property of the concrete action list. The layer must
			/// implement IDesignTimeDataItemProvider.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				IDesignTimeDataItemProvider provider = Component as IDesignTimeDataItemProvider;
				collection.Insert(0, new DesignerActionPropertyItem(provider.DataItemName, provider.DataItemName));
				base.FillCollectionActionList(collection);
			}
			[RefreshProperties(RefreshProperties.All)]
			public void Remove() {
				LayerDesigner.RemoveLayer();
			}
		}
		/// <summary>
		/// Adds six shared item-layer settings in a fixed order; the base call then inserts the
		/// data item at index 0 and appends Remove.
		/// </summary>
		public class MapItemsLayerDesignerActionList : LayerDesignerActionList {
			MapItemsLayerBase MapItemsLayer { get { return Component as MapItemsLayerBase; } }
			public MapItemsLayerDesignerActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			[Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
			public string ToolTipPattern {
				get { return MapItemsLayer.ToolTipPattern; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "ToolTipPattern", value); }
			}
			public bool EnableSelection {
				get { return MapItemsLayer.EnableSelection; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "EnableSelection", value); }
			}
			public bool EnableHighlighting {
				get { return MapItemsLayer.EnableHighlighting; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "EnableHighlighting", value); }
			}
			public int ItemImageIndex {
				get { return MapItemsLayer.ItemImageIndex; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "ItemImageIndex", value); }
			}
			public string ShapeTitlesPattern {
				get { return MapItemsLayer.ShapeTitlesPattern; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "ShapeTitlesPattern", value); }
			}
			public VisibilityMode ShapeTitlesVisibility {
				get { return MapItemsLayer.ShapeTitlesVisibility; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, MapItemsLayer, "ShapeTitlesVisibility", value); }
			}
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				collection.Add(new DesignerActionPropertyItem("ToolTipPattern", "ToolTip Pattern"));
				collection.Add(new DesignerActionPropertyItem("EnableSelection", "Enable Selection"));
				collection.Add(new DesignerActionPropertyItem("EnableHighlighting", "Enable Highlighting"));
				collection.Add(new DesignerActionPropertyItem("ItemImageIndex", "Item Image Index"));
				collection.Add(new DesignerActionPropertyItem("ShapeTitlesPattern", "Shape Titles Pattern"));
				collection.Add(new DesignerActionPropertyItem("ShapeTitlesVisibility", "Shape Titles Visibility"));
				base.FillCollectionActionList(collection);
			}
		}
		public class VectorLayerDesignerActionList : MapItemsLayerDesignerActionList {
			VectorItemsLayer VectorLayer { get { return Component as VectorItemsLayer; } }
			/// <summary>
			/// Public but not added to the panel; it is true only for a non-null adapter that is a
			/// DataSourceAdapterBase or a SqlGeometryDataAdapter, and it decides whether the wizard
			/// item appears.
			/// </summary>
			public bool SupportDataSourceWizard {
				get {
					IMapDataAdapter dataAdapter = VectorLayer.Data;
					return dataAdapter != null && (dataAdapter is DataSourceAdapterBase || dataAdapter is SqlGeometryDataAdapter);
				}
			}
			public VectorLayerDesignerActionList(IDesigner designer, IComponent component)
				: base(designer, component) {
			}
			[Editor("DevExpress.XtraMap.Design.MapDataAdapterPickerEditor,DevExpress.XtraMap.v17.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
			public IMapDataAdapter Data {
				get { return VectorLayer.Data; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, VectorLayer, "Data", value); }
			}
			[Editor("DevExpress.XtraMap.Design.ColorizerPickerEditor,DevExpress.XtraMap.v17.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
			[TypeConverter("DevExpress.XtraMap.Design.ExpandableNoneStringSupportedTypeConverter,DevExpress.XtraMap.v17.2.Design")]
			public MapColorizer Colorizer {
				get { return VectorLayer.Colorizer; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, VectorLayer, "Colorizer", value); }
			}
			/// <summary>
			/// Target of the wizard method item; the designer hides the smart panel and runs the
			/// data source wizard on the layer's current adapter in one transaction.
			/// </summary>
			void CreateDataSource() {
				Designer.CreateDataSource(VectorLayer.Data);
			}
			/// <summary>
			/// The base runs first and gives Data, the six settings and Remove. With a
			/// wizard-capable adapter, the wizard goes to index 0 and Colorizer to 2 (Wizard, Data,
			/// Colorizer, ...); otherwise Colorizer goes to 1 (Data, Colorizer, ...).
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				base.FillCollectionActionList(collection);
				int colorrizerOrder = 1;
				if (SupportDataSourceWizard) {
					collection.Insert(0, new DesignerActionMethodItem(this, "CreateDataSource", "Data Source Wizard", true));
					colorrizerOrder = 2;
				}
				collection.Insert(colorrizerOrder, new DesignerActionPropertyItem("Colorizer", "Colorizer"));
			}
		}
		/// <summary>
		/// Adds no items of its own, so its panel is the data item, the six item-layer settings and
		/// Remove.
		/// </summary>
		public class InformationLayerDesignerActionList : MapItemsLayerDesignerActionList {
			InformationLayer InformationLayer { get { return Component as InformationLayer; } }
			public InformationLayerDesignerActionList(LayerDesigner designer, IComponent component)
				: base(designer, component) {
			}
			[Editor("DevExpress.XtraMap.Design.InformationDataProviderPickerEditor,DevExpress.XtraMap.v17.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
			public InformationDataProviderBase DataProvider {
				get { return InformationLayer.DataProvider; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, InformationLayer, "DataProvider", value); }
			}
		}
		public class ImageLayerDesignerActionList : LayerDesignerActionList {
			ImageLayer ImageLayer { get { return Component as ImageLayer; } }
			public ImageLayerDesignerActionList(LayerDesigner designer, IComponent component)
				: base(designer, component) {
			}
			[Editor("DevExpress.XtraMap.Design.ImageDataProviderPickerEditor,DevExpress.XtraMap.v17.2.Design", typeof(System.Drawing.Design.UITypeEditor))]
			public MapImageDataProviderBase DataProvider {
				get { return ImageLayer.DataProvider; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, ImageLayer, "DataProvider", value); }
			}
			/// <summary>
			/// A byte, so the panel accepts only 0 through 255.
			/// </summary>
			public byte Transparency {
				get { return ImageLayer.Transparency; }
				set { EditorContextHelper.SetPropertyValue(LayerDesigner, ImageLayer, "Transparency", value); }
			}
			/// <summary>
			/// After the base gives the data item and Remove, Transparency is inserted at 1, giving
			/// data item, Transparency, Remove.
			/// </summary>
			protected override void FillCollectionActionList(DesignerActionItemCollection collection) {
				base.FillCollectionActionList(collection);
				collection.Insert(1, new DesignerActionPropertyItem("Transparency", "Transparency"));
			}
		}
		public class LayerDesignerActionListFactory {
			/// <summary>
			/// Checks for a vector layer first, then an image layer; every other layer falls
			/// through to the information list, whose constructor takes a LayerDesigner rather than
			/// any IDesigner.
			/// </summary>
			public LayerDesignerActionList CreateInstance(LayerDesigner designer, LayerBase layer) {
				if (layer is VectorItemsLayer)
					return new VectorLayerDesignerActionList(designer, layer);
				if(layer is ImageLayer)
					return new ImageLayerDesignerActionList(designer, layer);
				return new InformationLayerDesignerActionList(designer, layer);
			}
		}
	}
}
