/*
 * A style whose only member points GetTargetType at AnnotationLayoutPanel; every settable member
 * comes from PanelStyle.
 */
using System;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class AnnotationLayoutPanelStyle : PanelStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(AnnotationLayoutPanel);
        }
        #endregion
    }
}
