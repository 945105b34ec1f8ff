/*
 * A typed style for RichEditPopupMenu built on CustomizablePopupMenuBaseStyle. It adds no
 * properties; GetTargetType is its only override.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.Menu;
using DevExpress.Xpf.Bars.TypedStyles;
namespace DevExpress.Xpf.RichEdit.Menu.TypedStyles {
    public class RichEditPopupMenuStyle : CustomizablePopupMenuBaseStyle {
        protected override System.Type GetTargetType() { return typeof(RichEditPopupMenu); }
    }
}
