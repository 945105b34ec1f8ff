/*
 * Trigger counterpart of AnnotationResizeThumbStyle. It adds AnnotationAngle as a double read and
 * written through AnnotationResizeThumb.AnnotationAngleProperty and has no markup-extension source
 * variant.
 */
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Charts;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationResizeThumbTriggerExtension : AnnotationThumbTriggerExtension {
        [DXTypedStyleDescription(typeof(AnnotationResizeThumb), "AnnotationAngle")]
        public double AnnotationAngle { get { return this.GetValue<double>(AnnotationResizeThumb.AnnotationAngleProperty, typeof(AnnotationResizeThumb)); } set { SetValue(AnnotationResizeThumb.AnnotationAngleProperty, value); } }
    }
}
