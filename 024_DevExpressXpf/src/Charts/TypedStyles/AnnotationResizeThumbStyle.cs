/*
 * Styles an AnnotationResizeThumb by adding one property, AnnotationAngle, to
 * AnnotationThumbStyle. The property is offered twice: as a plain double and as a MarkupExtension
 * source. Both forms use AnnotationResizeThumb.AnnotationAngleProperty as their key.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationResizeThumbStyle : AnnotationThumbStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(AnnotationResizeThumb);
        }
        #endregion dxstyle

        [DXTypedStyleDescription(typeof(AnnotationResizeThumb), "AnnotationAngle")]
        public double AnnotationAngle { get { return this.GetValue<double>(AnnotationResizeThumb.AnnotationAngleProperty, typeof(AnnotationResizeThumb)); } set { SetValue(AnnotationResizeThumb.AnnotationAngleProperty, value); } }
        /// <summary>
        /// Uses the same dependency property as AnnotationAngle above, so the literal form and the
        /// markup-extension form address one entry; keep both keys in step.
        /// </summary>
        [DXTypedStyleDescription(typeof(AnnotationResizeThumb), "AnnotationAngle")]
        public MarkupExtension AnnotationAngle_Source { get { return GetSource_(AnnotationResizeThumb.AnnotationAngleProperty); } set { SetSource(AnnotationResizeThumb.AnnotationAngleProperty, value); } }
    }
}
