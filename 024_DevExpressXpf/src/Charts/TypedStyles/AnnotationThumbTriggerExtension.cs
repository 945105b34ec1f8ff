/*
 * Trigger counterpart of AnnotationThumbStyle. On top of ThumbTriggerExtension's IsDragging, it
 * adds the hidden Annotation property over AnnotationThumb.AnnotationProperty, with no
 * markup-extension source variant.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Controls.Primitives;
using System.Windows.Controls.Primitives.TypedStyles;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationThumbTriggerExtension : ThumbTriggerExtension {
        /// <summary>
        /// Same key and hiding attributes as AnnotationThumbStyle.Annotation; change the two
        /// together.
        /// </summary>
        [DXTypedStyleDescription(typeof(AnnotationThumb), "Annotation")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public Annotation Annotation { get { return this.GetValue<Annotation>(AnnotationThumb.AnnotationProperty, typeof(AnnotationThumb)); } set { SetValue(AnnotationThumb.AnnotationProperty, value); } }
    }
}
