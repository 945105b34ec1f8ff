/*
 * An empty trigger extension over ContentControlTriggerExtension, and the base from which
 * RichEditCommentTriggerExtension derives.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.Controls.Internal;
namespace DevExpress.Xpf.RichEdit.Controls.Internal.TypedStyles {
    public class RichEditElementTriggerExtension : ContentControlTriggerExtension {
    }
}
