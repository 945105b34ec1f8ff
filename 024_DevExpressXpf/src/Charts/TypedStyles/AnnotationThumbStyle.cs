/*
 * The base style for AnnotationAnchorThumbStyle, AnnotationResizeThumbStyle and
 * AnnotationRotateThumbStyle. Those subclasses only change the target type or add members.
 * GetTargetType returns AnnotationThumb. The one added property, Annotation, exposes
 * AnnotationThumb.AnnotationProperty as a typed Annotation value and as a MarkupExtension source
 * under the same key.
 */
using System;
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
    public class AnnotationThumbStyle : ThumbStyle {
        #region dxtpl:
        protected override Type GetTargetType() {
            return typeof(AnnotationThumb);
        }
        #endregion dxtpl:
       
        /// <summary>
        /// Browsable(false) hides the member from property grids and EditorBrowsable(Never) hides
        /// it from IntelliSense; code and markup can still set it.
        /// </summary>
        [DXTypedStyleDescription(typeof(AnnotationThumb), "Annotation")]
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public Annotation Annotation { get { return this.GetValue<Annotation>(AnnotationThumb.AnnotationProperty, typeof(AnnotationThumb)); } set { SetValue(AnnotationThumb.AnnotationProperty, value); } }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        [DXTypedStyleDescription(typeof(AnnotationThumb), "Annotation")]
        public System.Windows.Markup.MarkupExtension Annotation_Source { get { return GetSource_(AnnotationThumb.AnnotationProperty); } set { SetSource(AnnotationThumb.AnnotationProperty, value); } }
    }
}
