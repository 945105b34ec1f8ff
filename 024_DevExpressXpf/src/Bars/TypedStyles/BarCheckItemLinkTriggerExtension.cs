/*
 * Extends the button link trigger with two conditions, BarCheckItemLink's checked state and its
 * three-state flag. Each wrapper hands the dependency property and its owner type to the inherited
 * GetValue and SetValue, so the class holds no state of its own. Unlike the style classes, it has
 * no GetTargetType override and no markup-extension companion.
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

    
    /// <summary>Provides a typed trigger for the <see cref="BarCheckItemLink"/> class.</summary>
    public class BarCheckItemLinkTriggerExtension : BarButtonItemLinkTriggerExtension {
        /// <summary>
        /// The getter is typed bool?, so null comes back as its own value rather than as false.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItemLink), "IsChecked")]
        public System.Nullable<bool> IsChecked {
            get { return GetValue<System.Nullable<bool>>(BarCheckItemLink.IsCheckedProperty, typeof(DevExpress.Xpf.Bars.BarCheckItemLink)); }
            set { SetValue(BarCheckItemLink.IsCheckedProperty, value); }
        }

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Bars.BarCheckItemLink), "IsThreeState")]
        public bool IsThreeState {
            get { return GetValue<bool>(BarCheckItemLink.IsThreeStateProperty, typeof(DevExpress.Xpf.Bars.BarCheckItemLink)); }
            set { SetValue(BarCheckItemLink.IsThreeStateProperty, value); }
        }
    }
}
