/*
 * A typed style for the CustomizeOutlineNumberedList dialog, derived from DXDialogWindowStyle with
 * GetTargetType as its only override.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.View;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.RichEdit.TypedStyles;


namespace DevExpress.Xpf.RichEdit.View.TypedStyles {
    /// <summary>
    /// Declares no properties, so only inherited dialog-window settings apply. Its trigger-side
    /// twin is CustomizeOutlineNumberedListTriggerExtension.
    /// </summary>
    public class CustomizeOutlineNumberedListStyle : DXDialogWindowStyle {
        protected override Type GetTargetType() { return typeof(CustomizeOutlineNumberedList); }
    }
}
