/*
 * An empty trigger extension that adds nothing to UserControlTriggerExtension, so every member it
 * offers is inherited unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using DevExpress.XtraRichEdit.Forms.TypedStyles;
namespace DevExpress.XtraRichEdit.Forms.TypedStyles {
    public class TableCellOptionsFormControlTriggerExtension : UserControlTriggerExtension {
    }
}
