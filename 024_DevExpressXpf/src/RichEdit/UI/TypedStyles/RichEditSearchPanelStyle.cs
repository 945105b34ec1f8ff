/*
 * A typed style for RichEditSearchPanel on SearchPanelStyle. It adds one RichEditControl reference
 * in two forms, as a value property and as a MarkupExtension source, both keyed by
 * RichEditSearchPanel.RichEditControlProperty.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.RichEdit.UI;
using DevExpress.Xpf.Core.Native.TypedStyles;
using DevExpress.Xpf.TypedStyles;


namespace DevExpress.Xpf.RichEdit.UI.TypedStyles {
    public class RichEditSearchPanelStyle : SearchPanelStyle {
        protected override Type GetTargetType() { return typeof(RichEditSearchPanel); }
        /// <summary>
        /// Uses a fully qualified type name. Unlike the wrappers in RichEditCommentControlStyle,
        /// this pair is not hidden from designers or IntelliSense.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditSearchPanel), "RichEditControl")]
        public DevExpress.Xpf.RichEdit.RichEditControl RichEditControl { 
            get { return GetValue<DevExpress.Xpf.RichEdit.RichEditControl>(RichEditSearchPanel.RichEditControlProperty, typeof(RichEditSearchPanel)); }
            set { SetValue(RichEditSearchPanel.RichEditControlProperty, value); }
        }
        /// <summary>
        /// Lets a MarkupExtension such as a Binding stand in for a fixed control instance on the
        /// same dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditSearchPanel), "RichEditControl")]
        public MarkupExtension RichEditControl_Source {
            get { return GetSource_(RichEditSearchPanel.RichEditControlProperty); }
            set { SetSource(RichEditSearchPanel.RichEditControlProperty, value); }
        }
    }
}
