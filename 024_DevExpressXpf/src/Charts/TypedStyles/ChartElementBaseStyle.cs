/*
 * The root chart style: it points GetTargetType at ChartElementBase on top of ControlStyle. The
 * chart element, axis presentation and axis render control styles derive from it.
 */
using System;
using System.Windows.Controls.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    public class ChartElementBaseStyle : ControlStyle {
        #region dxstyle
        protected override Type GetTargetType() {
            return typeof(ChartElementBase);
        }
        #endregion
    }
}
