/*
 * An empty subclass of CustomizablePopupMenuBaseTriggerExtension; every member it exposes is
 * inherited unchanged from that base.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.Menu;
using DevExpress.Xpf.Bars.TypedStyles;
namespace DevExpress.Xpf.RichEdit.Menu.TypedStyles {
    public class RichEditPopupMenuTriggerExtension : CustomizablePopupMenuBaseTriggerExtension {
    }
}
