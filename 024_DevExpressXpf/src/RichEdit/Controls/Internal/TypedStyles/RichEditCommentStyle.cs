/*
 * A typed style for RichEditComment that exposes two of its dependency properties,
 * MoreButtonVisibility and RootRenderTransform, each in two forms. A value property routes through
 * GetValue and SetValue. A _Source property routes a MarkupExtension through GetSource_ and
 * SetSource. Both forms are keyed by the same RichEditComment dependency property. The style
 * derives from RichEditElementStyle, so settings at the RichEditElement level are inherited.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.TypedStyles;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Support;
using DevExpress.Xpf.RichEdit.Controls.Internal;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.RichEdit.Controls.Internal.TypedStyles {
    public class RichEditCommentStyle : RichEditElementStyle {
        /// <summary>
        /// Retargets the inherited RichEditElementStyle at RichEditComment, which is the owner type
        /// of both wrapped dependency properties.
        /// </summary>
        protected override Type GetTargetType() { return typeof(RichEditComment); }
        /// <summary>
        /// The two attributes hide this property from IntelliSense and property grids, but it stays
        /// usable from code. Assigning Visibility.Collapsed calls
        /// SetValue(MoreButtonVisibilityProperty, Collapsed).
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "MoreButtonVisibility")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Windows.Visibility MoreButtonVisibility { 
            get { return GetValue<System.Windows.Visibility>(RichEditComment.MoreButtonVisibilityProperty, typeof(RichEditComment)); }
            set { SetValue(RichEditComment.MoreButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// Uses the same dependency property as MoreButtonVisibility but takes a MarkupExtension,
        /// such as a Binding, in place of a literal Visibility.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "MoreButtonVisibility")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension MoreButtonVisibility_Source {
            get { return GetSource_(RichEditComment.MoreButtonVisibilityProperty); }
            set { SetSource(RichEditComment.MoreButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// A Transform-typed wrapper, read through GetValue with RichEditComment passed as the
        /// owner type.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "RootRenderTransform")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Windows.Media.Transform RootRenderTransform { 
            get { return GetValue<System.Windows.Media.Transform>(RichEditComment.RootRenderTransformProperty, typeof(RichEditComment)); }
            set { SetValue(RichEditComment.RootRenderTransformProperty, value); }
        }
        /// <summary>
        /// Supplies a MarkupExtension for RootRenderTransformProperty in place of a fixed Transform
        /// instance.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "RootRenderTransform")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension RootRenderTransform_Source {
            get { return GetSource_(RichEditComment.RootRenderTransformProperty); }
            set { SetSource(RichEditComment.RootRenderTransformProperty, value); }
        }
    }
}
