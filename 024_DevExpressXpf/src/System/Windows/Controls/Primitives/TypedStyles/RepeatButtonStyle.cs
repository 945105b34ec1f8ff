/*
 * Exposes RepeatButton's Delay and Interval as typed int properties on a style aimed at
 * RepeatButton, building on ButtonBaseStyle. Each has a MarkupExtension _Source twin over the same
 * dependency property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.TypedStyles;
namespace System.Windows.Controls.Primitives.TypedStyles
{
    public class RepeatButtonStyle : ButtonBaseStyle {
        protected override Type GetTargetType() { return typeof(RepeatButton); }
        /// <summary>
        /// Delay is the wait before repeating begins and Interval is the gap between repeats, both
        /// in milliseconds. For example, with Delay 500 and Interval 50, a held button first
        /// repeats after half a second and then about twenty times a second.
        /// </summary>
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, the \"System.Windows.Controls.Primitives.RepeatButton\"  waits while it is pressed before it starts repeating. The value must be non-negative.  ")]
        public int Delay { get { return GetValue<int>(RepeatButton.DelayProperty, typeof(RepeatButton)); } set { SetValue(RepeatButton.DelayProperty, value); } }
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, the \"System.Windows.Controls.Primitives.RepeatButton\"  waits while it is pressed before it starts repeating. The value must be non-negative.  ")]
                public System.Windows.Markup.MarkupExtension Delay_Source { get { return GetSource_(RepeatButton.DelayProperty); } set { SetSource(RepeatButton.DelayProperty, value); } }
        /// <summary>
        /// Interval and Interval_Source carry the same Description text, as the Delay pair does, so
        /// both members of a pair read alike in a property grid.
        /// </summary>
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, between repeats once repeating starts. The value must be non-negative.  ")]
        public int Interval { get { return GetValue<int>(RepeatButton.IntervalProperty, typeof(RepeatButton)); } set { SetValue(RepeatButton.IntervalProperty, value); } }
        [System.ComponentModel.Category("Behavior"), System.ComponentModel.Description("Gets or sets the amount of time, in milliseconds, between repeats once repeating starts. The value must be non-negative.  ")]
                public System.Windows.Markup.MarkupExtension Interval_Source { get { return GetSource_(RepeatButton.IntervalProperty); } set { SetSource(RepeatButton.IntervalProperty, value); } }
    }
}
