/*
 * The trigger-side mirror of AnnotationStyle, with the same thirteen Annotation properties, types
 * and categories. Each property is read by GetValue<T> with typeof(Annotation) and written by
 * SetValue under the matching Annotation property key. Unlike the style, it has no _Source
 * members, so no MarkupExtension form is offered for any of them.
 */
using System.ComponentModel;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Controls.TypedStyles;
using System.Windows.Controls.Primitives.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationTriggerExtension : ChartElementTriggerExtension {
        /// <summary>
        /// Keyed on Annotation.AnchorPointProperty exactly as AnnotationStyle.AnchorPoint is;
        /// renaming or retyping one without the other lets the style and the trigger drift apart.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "AnchorPoint")]
        public AnnotationAnchorPoint AnchorPoint { get { return this.GetValue<AnnotationAnchorPoint>(Annotation.AnchorPointProperty, typeof(Annotation)); } set { SetValue(Annotation.AnchorPointProperty, value); } }

        /// <summary>
        /// Angle passes to SetValue unchecked, as in the style.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Angle")]
        [Category("Behavior")]
        public double Angle { get { return this.GetValue<double>(Annotation.AngleProperty, typeof(Annotation)); } set { SetValue(Annotation.AngleProperty, value); } }

        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(Annotation), "BorderStyle")]
        public LineStyle BorderStyle { get { return this.GetValue<LineStyle>(Annotation.BorderStyleProperty, typeof(Annotation)); } set { SetValue(Annotation.BorderStyleProperty, value); } }

        /// <summary>
        /// Typed as object, so any value, null included, reaches SetValue unchecked.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Content")]
        [Category("Behavior")]
        public object Content { get { return this.GetValue<object>(Annotation.ContentProperty, typeof(Annotation)); } set { SetValue(Annotation.ContentProperty, value); } }
        /// <summary>
        /// Written with the full System.Windows.DataTemplate name because this file does not import
        /// System.Windows; it is the same DataTemplate type used in AnnotationStyle.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "ContentTemplate")]
        public System.Windows.DataTemplate ContentTemplate { get { return this.GetValue<System.Windows.DataTemplate>(Annotation.ContentTemplateProperty, typeof(Annotation)); } set { SetValue(Annotation.ContentTemplateProperty, value); } }

        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(Annotation), "LabelMode")]
        public bool LabelMode { get { return this.GetValue<bool>(Annotation.LabelModeProperty, typeof(Annotation)); } set { SetValue(Annotation.LabelModeProperty, value); } }

        /// <summary>
        /// Also fully qualified as System.Windows.Thickness, for the same missing import.
        /// </summary>
        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(Annotation), "Margin")]
        public System.Windows.Thickness Margin { get { return this.GetValue<System.Windows.Thickness>(Annotation.MarginProperty, typeof(Annotation)); } set { SetValue(Annotation.MarginProperty, value); } }

        /// <summary>
        /// The Runtime flags keep the Navigation category used in AnnotationStyle, and each bool is
        /// stored under its own Annotation property.
        /// </summary>
        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeAnchoring")]
        public bool RuntimeAnchoring { get { return this.GetValue<bool>(Annotation.RuntimeAnchoringProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeAnchoringProperty, value); } }

        [DXTypedStyleDescription(typeof(Annotation), "RuntimeMoving")]
        [Category("Navigation")]
        public bool RuntimeMoving { get { return this.GetValue<bool>(Annotation.RuntimeMovingProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeMovingProperty, value); } }

        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeResizing")]
        public bool RuntimeResizing { get { return this.GetValue<bool>(Annotation.RuntimeResizingProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeResizingProperty, value); } }

        [Category("Navigation")]
        [DXTypedStyleDescription(typeof(Annotation), "RuntimeRotation")]
        public bool RuntimeRotation { get { return this.GetValue<bool>(Annotation.RuntimeRotationProperty, typeof(Annotation)); } set { SetValue(Annotation.RuntimeRotationProperty, value); } }

        [DXTypedStyleDescription(typeof(Annotation), "ShapePosition")]
        [Category("Behavior")]
        public AnnotationShapePosition ShapePosition { get { return this.GetValue<AnnotationShapePosition>(Annotation.ShapePositionProperty, typeof(Annotation)); } set { SetValue(Annotation.ShapePositionProperty, value); } }

        /// <summary>
        /// Visible ends the list. A property added to AnnotationStyle needs a matching member here
        /// if triggers are to set it too.
        /// </summary>
        [DXTypedStyleDescription(typeof(Annotation), "Visible")]
        [Category("Behavior")]
        public bool Visible { get { return this.GetValue<bool>(Annotation.VisibleProperty, typeof(Annotation)); } set { SetValue(Annotation.VisibleProperty, value); } }
    }
}
