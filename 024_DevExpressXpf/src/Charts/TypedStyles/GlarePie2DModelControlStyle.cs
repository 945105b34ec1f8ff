/*
 * Pie style whose only difference from PredefinedPie2DModelControlStyle is GetTargetType, which
 * returns GlarePie2DModelControl.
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
    public class GlarePie2DModelControlStyle : PredefinedPie2DModelControlStyle {
        protected override Type GetTargetType() { return typeof(GlarePie2DModelControl); }
    }
}
