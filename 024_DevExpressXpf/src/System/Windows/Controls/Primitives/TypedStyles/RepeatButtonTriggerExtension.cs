/*
 * Gives triggers typed int access to RepeatButton's Delay and Interval, using GetValue<int> and
 * SetValue on the matching dependency properties. It builds on ButtonBaseTriggerExtension and has
 * none of the _Source twins that RepeatButtonStyle has.
 */
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using DevExpress.Xpf.TypedStyles;
namespace System.Windows.Controls.Primitives.TypedStyles
{
    /// <summary>
    /// The attributes repeat those on RepeatButtonStyle word for word. Both values are in
    /// milliseconds, and the descriptions require them to be non-negative.
    /// </summary>
    public class RepeatButtonTriggerExtension : ButtonBaseTriggerExtension {
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, the \"System.Windows.Controls.Primitives.RepeatButton\"  waits while it is pressed before it starts repeating. The value must be non-negative.  ")]
        public int Delay { get { return GetValue<int>(RepeatButton.DelayProperty, typeof(RepeatButton)); } set { SetValue(RepeatButton.DelayProperty, value); } }
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, between repeats once repeating starts. The value must be non-negative.  ")]
        public int Interval { get { return GetValue<int>(RepeatButton.IntervalProperty, typeof(RepeatButton)); } set { SetValue(RepeatButton.IntervalProperty, value); } }
    }
}
