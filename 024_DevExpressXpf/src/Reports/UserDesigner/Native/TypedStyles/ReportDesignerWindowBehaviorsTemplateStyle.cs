/*
 * Ties a ContentControlStyle to ReportDesignerWindowBehaviorsTemplate through GetTargetType and
 * adds no typed setters of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.TypedStyles {
    public class ReportDesignerWindowBehaviorsTemplateStyle : ContentControlStyle {
        protected override Type GetTargetType() { return typeof(ReportDesignerWindowBehaviorsTemplate); }
    }
}
