/*
 * Narrows RichEditDocumentSourceProviderStyle to DocRichEditDocumentSourceProvider by overriding
 * GetTargetType alone. Source and Source_Source come unchanged from that base.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Utils;


namespace DevExpress.Xpf.RichEdit.TypedStyles {
    public class DocRichEditDocumentSourceProviderStyle : RichEditDocumentSourceProviderStyle {
        protected override Type GetTargetType() { return typeof(DocRichEditDocumentSourceProvider); }
    }
}
