/*
 * The trigger form of CustomAxisLabelStyle, built on ChartNonVisualElementTriggerExtension. It
 * keeps the typed Content, Value and Visible members, each reading through GetValue<T> and writing
 * through SetValue with the matching CustomAxisLabel dependency property. It has no _Source
 * members.
 */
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
    public class CustomAxisLabelTriggerExtension : ChartNonVisualElementTriggerExtension {
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Content"), Category("Common")]
        public object Content { get { return GetValue<object>(CustomAxisLabel.ContentProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.ContentProperty, value); } }
        /// <summary>
        /// Typed object in the same way as in the style class, so the trigger accepts a value of
        /// any type here.
        /// </summary>
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Value"), Category("Behavior")]
        public object Value { get { return GetValue<object>(CustomAxisLabel.ValueProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.ValueProperty, value); } }
        [DXTypedStyleDescription(typeof(CustomAxisLabel), "Visible"), Category("Behavior")]
        public bool Visible { get { return GetValue<bool>(CustomAxisLabel.VisibleProperty, typeof(CustomAxisLabel)); } set { SetValue(CustomAxisLabel.VisibleProperty, value); } }
    }
}
