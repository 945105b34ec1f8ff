/*
 * An empty UserControlTriggerExtension subclass that shares its name stem with
 * TableOptionsFormControlStyle and declares and overrides nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using DevExpress.XtraRichEdit.Forms.TypedStyles;
namespace DevExpress.XtraRichEdit.Forms.TypedStyles {
    public class TableOptionsFormControlTriggerExtension : UserControlTriggerExtension {
    }
}
