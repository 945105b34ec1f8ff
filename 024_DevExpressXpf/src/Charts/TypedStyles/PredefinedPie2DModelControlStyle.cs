/*
 * Intermediate pie style between PredefinedModelControlStyle and the pie and funnel styles.
 * GetTargetType returns PredefinedPie2DModelControl until a subclass overrides it.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.Serialization.TypeConverters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Threading;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using System;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class PredefinedPie2DModelControlStyle : PredefinedModelControlStyle {
        protected override Type GetTargetType() { return typeof(PredefinedPie2DModelControl); }
    }
}
