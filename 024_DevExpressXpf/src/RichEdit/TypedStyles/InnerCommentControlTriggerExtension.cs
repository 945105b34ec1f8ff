/*
 * The trigger-side counterpart of InnerCommentControlStyle, built on
 * RichEditControlTriggerExtension. It exposes IsTemplatePart only as a bool value property, with
 * no _Source twin.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.RichEdit;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Internal;
using DevExpress.Xpf.TypedStyles;


namespace DevExpress.Xpf.RichEdit.TypedStyles {
    public class InnerCommentControlTriggerExtension : RichEditControlTriggerExtension {
        /// <summary>
        /// Reads through GetValue&lt;bool&gt; with InnerCommentControl as the owner type, and
        /// writes through SetValue on the same dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(InnerCommentControl), "IsTemplatePart")]
        public bool IsTemplatePart { 
            get { return GetValue<bool>(InnerCommentControl.IsTemplatePartProperty, typeof(InnerCommentControl)); }
            set { SetValue(InnerCommentControl.IsTemplatePartProperty, value); }
        }
    }
}
