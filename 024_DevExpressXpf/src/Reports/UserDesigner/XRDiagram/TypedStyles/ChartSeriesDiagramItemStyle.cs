/*
 * Targets ChartSeriesDiagramItem through GetTargetType and otherwise keeps
 * ChartSeriesBaseDiagramItemStyle's members without adding any.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Reports.UserDesigner.XRDiagram;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.XRDiagram.TypedStyles {
    public class ChartSeriesDiagramItemStyle : ChartSeriesBaseDiagramItemStyle {
        protected override Type GetTargetType() { return typeof(ChartSeriesDiagramItem); }
    }
}
