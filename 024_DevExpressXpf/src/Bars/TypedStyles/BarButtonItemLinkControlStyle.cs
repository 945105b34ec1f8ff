/*
 * Supplies a typed style whose only behaviour of its own is naming BarButtonItemLinkControl as its
 * target type. All of its property wrappers are inherited.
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

    
    /// <summary>Provides a typed style for the <see cref="BarButtonItemLinkControl"/> class.</summary>
    public class BarButtonItemLinkControlStyle : BarItemLinkControlStyle {
        /// <summary>
        /// Overrides the parent's answer, so a virtual call to GetTargetType on this style yields
        /// BarButtonItemLinkControl instead of BarItemLinkControl.
        /// </summary>
        protected override Type GetTargetType() {
             return typeof(DevExpress.Xpf.Bars.BarButtonItemLinkControl);
        }
    }
}
