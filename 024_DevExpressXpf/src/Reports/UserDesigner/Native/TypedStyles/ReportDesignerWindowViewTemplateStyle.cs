/*
 * Ties a ContentControlStyle to ReportDesignerWindowViewTemplate through GetTargetType and adds no
 * typed setters of its own.
 */
using System;
using System.Windows;
using System.Windows.Controls.TypedStyles;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;

namespace DevExpress.Xpf.Reports.UserDesigner.Native.TypedStyles {
    public class ReportDesignerWindowViewTemplateStyle : ContentControlStyle {
        protected override Type GetTargetType() { return typeof(ReportDesignerWindowViewTemplate); }
    }
}
