/*
 * Design-time support for the map control: a skinned button editor that draws only a tinted glyph,
 * a wrapper that presents any object to the designer as a component, a helper that fills the
 * designer's popup menu with layer-creation commands, and collection editor forms for overlays,
 * layers, legends and map items. In the menu helper, FillMenu builds items whose Tag holds a Type,
 * and each click handler reads that Tag back and passes it to MapControlDesigner. Rendered menu
 * icons are cached per helper and released when it is disposed.
 */
namespace DevExpress.XtraMap.Design {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Collections.Generic;
	using System.ComponentModel.Design;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.Skins;
	using System.Drawing;
	using System.Drawing.Imaging;
	using DevExpress.Utils.Drawing;
	using DevExpress.Utils.Menu;
	using DevExpress.Utils.Design;
	using System.IO;
	using DevExpress.Utils.Svg;
	using DevExpress.Utils;
	using DevExpress.XtraMap.Native;
	using DevExpress.Map.Native;
	using DevExpress.Map;
	using DevExpress.Data.Filtering;

	/// <summary>
	/// Carries the clicked ButtonType together with the element that supplies design-time bounds,
	/// both fixed at construction.
	/// </summary>
	public class ButtonClickEventArgs : EventArgs { 
		readonly ButtonType buttonType;
		readonly IDesignTimeItemBoundsProvider mapElement;
		public ButtonType ButtonType { get { return buttonType; } }
		public IDesignTimeItemBoundsProvider MapElement { get { return mapElement; } }
		public ButtonClickEventArgs(IDesignTimeItemBoundsProvider mapElement, ButtonType buttonType) {
			this.mapElement = mapElement;
			this.buttonType = buttonType;
		}
	}
	#region Designer Button
	/// <summary>
	/// Overriding CreateViewInfo links the chain: this item creates ImageButtonEditViewInfo, which
	/// creates EditorImageButtonPainter, so editors using this item get the glyph-only painting
	/// below.
	/// </summary>
	public class RepositoryItemImageButtonEdit : RepositoryItemButtonEdit {
		public override BaseEditViewInfo CreateViewInfo() {
			return new ImageButtonEditViewInfo(this);
		}	
	}
	public class ImageButtonEditViewInfo : ButtonEditViewInfo {
		public ImageButtonEditViewInfo(RepositoryItem item) : base(item) { }
		protected override EditorButtonPainter CreateButtonPainter() {
			return new EditorImageButtonPainter(this.LookAndFeel);
		}
	}
	public class EditorImageButtonPainter : SkinEditorButtonPainter {
		public EditorImageButtonPainter(ISkinProvider provider) : base(provider) { }
		/// <summary>
		/// The glyph colour is the current skin's translation of SystemColors.HighlightText, so it
		/// follows the look-and-feel of Provider.
		/// </summary>
		Color GetImageColor() {
			Skin s = CommonSkins.GetSkin(Provider);
			return s.TranslateColor(SystemColors.HighlightText);
		}
		/// <summary>
		/// Alpha for the glyph by state: Normal is partly transparent (165), Hot is fully opaque
		/// (255), and Disabled and every other state, Pressed included, fall to 90.
		/// </summary>
		int GetImageOpacity(ObjectState state) {
			switch(state) {
				case ObjectState.Normal: return 165;
				case ObjectState.Hot: return 255;
				case ObjectState.Disabled: return 90;
				default: return 90;
			}
		}
		/// <summary>
		/// Left empty so no button background or frame is painted; only the image from
		/// DrawKindImage appears.
		/// </summary>
		protected override void DrawButton(ObjectInfoArgs e) {
		}
		/// <summary>
		/// Nothing is drawn without an image. A button whose Tag equals the string "Disabled" is
		/// drawn with disabled opacity whatever its real state, so a hot button tagged this way
		/// gets 90, not 255. object.Equals also copes with a null Tag.
		/// </summary>
		protected override void DrawKindImage(EditorButtonObjectInfoArgs e, Rectangle destRect) {
			if(!e.IsImageExists) return;
			ObjectState state = object.Equals("Disabled", e.Button.Tag) ? ObjectState.Disabled : e.State;
			ImageAttributes attrs = ImageColorizer.GetColoredAttributes(GetImageColor(), GetImageOpacity(state));
			DrawKindImageWithGlyphSkinning(Provider, e, destRect, attrs);
		}
	}
	#endregion
	#region FakeComponent
	/// <summary>
	/// Wraps a plain object so it can be handed to designer services as an IComponent. Type
	/// information is forwarded to the wrapped object, while the site belongs to the parent
	/// component.
	/// </summary>
	[DXToolboxItem(false)]
	public class FakeComponent : IComponent, ICustomTypeDescriptor {
		readonly object obj;
		readonly IComponent parent;
		public object Object { get { return obj; } }
		public IComponent Parent { get { return parent; } }
		/// <summary>
		/// Both accessors go to the parent, so assigning a site here replaces the parent's site,
		/// and a null parent makes either accessor throw.
		/// </summary>
		ISite IComponent.Site {
			get { return parent.Site; }
			set { parent.Site = value; }
		}
		public FakeComponent(object obj, IComponent parent) {
			this.obj = obj;
			this.parent = parent;
		}
		/// <summary>
		/// Subscribing to or unsubscribing from Disposed throws NotSupportedException.
		/// </summary>
		event EventHandler IComponent.Disposed {
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}
		/// <summary>
		/// The public Dispose does nothing, but a call made through an IDisposable reference
		/// reaches the explicit implementation below, which throws.
		/// </summary>
		public void Dispose() {
		}
		AttributeCollection ICustomTypeDescriptor.GetAttributes() {
			return TypeDescriptor.GetAttributes(obj);
		}
		/// <summary>
		/// A null wrapped object gives an empty name. Otherwise the class name is the short type
		/// name and the component name is the full type name.
		/// </summary>
		string ICustomTypeDescriptor.GetClassName() {
			if(obj == null)
				return string.Empty;
			return obj.GetType().Name;
		}
		string ICustomTypeDescriptor.GetComponentName() {
			if(obj == null)
				return string.Empty;
			return obj.GetType().FullName;
		}
		TypeConverter ICustomTypeDescriptor.GetConverter() {
			return TypeDescriptor.GetConverter(obj);
		}
		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent() {
			return TypeDescriptor.GetDefaultEvent(obj);
		}
		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty() {
			return TypeDescriptor.GetDefaultProperty(obj);
		}
		object ICustomTypeDescriptor.GetEditor(Type editorBaseType) {
			return TypeDescriptor.GetEditor(obj, editorBaseType);
		}
		/// <summary>
		/// Both GetEvents overloads return an empty collection, so no events of the wrapped object
		/// are exposed.
		/// </summary>
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() {
			return EventDescriptorCollection.Empty;
		}
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes) {
			return EventDescriptorCollection.Empty;
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() {
			return TypeDescriptor.GetProperties(obj);
		}
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes) {
			return TypeDescriptor.GetProperties(obj, attributes);
		}
		/// <summary>
		/// Naming the wrapped object as the owner makes property descriptors read and write that
		/// object instead of the wrapper.
		/// </summary>
		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd) {
			return obj;
		}
		void IDisposable.Dispose() {
			throw new NotSupportedException();
		}
	}
	#endregion
	#region MenuHelper
	/// <summary>
	/// Builds the designer's "add layer" popup menu and routes each command to MapControlDesigner.
	/// It owns the icon images it renders.
	/// </summary>
	public class LayerMenuHelper : IDisposable {
		readonly MapControlDesigner designer;
		bool disposed;
		MapControlActionList MapActionList { get { return ((ComponentDesigner)designer).ActionLists[0] as MapControlActionList; } }
		/// <summary>
		/// Every icon is rendered from SVG at this 16×16 size.
		/// </summary>
		readonly Size imageSize = new Size(16, 16);
		/// <summary>
		/// Cache of rendered icons keyed by resource name; the same Image instance is shared by
		/// every menu item that asks for that name.
		/// </summary>
		Dictionary<string, Image> images = new Dictionary<string, Image>();
		public LayerMenuHelper(MapControlDesigner designer) {
			this.designer = designer;
		}
		/// <summary>
		/// Disposes all cached images on both the explicit and the finalizer path, then empties the
		/// cache. The flag makes later calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if(!disposed) {
				foreach(KeyValuePair<string, Image> item in images) {
					if(item.Value != null)
						item.Value.Dispose();
				}
				images.Clear();
				disposed = true;
			}
		}
		~LayerMenuHelper() {
			Dispose(false);
		}
		void IDisposable.Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Returns the cached image when one exists; otherwise renders and stores it. For example,
		/// the first "VectorLayer" request renders the SVG, and the second request returns that
		/// same instance for the "Add Empty Layer" item. A null stored value is rendered again on
		/// the next request.
		/// </summary>
		Image GetImage(string imageName) {
			Image image;
			images.TryGetValue(imageName, out image);
			if(image != null)
				return image;
			image = GetSvgImage(imageName);
			images[imageName] = image;
			return image;
		}
		Image GetSvgImage(string imageName) {
			// The resource name is built from the image name, so "ImageLayer" becomes
			// "DevExpress.XtraMap.Design.Images.ImageLayer.svg" in this assembly.
			Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(string.Format("DevExpress.XtraMap.Design.Images.{0}.svg", imageName));
			SvgBitmap svgImage = SvgLoader.LoadSvgBitmapFromStream(manifestResourceStream);
			return svgImage.Render(imageSize, null);
		}
		/// <summary>
		/// The item's Tag must be a LayerBase type with a parameterless constructor. Activator
		/// creates the instance, and the cast throws for any other type.
		/// </summary>
		void AddLayer(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.AddLayer((LayerBase)Activator.CreateInstance(currentItem.Tag as Type));
		}
		void ConnectToWebInformationProvider(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.ConnectToInformationLayerProvider(currentItem.Tag as Type, false);
		}
		void ConnectToImageLayerProvider(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.ConnectToImageLayerProvider(currentItem.Tag as Type, false);
		}
		/// <summary>
		/// Takes no Type from the menu item; the designer creates the MapItemStorage itself.
		/// </summary>
		void CreateMapItemStorage(object sender, EventArgs e) {
			designer.CreateMapItemStorage();
		}
		/// <summary>
		/// Shared by all four data-binding items, which differ only in the adapter type carried in
		/// Tag.
		/// </summary>
		void LoadFromDataSource(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.CreateDataSource(currentItem.Tag as Type);
		}
		/// <summary>
		/// The filter follows the file-dialog "description|pattern" form, and the Tag supplies the
		/// file adapter type the designer should use.
		/// </summary>
		void LoadFromKMLFile(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.LoadFile("KML files (*.kml) |*.kml", currentItem.Tag as Type, "Load KML file", false);
		}
		void LoadFromSVGFile(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.LoadFile("SVG files (*.svg) |*.svg", currentItem.Tag as Type, "Load SVG file", false);
		}
		void LoadFromShapeFile(object sender, EventArgs e) {
			DXMenuItem currentItem = (DXMenuItem)sender;
			designer.LoadFile("Shapefiles (*.shp) |*.shp", currentItem.Tag as Type, "Load Shapefile", false);
		}
		/// <summary>
		/// Appends three submenus: vector, image and information layers. Each starts with an
		/// empty-layer item; BeginGroup separates the provider or data-source items below it.
		/// Calling this twice on one menu adds the submenus twice, though icons come from the
		/// cache.
		/// </summary>
		public void FillMenu(DXPopupMenu menu) {
			DXSubMenuItem vectorLayerMenu = new DXSubMenuItem("Vector Layer") { Image = GetImage("VectorLayer") };
			vectorLayerMenu.Items.Add(new DXMenuItem("Add Empty Layer", AddLayer, GetImage("VectorLayer")) { Tag = typeof(VectorItemsLayer) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Add Layer with MapItemStorage", CreateMapItemStorage, GetImage("AddMapItemStorage16x16")) { BeginGroup = true, Tag = typeof(MapItemStorage) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Load from Shapefile", LoadFromShapeFile, GetImage("LoadfromShapefile16x16")) { Tag = typeof(ShapefileDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Load from SVG file", LoadFromSVGFile, GetImage("LoadfromSVGfile16x16")) { Tag = typeof(SvgFileDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Load from KML file", LoadFromKMLFile, GetImage("LoadfromKMLfile16x16")) { Tag = typeof(KmlFileDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Bind data source to vector items", LoadFromDataSource, GetImage("LoadfromDataSource16x16")) { Tag = typeof(ListSourceDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Bind SQLGeometry data to vector items", LoadFromDataSource, GetImage("LoadfromSQL16x16")) { Tag = typeof(SqlGeometryDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Bind data source to pie items", LoadFromDataSource, GetImage("BindToPieItems16x16")) { Tag = typeof(PieChartDataAdapter) });
			vectorLayerMenu.Items.Add(new DXMenuItem("Bind data source to bubble items", LoadFromDataSource, GetImage("BindToBubbleItems16x16")) { Tag = typeof(BubbleChartDataAdapter) });
			DXSubMenuItem imageLayerMenu = new DXSubMenuItem("Image Layer") { Image = GetImage("ImageLayer") };
			imageLayerMenu.Items.Add(new DXMenuItem("Add Empty Layer", AddLayer, GetImage("ImageLayer")) { Tag = typeof(ImageLayer) });
			imageLayerMenu.Items.Add(new DXMenuItem("Connect to Bing Maps", ConnectToImageLayerProvider, GetImage("ConnectToBingMap")) { BeginGroup = true, Tag = typeof(BingMapDataProvider) });
			imageLayerMenu.Items.Add(new DXMenuItem("Connect to OpenStreetMap Server", ConnectToImageLayerProvider, GetImage("ConnectToOpenStreetMapServer")) { Tag = typeof(OpenStreetMapDataProvider) });
			imageLayerMenu.Items.Add(new DXMenuItem("Connect to WMS", ConnectToImageLayerProvider, GetImage("ConnectToWMS")) { Tag = typeof(WmsDataProvider) });
			DXSubMenuItem guideProvidersMenu = new DXSubMenuItem("Information Layer") { Image = GetImage("InformationLayer") };
			guideProvidersMenu.Items.Add(new DXMenuItem("Add Empty Layer", AddLayer, GetImage("InformationLayer")) { Tag = typeof(InformationLayer) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to Bing Elevation", ConnectToWebInformationProvider, GetImage("ConnectToBingElevation")) { BeginGroup = true, Tag = typeof(BingElevationDataProvider) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to Bing Geocode", ConnectToWebInformationProvider, GetImage("ConnectToBingGeocode")) { Tag = typeof(BingGeocodeDataProvider) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to Bing Route", ConnectToWebInformationProvider, GetImage("ConnectToBingRoute")) { Tag = typeof(BingRouteDataProvider) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to Bing Search", ConnectToWebInformationProvider, GetImage("ConnectToBingSearch")) { Tag = typeof(BingSearchDataProvider) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to OSM Geocode", ConnectToWebInformationProvider, GetImage("ConnectToOSMGeocode")) { Tag = typeof(OsmGeocodeDataProvider) });
			guideProvidersMenu.Items.Add(new DXMenuItem("Connect to OSM Search", ConnectToWebInformationProvider, GetImage("ConnectToOSMSearch")) { Tag = typeof(OsmSearchDataProvider) });
			menu.Items.Add(vectorLayerMenu);
			menu.Items.Add(imageLayerMenu);
			menu.Items.Add(guideProvidersMenu);
		}
	}
	#endregion
	#region CollectionEditor
	/// <summary>
	/// Closes the generic editor over MapOverlayItemBase so the concrete form below can derive from
	/// a non-generic class.
	/// </summary>
	public class OverlayItemCollectionEditorMiddleForm : GenericCollectionEditorForm<MapOverlayItemBase> {}
	[DesignerCategory("Form")]
	public class MapOverlayItemCollectionEditorForm : OverlayItemCollectionEditorMiddleForm {
		/// <summary>
		/// Hides the base property with a typed one. The getter casts, so it throws if the base
		/// value is some other collection type.
		/// </summary>
		public new MapOverlayItemCollection EditValue {
			get { return (MapOverlayItemCollection)base.EditValue; }
			set { base.EditValue = value; }
		}
		/// <summary>
		/// Resources and the name are applied before the property grid is set up with the caller's
		/// service provider.
		/// </summary>
		public MapOverlayItemCollectionEditorForm(System.IServiceProvider servProvider) {
			InitializeComponent();
			InitializePropertyGrid(servProvider);
		}
		/// <summary>
		/// Text and Name are set after ApplyResources, so they replace any resource values for
		/// those properties.
		/// </summary>
		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MapOverlayItemCollectionEditorForm));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.Text = "Overlay Items Editor";
			this.Name = "OverlayItemsCollectionEditorForm";
			this.ResumeLayout(false);
		}
	}


	public class OverlayCollectionEditorMiddleForm : GenericCollectionEditorForm<MapOverlay> {}
	[DesignerCategory("Form")]
	public class MapOverlayCollectionEditorForm : OverlayCollectionEditorMiddleForm {
		public new MapOverlayCollection EditValue {
			get { return (MapOverlayCollection)base.EditValue; }
			set { base.EditValue = value; }
		}
		public MapOverlayCollectionEditorForm(System.IServiceProvider servProvider) {
			InitializeComponent();
			InitializePropertyGrid(servProvider);
		}
		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MapOverlayCollectionEditorForm));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.Text = "Overlays Editor";
			this.Name = "OverlayCollectionEditorForm";
			this.ResumeLayout(false);
		}
	}


	[DesignerCategory("")]
	public class LayerCollectionEditorMiddleForm : GenericCollectionEditorForm<LayerBase> { }
	public class LegendCollectionEditorMiddleForm : GenericCollectionEditorForm<MapLegendBase> { }
	public class MapItemCollectionEditorMiddleForm : GenericCollectionEditorForm<MapItem> { }
	/// <summary>
	/// Base form for legend item collections; subclasses supply FormName and the base item type.
	/// </summary>
	public abstract class MapLegendItemsCollectionForm : GenericCollectionEditorForm<MapLegendItemBase> {
		protected abstract string FormName{ get; }
		public new MapLegendItemCollection EditValue {
			get { return (MapLegendItemCollection)base.EditValue; }
			set { base.EditValue = value; }
		}
		/// <summary>
		/// FormName is read through InitializeComponent while this base constructor runs, so an
		/// override must not depend on fields of the derived class, which are not yet initialized.
		/// </summary>
		public MapLegendItemsCollectionForm(System.IServiceProvider servProvider) {
			InitializeComponent();
			this.InitializePropertyGrid(servProvider);
		}
		/// <summary>
		/// Resources are always looked up for MapLegendItemsCollectionForm, whatever the concrete
		/// subclass is.
		/// </summary>
		void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MapLegendItemsCollectionForm));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.Name = FormName;
			this.ResumeLayout(false);
		}
	}
	/// <summary>
	/// Color-legend variant: FormName is a constant, and GetBaseType reports ColorLegendItem while
	/// the generic element type remains MapLegendItemBase.
	/// </summary>
	public class MapColorLegendItemsCollectionForm : MapLegendItemsCollectionForm {
		protected override string FormName {
			get { return "MapColorLegendItemsCollectionForm"; }
		}
		public MapColorLegendItemsCollectionForm(System.IServiceProvider servProvider) : base(servProvider) { }
		protected override Type GetBaseType() {
			return typeof(ColorLegendItem);
		}
	}
	#endregion
}
