/*
 * A typed style for Annotation that exposes each Annotation dependency property twice. One member
 * is typed: its getter calls GetValue<T> with typeof(Annotation), and its setter calls SetValue.
 * The other is a _Source twin that takes a MarkupExtension through GetSource_ and SetSource. Both
 * members of a pair pass the same Annotation property identifier, so they address one style entry.
 * GetTargetType replaces the target inherited from ChartElementStyle with Annotation. Every member
 * carries a Behavior, Appearance or Navigation category.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationStyle : ChartElementStyle {
        #region dxtpl:
        /// <summary>
        /// Returns Annotation as the style's target, overriding the ChartElement target that
        /// ChartElementStyle sets.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(Annotation);
        }
        #endregion dxtpl:

        /// <summary>
        /// The getter passes typeof(Annotation) along with the property key, while the setter
        /// passes only the key and the value; every typed pair in this class follows that pattern.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "AnchorPoint")]
        [Category("Behavior")]
        public AnnotationAnchorPoint AnchorPoint { get { return this.GetValue<AnnotationAnchorPoint>(Annotation.AnchorPointProperty, typeof(Annotation)); } set { SetValue(Annotation.AnchorPointProperty, value); } }

        /// <summary>
        /// The markup-extension form of AnchorPoint. The getter returns whatever GetSource_ yields
        /// for Annotation.AnchorPointProperty, and the setter hands the extension to SetSource
        /// under that same key.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "AnchorPoint")]
        public System.Windows.Markup.MarkupExtension AnchorPoint_Source { get { return GetSource_(Annotation.AnchorPointProperty); } set { SetSource(Annotation.AnchorPointProperty, value); } }

        /// <summary>
        /// Angle is a plain double with no range or unit check here, so any value, including NaN or
        /// a negative angle, goes straight to SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Angle")]
        [Category("Behavior")]
        public double Angle { get { return this.GetValue<double>(Annotation.AngleProperty, typeof(Annotation)); } set { SetValue(Annotation.AngleProperty, value); } }
        [DXTypedStyleDescription(typeof(Annotation), "Angle")]
        [Category("Behavior")]
        public System.Windows.Markup.MarkupExtension Angle_Source { get { return GetSource_(Annotation.AngleProperty); } set { SetSource(Annotation.AngleProperty, value); } }

        /// <summary>
        /// Listed under Appearance, like Margin, while the content and anchoring members sit under
        /// Behavior.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "BorderStyle")]
        [Category("Appearance")]
        public LineStyle BorderStyle { get { return this.GetValue<LineStyle>(Annotation.BorderStyleProperty, typeof(Annotation)); } set { SetValue(Annotation.BorderStyleProperty, value); } }
        [DXTypedStyleDescription(typeof(Annotation), "BorderStyle")]
        [Category("Appearance")]
        public System.Windows.Markup.MarkupExtension BorderStyle_Source { get { return GetSource_(Annotation.BorderStyleProperty); } set { SetSource(Annotation.BorderStyleProperty, value); } }

        /// <summary>
        /// Typed as object, so any value, null included, reaches SetValue with no check in this
        /// class.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Content")]
        [Category("Behavior")]
        public object Content { get { return this.GetValue<object>(Annotation.ContentProperty, typeof(Annotation)); } set { SetValue(Annotation.ContentProperty, value); } }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "Content")]
        public System.Windows.Markup.MarkupExtension Content_Source { get { return GetSource_(Annotation.ContentProperty); } set { SetSource(Annotation.ContentProperty, value); } }

        /// <summary>
        /// ContentTemplate and Content are stored under separate Annotation keys, so setting one
        /// here leaves the other as it was.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "ContentTemplate")]
        [Category("Behavior")]
        public DataTemplate ContentTemplate { get { return this.GetValue<DataTemplate>(Annotation.ContentTemplateProperty, typeof(Annotation)); } set { SetValue(Annotation.ContentTemplateProperty, value); } }
        [DXTypedStyleDescription(typeof(Annotation), "ContentTemplate")]
        [Category("Behavior")]
        public System.Windows.Markup.MarkupExtension ContentTemplate_Source { get { return GetSource_(Annotation.ContentTemplateProperty); } set { SetSource(Annotation.ContentTemplateProperty, value); } }

        /// <summary>
        /// A bool pair shaped like the Runtime flags below, but grouped under Behavior rather than
        /// Navigation.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "LabelMode")]
        [Category("Behavior")]
        public bool LabelMode { get { return this.GetValue<bool>(Annotation.LabelModeProperty, typeof(Annotation)); } set { SetValue(Annotation.LabelModeProperty, value); } }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "LabelMode")]
        public System.Windows.Markup.MarkupExtension LabelMode_Source { get { return GetSource_(Annotation.LabelModeProperty); } set { SetSource(Annotation.LabelModeProperty, value); } }

        /// <summary>
        /// The order of the Category and DXTypedStyleDescription attributes differs between pairs
        /// here (compare Margin and Margin_Source); C# attaches attributes regardless of their
        /// order.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Margin")]
        [Category("Appearance")]
        public Thickness Margin { get { return this.GetValue<Thickness>(Annotation.MarginProperty, typeof(Annotation)); } set { SetValue(Annotation.MarginProperty, value); } }
        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(Annotation), "Margin")]
        public System.Windows.Markup.MarkupExtension Margin_Source { get { return GetSource_(Annotation.MarginProperty); } set { SetSource(Annotation.MarginProperty, value); } }

        /// <summary>
        /// The four Runtime flags (anchoring, moving, resizing and rotation) form the Navigation
        /// group; each is a bool pair keyed on its own Annotation property.
        /// </summary>
        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeAnchoring")]
        public bool RuntimeAnchoring { get { return this.GetValue<bool>(Annotation.RuntimeAnchoringProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeAnchoringProperty, value); } }
        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeAnchoring")]
        public System.Windows.Markup.MarkupExtension RuntimeAnchoring_Source { get { return GetSource_(Annotation.RuntimeAnchoringProperty); } set { SetSource(Annotation.RuntimeAnchoringProperty, value); } }

        [DXTypedStyleDescription(typeof(Annotation), "RuntimeMoving")]
        [Category("Navigation")]
        public bool RuntimeMoving { get { return this.GetValue<bool>(Annotation.RuntimeMovingProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeMovingProperty, value); } }
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeMoving")]
        [Category("Navigation")]
        public System.Windows.Markup.MarkupExtension RuntimeMoving_Source { get { return GetSource_(Annotation.RuntimeMovingProperty); } set { SetSource(Annotation.RuntimeMovingProperty, value); } }

        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeResizing")]
        public bool RuntimeResizing { get { return this.GetValue<bool>(Annotation.RuntimeResizingProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeResizingProperty, value); } }
        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeResizing")]
        public System.Windows.Markup.MarkupExtension RuntimeResizing_Source { get { return GetSource_(Annotation.RuntimeResizingProperty); } set { SetSource(Annotation.RuntimeResizingProperty, value); } }

        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeRotation")]
        public bool RuntimeRotation { get { return this.GetValue<bool>(Annotation.RuntimeRotationProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeRotationProperty, value); } }
        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeRotation")]
        public System.Windows.Markup.MarkupExtension RuntimeRotation_Source { get { return GetSource_(Annotation.RuntimeRotationProperty); } set { SetSource(Annotation.RuntimeRotationProperty, value); } }

        /// <summary>
        /// Takes an AnnotationShapePosition value; as with AnchorPoint, the style passes it to
        /// SetValue without inspecting it.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "ShapePosition")]
        [Category("Behavior")]
        public AnnotationShapePosition ShapePosition { get { return this.GetValue<AnnotationShapePosition>(Annotation.ShapePositionProperty, typeof(Annotation)); } set { SetValue(Annotation.ShapePositionProperty, value); } }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "ShapePosition")]
        public System.Windows.Markup.MarkupExtension ShapePosition_Source { get { return GetSource_(Annotation.ShapePositionProperty); } set { SetSource(Annotation.ShapePositionProperty, value); } }

        /// <summary>
        /// The last pair in the class. A new Annotation property would follow the same shape: a
        /// typed member plus a _Source twin sharing one key.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Visible")]
        [Category("Behavior")]
        public bool Visible { get { return this.GetValue<bool>(Annotation.VisibleProperty, typeof(Annotation)); } set { SetValue(Annotation.VisibleProperty, value); } }
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "Visible")]
        public System.Windows.Markup.MarkupExtension Visible_Source { get { return GetSource_(Annotation.VisibleProperty); } set { SetSource(Annotation.VisibleProperty, value); } }
    }
}
