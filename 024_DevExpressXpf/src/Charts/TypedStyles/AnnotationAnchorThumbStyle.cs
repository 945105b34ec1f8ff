/*
 * Styles an AnnotationAnchorThumb. It takes every member from AnnotationThumbStyle and only points
 * GetTargetType at the anchor thumb.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.Charts;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationAnchorThumbStyle : AnnotationThumbStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(AnnotationAnchorThumb);
        }
        #endregion dxstyle
    }
}
