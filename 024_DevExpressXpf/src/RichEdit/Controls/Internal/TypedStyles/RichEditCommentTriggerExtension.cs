/*
 * The trigger-side counterpart of RichEditCommentStyle, deriving from
 * RichEditElementTriggerExtension. It exposes MoreButtonVisibility and RootRenderTransform as
 * typed value properties over the RichEditComment dependency properties. It has no _Source
 * properties, so only literal values can be passed through it.
 */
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
    public class RichEditCommentTriggerExtension : RichEditElementTriggerExtension {
        /// <summary>
        /// Hidden from editors like its style-side twin; get and set both address
        /// RichEditComment.MoreButtonVisibilityProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "MoreButtonVisibility")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Windows.Visibility MoreButtonVisibility { 
            get { return GetValue<System.Windows.Visibility>(RichEditComment.MoreButtonVisibilityProperty, typeof(RichEditComment)); }
            set { SetValue(RichEditComment.MoreButtonVisibilityProperty, value); }
        }
        /// <summary>
        /// Reads and writes RootRenderTransformProperty, with RichEditComment passed as the owner
        /// type.
        /// </summary>
        [DXTypedStyleDescription(typeof(RichEditComment), "RootRenderTransform")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public System.Windows.Media.Transform RootRenderTransform { 
            get { return GetValue<System.Windows.Media.Transform>(RichEditComment.RootRenderTransformProperty, typeof(RichEditComment)); }
            set { SetValue(RichEditComment.RootRenderTransformProperty, value); }
        }
    }
}
