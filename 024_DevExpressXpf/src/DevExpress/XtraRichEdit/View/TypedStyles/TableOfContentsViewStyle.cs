/*
 * Ties a dialog-window typed style to TableOfContentsView. The class derives from
 * DXDialogWindowStyle and overrides only GetTargetType, so the properties it can set are the
 * inherited dialog-window ones, now aimed at TableOfContentsView. Its trigger-side counterpart,
 * TableOfContentsViewTriggerExtension, is built the same way on DXDialogWindowTriggerExtension and
 * declares nothing either.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Import;
using DevExpress.XtraRichEdit.Import.Doc;
using DevExpress.XtraRichEdit.Import.OpenXml;
using DevExpress.XtraRichEdit.Import.Rtf;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Services;
using DevExpress.XtraRichEdit.Services.Implementation;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model.History;
using DevExpress.XtraRichEdit.Forms.Skins;
using DevExpress.XtraRichEdit.Utils;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Native;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.XtraRichEdit.Commands.Outline;
using DevExpress.XtraRichEdit.Commands.Forms;
using DevExpress.XtraRichEdit.InplaceEditor;
using DevExpress.XtraRichEdit.Utils.Internal;
using DevExpress.XtraRichEdit.Menu;
using DevExpress.XtraRichEdit.UI;
using DevExpress.XtraRichEdit.Printing.ViewInfo;
using DevExpress.XtraRichEdit.Commands.Insert;
using DevExpress.Xpf.Printing;
using DevExpress.Utils.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Utils;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Controls;
using DevExpress.Xpf.Controls.IME;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.CodedUISupport;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.Core.DataSources.Native;
using DevExpress.Xpf.Core.ServerMode;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.Serialization.StyleCompiler;
using DevExpress.Xpf.Core.Serialization.XmlSerializers.Attributes;
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.Core.XamlConstructGenerators;
using DevExpress.Xpf.Editors.Internal;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.RichEdit.Controls;
using DevExpress.Xpf.RichEdit.Forms;
using DevExpress.Xpf.RichEdit.Native;
using DevExpress.Xpf.RichEdit.UI;


namespace DevExpress.XtraRichEdit.View.TypedStyles {
    /// <summary>
    /// Adds no members, so only the DXDialogWindowStyle properties are available. A property
    /// specific to TableOfContentsView would need a typed wrapper over that view's dependency
    /// property, in the GetValue/SetValue and _Source pattern of RichEditCommentControlStyle.
    /// </summary>
    public class TableOfContentsViewStyle : DXDialogWindowStyle {
        /// <summary>
        /// This return value is all that separates the class from its base. Returning another view
        /// type retargets the style and leaves every inherited setter untouched.
        /// </summary>
        protected override Type GetTargetType() { return typeof(TableOfContentsView); }
    }
}
