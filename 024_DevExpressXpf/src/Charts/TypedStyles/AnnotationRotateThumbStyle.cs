/*
 * A style that only points GetTargetType at AnnotationRotateThumb; every settable member comes
 * from AnnotationThumbStyle and ThumbStyle.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.Charts;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationRotateThumbStyle : AnnotationThumbStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(AnnotationRotateThumb);
        }
        #endregion dxstyle
    }
}
