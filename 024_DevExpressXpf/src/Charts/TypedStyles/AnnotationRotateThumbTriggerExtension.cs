/*
 * Declares no members; everything comes from AnnotationThumbTriggerExtension.
 */
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationRotateThumbTriggerExtension : AnnotationThumbTriggerExtension {
    }
}
