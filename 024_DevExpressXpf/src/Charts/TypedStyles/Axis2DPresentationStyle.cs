/*
 * A style that only points GetTargetType at Axis2DPresentation, inheriting every member from
 * ChartElementBaseStyle.
 */
using System;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class Axis2DPresentationStyle : ChartElementBaseStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(Axis2DPresentation);
        }
        #endregion
    }
}
