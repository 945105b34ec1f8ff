/*
 * Points GetTargetType at ChartElement. AnnotationStyle derives from it and overrides the target
 * again.
 */
using System;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ChartElementStyle : ChartElementBaseStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(ChartElement);
        }
        #endregion
    }
}
