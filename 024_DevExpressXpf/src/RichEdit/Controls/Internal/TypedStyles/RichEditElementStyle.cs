/*
 * A typed style for RichEditElement built on ContentControlStyle. It overrides only GetTargetType,
 * and RichEditCommentStyle derives from it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.Controls.Internal;
namespace DevExpress.Xpf.RichEdit.Controls.Internal.TypedStyles {
    public class RichEditElementStyle : ContentControlStyle {
        protected override System.Type GetTargetType() { return typeof(RichEditElement); }
    }
}
