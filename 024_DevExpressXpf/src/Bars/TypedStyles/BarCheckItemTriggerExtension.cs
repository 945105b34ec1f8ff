/*
 * Extends the button item trigger with the four BarCheckItem properties that BarCheckItemStyle
 * also wraps, as plain typed conditions. It has none of the _Source companions and no
 * CheckedChanged event, so each condition is given only through these typed properties. Getters
 * and setters pass each dependency property, with BarCheckItem as owner, to the inherited GetValue
 * and SetValue.
 */
namespace DevExpress.Xpf.Bars.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using DevExpress.Utils;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.LayoutControl;
    using System.Windows.Media.Animation;
    using DevExpress.Xpf.Core;
    using DevExpress.Xpf.Core.Internal;
    using DevExpress.Xpf.Core.ConditionalFormatting;
    using DevExpress.Xpf.TypedStyles;

    
    /// <summary>Provides a typed trigger for the <see cref="BarCheckItem"/> class.</summary>
    public class BarCheckItemTriggerExtension : BarButtonItemTriggerExtension {
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "AllowUncheckInGroup")]
        public bool AllowUncheckInGroup {
            get { return GetValue<bool>(BarCheckItem.AllowUncheckInGroupProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.AllowUncheckInGroupProperty, value); }
        }

        /// <summary>
        /// GroupIndex is passed on as an int with no range check here.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "GroupIndex")]
        public int GroupIndex {
            get { return GetValue<int>(BarCheckItem.GroupIndexProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.GroupIndexProperty, value); }
        }

        /// <summary>
        /// Typed bool?, so null can be named as a condition value distinct from false.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsChecked")]
        public System.Nullable<bool> IsChecked {
            get { return GetValue<System.Nullable<bool>>(BarCheckItem.IsCheckedProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.IsCheckedProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItem), "IsThreeState")]
        public bool IsThreeState {
            get { return GetValue<bool>(BarCheckItem.IsThreeStateProperty, typeof(DevExpress.Xpf.Bars.BarCheckItem)); }
            set { SetValue(BarCheckItem.IsThreeStateProperty, value); }
        }
    }
}
