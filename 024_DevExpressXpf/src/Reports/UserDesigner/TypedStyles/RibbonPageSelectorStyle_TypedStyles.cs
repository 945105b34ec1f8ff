/*
 * Provides two typed wrappers over RibbonPageSelector's RibbonProperty: a ControlStyle aimed at
 * RibbonPageSelector and a ControlTriggerExtension for triggers. Both read and write through the
 * inherited GetValue<T> and SetValue, and only the style adds a MarkupExtension-typed twin that
 * goes through GetSource_ and SetSource.
 */
#pragma warning disable 1591


namespace DevExpress.Xpf.Reports.UserDesigner.TypedStyles {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using system = System;
    using DevExpress.XtraPrinting.Drawing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using System.Windows.Controls.TypedStyles;

    
    public class RibbonPageSelectorStyle : ControlStyle {
        /// <summary>
        /// Returns RibbonPageSelector, the same owner type that every property in this class passes
        /// to its description attribute and to GetValue.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(RibbonPageSelector);
        }
        
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(RibbonPageSelector), "Ribbon")]
        public DevExpress.Xpf.Ribbon.RibbonControl Ribbon {
            get {
                return GetValue<DevExpress.Xpf.Ribbon.RibbonControl>(RibbonPageSelector.RibbonProperty, typeof(RibbonPageSelector));
            }
            set {
                SetValue(RibbonPageSelector.RibbonProperty, value);
            }
        }

        /// <summary>
        /// Uses the same description name and RibbonProperty as Ribbon, so both members address one
        /// dependency property. Its MarkupExtension type lets a binding or resource reference stand
        /// in for a literal RibbonControl.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(RibbonPageSelector), "Ribbon")]
        public System.Windows.Markup.MarkupExtension Ribbon_Source
        {
            get
            {
                return GetSource_(RibbonPageSelector.RibbonProperty);
            }
            set {
                SetSource(RibbonPageSelector.RibbonProperty, value);
            }
        }
    }
}
namespace DevExpress.Xpf.Reports.UserDesigner.TypedStyles {

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using system = System;
    using DevExpress.XtraPrinting.Drawing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
    using System.Windows.Controls.TypedStyles;

    
    /// <summary>
    /// Has only the typed Ribbon member, with no _Source twin.
    /// </summary>
    public class RibbonPageSelectorTriggerExtension : ControlTriggerExtension {
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(RibbonPageSelector), "Ribbon")]
        public DevExpress.Xpf.Ribbon.RibbonControl Ribbon {
            get {
                return GetValue<DevExpress.Xpf.Ribbon.RibbonControl>(RibbonPageSelector.RibbonProperty, typeof(RibbonPageSelector));
            }
            set {
                SetValue(RibbonPageSelector.RibbonProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
