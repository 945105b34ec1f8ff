/*
 * Supplies a typed style that reuses everything from BarButtonItemLinkControlStyle and changes
 * only the reported target type, to BarCheckItemLinkControl.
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

    
    /// <summary>Provides a typed style for the <see cref="BarCheckItemLinkControl"/> class.</summary>
    public class BarCheckItemLinkControlStyle : BarButtonItemLinkControlStyle {
        /// <summary>
        /// This override sits lowest in the chain BarItemLinkControlStyle,
        /// BarButtonItemLinkControlStyle, this class. Virtual dispatch therefore returns
        /// BarCheckItemLinkControl here, even though the inherited wrappers name BarItemLinkControl
        /// properties.
        /// </summary>
        protected override Type GetTargetType() {
             return typeof(DevExpress.Xpf.Bars.BarCheckItemLinkControl);
        }
    }
}
