/*
 * The trigger-side base for the document source providers, built on
 * DXDesignTimeControlTriggerExtension. It offers Source and also DocumentSource, a
 * RichEditDocumentSource value read and written through DocumentSourceProperty, which the matching
 * style does not expose. Every format-specific trigger extension here inherits both unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Utils;


namespace DevExpress.Xpf.RichEdit.TypedStyles {
    public class RichEditDocumentSourceProviderTriggerExtension : DXDesignTimeControlTriggerExtension {
        /// <summary>
        /// Same SourceProperty key as the style side, but with no _Source twin.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditDocumentSourceProvider), "Source")]
        public object Source { 
            get { return GetValue<object>(RichEditDocumentSourceProvider.SourceProperty, typeof(RichEditDocumentSourceProvider)); }
            set { SetValue(RichEditDocumentSourceProvider.SourceProperty, value); }
        }
        /// <summary>
        /// Present only on the trigger side; its getter passes RichEditDocumentSourceProvider as
        /// the owner type to GetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditDocumentSourceProvider), "DocumentSource")]
        public RichEditDocumentSource DocumentSource { 
            get { return GetValue<RichEditDocumentSource>(RichEditDocumentSourceProvider.DocumentSourceProperty, typeof(RichEditDocumentSourceProvider)); }
            set { SetValue(RichEditDocumentSourceProvider.DocumentSourceProperty, value); }
        }
    }
}
