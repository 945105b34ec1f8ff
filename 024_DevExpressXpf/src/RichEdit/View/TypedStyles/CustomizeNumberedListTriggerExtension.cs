/*
 * An empty DXDialogWindowTriggerExtension subclass that shares its name stem with
 * CustomizeNumberedListStyle; all of its members are inherited.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.View;
using DevExpress.Xpf.RichEdit.TypedStyles;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.Grid;


namespace DevExpress.Xpf.RichEdit.View.TypedStyles {
    /// <summary>
    /// Overrides nothing and declares nothing, so it carries no reference to CustomizeNumberedList
    /// beyond its name.
    /// </summary>
    public class CustomizeNumberedListTriggerExtension : DXDialogWindowTriggerExtension {
    }
}
