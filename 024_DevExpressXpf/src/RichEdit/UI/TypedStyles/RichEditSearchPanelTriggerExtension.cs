/*
 * The trigger-side counterpart of RichEditSearchPanelStyle, built on SearchPanelTriggerExtension.
 * It exposes only the RichEditControl value property, with no _Source twin.
 */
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
    public class RichEditSearchPanelTriggerExtension : SearchPanelTriggerExtension {
        /// <summary>
        /// Getter and setter both use RichEditSearchPanel.RichEditControlProperty, the same key as
        /// the style side.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditSearchPanel), "RichEditControl")]
        public DevExpress.Xpf.RichEdit.RichEditControl RichEditControl { 
            get { return GetValue<DevExpress.Xpf.RichEdit.RichEditControl>(RichEditSearchPanel.RichEditControlProperty, typeof(RichEditSearchPanel)); }
            set { SetValue(RichEditSearchPanel.RichEditControlProperty, value); }
        }
    }
}
