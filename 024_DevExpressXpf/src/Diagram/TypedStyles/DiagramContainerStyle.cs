/*
 * Style for DiagramContainer that extends the container-base style with typed setters for the
 * header, the appearance and the per-item rules of a container. Every member follows one pattern:
 * a typed property reads through GetValue with DiagramContainer as owner type and writes through
 * SetValue, and a _Source twin passes a MarkupExtension through SetSource for the same dependency
 * property. Because GetTargetType returns DiagramContainer, the AdjustBoundsBehavior and
 * IsSnapScope setters inherited from DiagramContainerBaseStyle apply as well.
 * MasterDetailQueryDiagramContainerStyle narrows the target once more.
 */
namespace DevExpress.Xpf.Diagram.TypedStyles {
    using System;
    using DevExpress.Xpf;
    using System.Windows;
    using System.Windows.Markup;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Diagram.Core;
    using System.Windows.Media;
    public class DiagramContainerStyle : DiagramContainerBaseStyle {
        /// <summary>
        /// Each level of the style chain replaces this result, so the most derived override decides
        /// the target control. Here that is DiagramContainer, and
        /// MasterDetailQueryDiagramContainerStyle overrides it again.
        /// </summary>
        protected override Type GetTargetType() { return typeof(DiagramContainer); }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "CanAddItems"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool CanAddItems {
            get { return GetValue<bool>(DiagramContainer.CanAddItemsProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.CanAddItemsProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "CanAddItems"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension CanAddItems_Source {
            get { return GetSource_(DiagramContainer.CanAddItemsProperty); }
            set { SetSource(DiagramContainer.CanAddItemsProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ContentBackground")
        ]
        public Brush ContentBackground {
            get { return GetValue<Brush>(DiagramContainer.ContentBackgroundProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ContentBackgroundProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ContentBackground")
        ]
        public MarkupExtension ContentBackground_Source {
            // Gives the brush route for extensions. A resource reference placed here goes through
            // SetSource on ContentBackgroundProperty, the same key the typed Brush member writes.
            get { return GetSource_(DiagramContainer.ContentBackgroundProperty); }
            set { SetSource(DiagramContainer.ContentBackgroundProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "DragMode"),
        System.ComponentModel.Category("Behavior")
        ]
        public ContainerDragMode DragMode {
            // Typed as the ContainerDragMode enum, so XAML can set it from a member name given as
            // text and convert that name to the enum value.
            get { return GetValue<ContainerDragMode>(DiagramContainer.DragModeProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.DragModeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "DragMode"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension DragMode_Source {
            get { return GetSource_(DiagramContainer.DragModeProperty); }
            set { SetSource(DiagramContainer.DragModeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "Header"),
        System.ComponentModel.Category("Common")
        ]
        public string Header {
            // Header text is stored in its own dependency property, separate from ShowHeader at
            // the end of the class. A style can therefore set one without the other.
            get { return GetValue<string>(DiagramContainer.HeaderProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.HeaderProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "Header"),
        System.ComponentModel.Category("Common")
        ]
        public MarkupExtension Header_Source {
            // Lets the header text come from an extension, such as a localized resource, instead
            // of a fixed string. It writes the same HeaderProperty key as Header.
            get { return GetSource_(DiagramContainer.HeaderProperty); }
            set { SetSource(DiagramContainer.HeaderProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "HeaderPadding"),
        System.ComponentModel.Category("Layout")
        ]
        public Thickness HeaderPadding {
            // Thickness is a value type that XAML builds from one, two or four comma-separated
            // numbers. For example, "4" gives 4 on every side, and "4,2" gives left and right 4
            // and top and bottom 2.
            get { return GetValue<Thickness>(DiagramContainer.HeaderPaddingProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.HeaderPaddingProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "HeaderPadding"),
        System.ComponentModel.Category("Layout")
        ]
        public MarkupExtension HeaderPadding_Source {
            get { return GetSource_(DiagramContainer.HeaderPaddingProperty); }
            set { SetSource(DiagramContainer.HeaderPaddingProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanAttachConnectorBeginPoint"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanAttachConnectorBeginPoint {
            // The begin-point and end-point permissions are independent dependency properties. A
            // style can allow connectors to start on items in the container while refusing to end
            // on them, or the reverse.
            get { return GetValue<bool>(DiagramContainer.ItemsCanAttachConnectorBeginPointProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanAttachConnectorBeginPointProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanAttachConnectorBeginPoint"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanAttachConnectorBeginPoint_Source {
            // Takes an extension for the begin-point flag; the end-point flag below has its own
            // _Source member and is not affected.
            get { return GetSource_(DiagramContainer.ItemsCanAttachConnectorBeginPointProperty); }
            set { SetSource(DiagramContainer.ItemsCanAttachConnectorBeginPointProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanAttachConnectorEndPoint"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanAttachConnectorEndPoint {
            // Second half of the connector pair, read and written exactly like
            // ItemsCanAttachConnectorBeginPoint but keyed by its own property.
            get { return GetValue<bool>(DiagramContainer.ItemsCanAttachConnectorEndPointProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanAttachConnectorEndPointProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanAttachConnectorEndPoint"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanAttachConnectorEndPoint_Source {
            get { return GetSource_(DiagramContainer.ItemsCanAttachConnectorEndPointProperty); }
            set { SetSource(DiagramContainer.ItemsCanAttachConnectorEndPointProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanChangeParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanChangeParent {
            // Governs whether contained items may move to another parent. It is kept separate from
            // ItemsCanMove, so moving within the container and leaving it are styled apart.
            get { return GetValue<bool>(DiagramContainer.ItemsCanChangeParentProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanChangeParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanChangeParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanChangeParent_Source {
            get { return GetSource_(DiagramContainer.ItemsCanChangeParentProperty); }
            set { SetSource(DiagramContainer.ItemsCanChangeParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanCopyWithoutParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanCopyWithoutParent {
            // The copy and delete variants of the without-parent rule are distinct properties, so
            // enabling copying does not also enable deletion.
            get { return GetValue<bool>(DiagramContainer.ItemsCanCopyWithoutParentProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanCopyWithoutParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanCopyWithoutParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanCopyWithoutParent_Source {
            get { return GetSource_(DiagramContainer.ItemsCanCopyWithoutParentProperty); }
            set { SetSource(DiagramContainer.ItemsCanCopyWithoutParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanDeleteWithoutParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanDeleteWithoutParent {
            // Counterpart of ItemsCanCopyWithoutParent for deletion, with its own dependency
            // property and its own _Source twin below.
            get { return GetValue<bool>(DiagramContainer.ItemsCanDeleteWithoutParentProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanDeleteWithoutParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanDeleteWithoutParent"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanDeleteWithoutParent_Source {
            get { return GetSource_(DiagramContainer.ItemsCanDeleteWithoutParentProperty); }
            set { SetSource(DiagramContainer.ItemsCanDeleteWithoutParentProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanEdit"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanEdit {
            // First of five per-item interaction flags (edit, move, resize, rotate, select). Each
            // is backed by its own dependency property and can be set independently of the rest.
            get { return GetValue<bool>(DiagramContainer.ItemsCanEditProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanEditProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanEdit"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanEdit_Source {
            get { return GetSource_(DiagramContainer.ItemsCanEditProperty); }
            set { SetSource(DiagramContainer.ItemsCanEditProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanMove"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanMove {
            // Second interaction flag. It has no link in this code to ItemsCanChangeParent, so a
            // style that sets one leaves the other as it was.
            get { return GetValue<bool>(DiagramContainer.ItemsCanMoveProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanMoveProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanMove"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanMove_Source {
            get { return GetSource_(DiagramContainer.ItemsCanMoveProperty); }
            set { SetSource(DiagramContainer.ItemsCanMoveProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanResize"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanResize {
            // Third interaction flag. It follows the same GetValue and SetValue pattern with
            // DiagramContainer as owner type.
            get { return GetValue<bool>(DiagramContainer.ItemsCanResizeProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanResizeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanResize"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanResize_Source {
            get { return GetSource_(DiagramContainer.ItemsCanResizeProperty); }
            set { SetSource(DiagramContainer.ItemsCanResizeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanRotate"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanRotate {
            // Fourth interaction flag. Setting it through a style touches only
            // ItemsCanRotateProperty.
            get { return GetValue<bool>(DiagramContainer.ItemsCanRotateProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanRotateProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanRotate"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanRotate_Source {
            get { return GetSource_(DiagramContainer.ItemsCanRotateProperty); }
            set { SetSource(DiagramContainer.ItemsCanRotateProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSelect"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanSelect {
            // Fifth interaction flag. Its _Source twin below accepts an extension for the same
            // key, so selection can be driven from a binding.
            get { return GetValue<bool>(DiagramContainer.ItemsCanSelectProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanSelectProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSelect"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanSelect_Source {
            get { return GetSource_(DiagramContainer.ItemsCanSelectProperty); }
            set { SetSource(DiagramContainer.ItemsCanSelectProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSnapToOtherItems"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanSnapToOtherItems {
            // The two snap flags are separate properties, one named for snapping to other items
            // and one for snapping to this item. A style can set either one alone.
            get { return GetValue<bool>(DiagramContainer.ItemsCanSnapToOtherItemsProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanSnapToOtherItemsProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSnapToOtherItems"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanSnapToOtherItems_Source {
            get { return GetSource_(DiagramContainer.ItemsCanSnapToOtherItemsProperty); }
            set { SetSource(DiagramContainer.ItemsCanSnapToOtherItemsProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSnapToThisItem"),
        System.ComponentModel.Category("Behavior")
        ]
        public bool ItemsCanSnapToThisItem {
            // Second snap flag, independent of ItemsCanSnapToOtherItems and of the inherited
            // IsSnapScope.
            get { return GetValue<bool>(DiagramContainer.ItemsCanSnapToThisItemProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ItemsCanSnapToThisItemProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ItemsCanSnapToThisItem"),
        System.ComponentModel.Category("Behavior")
        ]
        public MarkupExtension ItemsCanSnapToThisItem_Source {
            get { return GetSource_(DiagramContainer.ItemsCanSnapToThisItemProperty); }
            set { SetSource(DiagramContainer.ItemsCanSnapToThisItemProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "Shape"),
        System.ComponentModel.Category("Appearance")
        ]
        public ContainerShapeDescription Shape {
            // Typed as ContainerShapeDescription and read back through GetValue with that type
            // argument, so the value assigned must be of that type.
            get { return GetValue<ContainerShapeDescription>(DiagramContainer.ShapeProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ShapeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "Shape"),
        System.ComponentModel.Category("Appearance")
        ]
        public MarkupExtension Shape_Source {
            // Route for a shape supplied by an extension, such as a static resource, instead of a
            // literal; it writes the same ShapeProperty key.
            get { return GetSource_(DiagramContainer.ShapeProperty); }
            set { SetSource(DiagramContainer.ShapeProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ShowHeader"),
        System.ComponentModel.Category("Common")
        ]
        public bool ShowHeader {
            // Header visibility flag, separate from the Header text property above; both carry the
            // Common category.
            get { return GetValue<bool>(DiagramContainer.ShowHeaderProperty, typeof(DiagramContainer)); }
            set { SetValue(DiagramContainer.ShowHeaderProperty, value); }
        }
        [
        DXTypedStyleDescription(typeof(DiagramContainer), "ShowHeader"),
        System.ComponentModel.Category("Common")
        ]
        public MarkupExtension ShowHeader_Source {
            // Last _Source member. Like every other one, it reads through GetSource_ and writes
            // through SetSource on the property its typed twin uses.
            get { return GetSource_(DiagramContainer.ShowHeaderProperty); }
            set { SetSource(DiagramContainer.ShowHeaderProperty, value); }
        }
    }
}
