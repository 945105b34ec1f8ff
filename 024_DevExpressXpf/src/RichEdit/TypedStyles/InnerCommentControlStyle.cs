/*
 * A typed style for InnerCommentControl built on RichEditControlStyle. It adds the IsTemplatePart
 * flag in two forms, as a bool value property and as a MarkupExtension source, both keyed by
 * InnerCommentControl.IsTemplatePartProperty.
 */
using System;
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
    public class InnerCommentControlStyle : RichEditControlStyle {
        protected override Type GetTargetType() { return typeof(InnerCommentControl); }
        /// <summary>
        /// Carries no Browsable or EditorBrowsable attribute, so it stays visible in designers and
        /// IntelliSense. Setting true calls SetValue(IsTemplatePartProperty, true); reading returns
        /// GetValue&lt;bool&gt; for the same key.
        /// </summary>
        [DXTypedStyleDescription(typeof(InnerCommentControl), "IsTemplatePart")]
        public bool IsTemplatePart { 
            get { return GetValue<bool>(InnerCommentControl.IsTemplatePartProperty, typeof(InnerCommentControl)); }
            set { SetValue(InnerCommentControl.IsTemplatePartProperty, value); }
        }
        /// <summary>
        /// Takes a MarkupExtension, such as a Binding, for the same flag in place of a literal
        /// bool.
        /// </summary>
        [DXTypedStyleDescription(typeof(InnerCommentControl), "IsTemplatePart")]
        public MarkupExtension IsTemplatePart_Source {
            get { return GetSource_(InnerCommentControl.IsTemplatePartProperty); }
            set { SetSource(InnerCommentControl.IsTemplatePartProperty, value); }
        }
    }
}
