/*
 * Supplies design-time editors for map collections and point lists. Each MapEditorBase subclass
 * reads Value, returns null when it is not the expected collection type, and otherwise builds a
 * matching editor form with the collection set as its EditValue. The legend item editors share
 * that check in an abstract base and leave only the form type to subclasses.
 * CoordPointCollectionEditor instead picks the point type for a new list entry from the coordinate
 * system of the map that owns the edited item.
 */
namespace DevExpress.XtraMap.Design {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.Designer.Utils;
    using DevExpress.XtraMap.Native;

    [DesignerCategory("Form")]
    public class LayerCollectionEditorForm : LayerCollectionEditorMiddleForm {
        /// <summary>
        /// Typed view of the base value. The getter's cast throws InvalidCastException if the base
        /// holds anything other than a LayerCollection or null.
        /// </summary>
        public new LayerCollection EditValue {
            get { return (LayerCollection)base.EditValue; }
            set { base.EditValue = value; }
        }
        /// <summary>
        /// Builds the form layout first, then sets up the property grid with the designer's service
        /// provider.
        /// </summary>
        public LayerCollectionEditorForm(IServiceProvider servProvider) {
            InitializeComponent();
            InitializePropertyGrid(servProvider);
        }
        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LayerCollectionEditorForm));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            Text = "Layers Editor";
            Name = "LayerCollectionEditorForm";
            ResumeLayout(false);
        }
        /// <summary>
        /// The events tab is added when the form is first displayed, after the base handling has
        /// run, rather than in the constructor.
        /// </summary>
        protected override void OnShown(EventArgs e) {
            base.OnShown(e);
            AddEventsTab();
        }
        void AddEventsTab() {
            // Document scope ties the tab to the current designer document rather than to a single
            // component. ShowTabEvents then makes the tab visible.
            PropertyGrid.PropertyTabs.AddTabType(typeof(DXEventsTabEx), PropertyTabScope.Document);
            PropertyGrid.ShowTabEvents(true);
        }
    }
    public class CoordPointCollectionEditor : CollectionEditor {
        public CoordPointCollectionEditor(Type type) : base(type) { }
        /// <summary>
        /// The itemType argument is ignored and the point class is chosen from context. Adding a
        /// point to an item on a map whose CoordinateSystem is Cartesian yields a CartesianPoint. A
        /// GeoPoint is created in every other case: the edited object is not a MapItem, no inner
        /// map is found for it, or the map uses any other coordinate system.
        /// </summary>
        protected override object CreateInstance(Type itemType) {
            MapItem mapItem = Context.Instance as MapItem;
            if (mapItem == null)
                return new GeoPoint();
            InnerMap map = DesignHelper.FindInnerMapByMapItem(mapItem);
            if (map == null)
                return new GeoPoint();
            if (map.CoordinateSystem is CartesianMapCoordinateSystem)
                return new CartesianPoint();
            return new GeoPoint();
        }
    }
    public class LayerCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            // Any other value, including null, makes this editor produce no form. The same
            // check-and-build pattern repeats in the sibling editors below.
            LayerCollection collection = Value as LayerCollection;
            if (collection == null)
                return null;
            return new LayerCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    public class MiniMapLayerCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            MiniMapLayerCollection collection = Value as MiniMapLayerCollection;
            if (collection == null)
                return null;
            return new MiniMapLayerCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    public class MapItemCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            MapItemCollection collection = Value as MapItemCollection;
            if (collection == null) return null;
            return new MapItemCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    public class PropertyMappingsCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            MapItemPropertyMappingCollection collection = Value as MapItemPropertyMappingCollection;
            if (collection == null) return null;
            return new PropertyMappingsCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    //Legend Items
    public abstract class MapLegendItemCollectionEditor : MapEditorBase {
        /// <summary>
        /// Subclasses return only the concrete form, while the type check and the EditValue
        /// assignment stay in CreateForm.
        /// </summary>
        protected abstract MapLegendItemsCollectionForm CreateLegendItemsCollectionForm(IServiceProvider provider);
        protected override Form CreateForm(IServiceProvider provider) {
            MapLegendItemCollection collection = Value as MapLegendItemCollection;
            if (collection == null)
                return null;
            // The form is created only after the value has passed the type check, so a subclass
            // factory never runs for an unsupported value.
            MapLegendItemsCollectionForm form = CreateLegendItemsCollectionForm(provider);
            form.EditValue = collection;
            return form;
        }
    }
    public class MapColorLegendItemCollectionEditor : MapLegendItemCollectionEditor {
        protected override MapLegendItemsCollectionForm CreateLegendItemsCollectionForm(IServiceProvider provider) {
            return new MapColorLegendItemsCollectionForm(provider);
        }
    }
    public class MapSizeLegendItemCollectionEditor : MapLegendItemCollectionEditor {
        protected override MapLegendItemsCollectionForm CreateLegendItemsCollectionForm(IServiceProvider provider) {
            return new MapSizeLegendItemsCollectionForm(provider);
        }
    }

    public class LegendCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            LegendCollection collection = Value as LegendCollection;
            if (collection == null) return null;
            return new LegendCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    public class MapOverlayCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            MapOverlayCollection collection = Value as MapOverlayCollection;
            if (collection == null) return null;
            return new MapOverlayCollectionEditorForm(provider) { EditValue = collection };
        }
    }
    public class MapOverlayItemCollectionEditor : MapEditorBase {
        protected override Form CreateForm(IServiceProvider provider) {
            MapOverlayItemCollection collection = Value as MapOverlayItemCollection;
            if (collection == null) return null;
            return new MapOverlayItemCollectionEditorForm(provider) { EditValue = collection };
        }
    }
}
