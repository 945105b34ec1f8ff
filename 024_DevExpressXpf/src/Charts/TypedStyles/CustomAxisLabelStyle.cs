/*
 * Exposes the Content, Value and Visible dependency properties of CustomAxisLabel as typed style
 * members. Each one has a _Source twin that takes a MarkupExtension instead of a literal. Plain
 * members go through the inherited GetValue<T> and SetValue, and the twins go through GetSource_
 * and SetSource. GetTargetType reports CustomAxisLabel, and the base class is
 * ChartNonVisualElementStyle, not a visual-element style.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System.Xaml;
using DevExpress.Xpf.Charts;
using System.Windows.Markup;
using DevExpress.Xpf.Editors.ExpressionEditor;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class CustomAxisLabelStyle : ChartNonVisualElementStyle {
        /// <summary>
        /// Binds this style to CustomAxisLabel, the type that owns ContentProperty, ValueProperty
        /// and VisibleProperty.
        /// </summary>
        protected override Type GetTargetType() { return typeof(CustomAxisLabel); }
        /// <summary>
        /// Content is typed object, so the compiler puts no limit on what is assigned, whether that
        /// is text, an element or null.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Content"), Category("Common")]
        public object Content { get { return GetValue<object>(CustomAxisLabel.ContentProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.ContentProperty, value); } }
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Content"), Category("Common")]
        public MarkupExtension Content_Source { get { return GetSource_(CustomAxisLabel.ContentProperty); } set { SetSource(CustomAxisLabel.ContentProperty, value); } }
        /// <summary>
        /// Value is also typed object; this member forwards it unchanged, whatever its type.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Value"), Category("Behavior")]
        public object Value { get { return GetValue<object>(CustomAxisLabel.ValueProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.ValueProperty, value); } }
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Value"), Category("Behavior")]
        public MarkupExtension Value_Source { get { return GetSource_(CustomAxisLabel.ValueProperty); } set { SetSource(CustomAxisLabel.ValueProperty, value); } }
        /// <summary>
        /// Visible is a bool, unlike the two object members above, so assigning null to it fails at
        /// compile time.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(CustomAxisLabel.VisibleProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.VisibleProperty, value); } }
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Visible"), Category("Behavior")]
        public MarkupExtension Visible_Source { get { return GetSource_(CustomAxisLabel.VisibleProperty); } set { SetSource(CustomAxisLabel.VisibleProperty, value); } }
    }
}
