/*
 * Adds SpinButton's StartInterval to the RepeatButton trigger extension, reading with
 * GetValue<int> and writing with SetValue on SpinButton.StartIntervalProperty. Delay and Interval
 * come from the base, and there is no _Source twin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Primitives.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Editors.TypedStyles {
    public class SpinButtonTriggerExtension : RepeatButtonTriggerExtension {
        [DXTypedStyleDescription(typeof(SpinButton), "StartInterval")]
        public int StartInterval { get { return GetValue<int>(SpinButton.StartIntervalProperty, typeof(SpinButton)); } set { SetValue(SpinButton.StartIntervalProperty, value); } }
    }
}
