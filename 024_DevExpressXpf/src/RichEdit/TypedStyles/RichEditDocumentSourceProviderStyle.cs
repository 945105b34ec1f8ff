/*
 * The base typed style for the document source providers. It targets
 * RichEditDocumentSourceProvider and exposes that type's Source dependency property as an object
 * value and as a MarkupExtension source. Every format-specific style in this document derives from
 * it and overrides only GetTargetType, so they all share this Source pair.
 */
using System;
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
    public class RichEditDocumentSourceProviderStyle : DXDesignTimeControlStyle {
        protected override Type GetTargetType() { return typeof(RichEditDocumentSourceProvider); }
        /// <summary>
        /// Typed as object, so any value passes through to SetValue with no compile-time type
        /// check.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditDocumentSourceProvider), "Source")]
        public object Source { 
            get { return GetValue<object>(RichEditDocumentSourceProvider.SourceProperty, typeof(RichEditDocumentSourceProvider)); }
            set { SetValue(RichEditDocumentSourceProvider.SourceProperty, value); }
        }
        /// <summary>
        /// Supplies SourceProperty through a MarkupExtension, such as a Binding, in place of a
        /// literal object.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditDocumentSourceProvider), "Source")]
        public MarkupExtension Source_Source {
            get { return GetSource_(RichEditDocumentSourceProvider.SourceProperty); }
            set { SetSource(RichEditDocumentSourceProvider.SourceProperty, value); }
        }
    }
}
