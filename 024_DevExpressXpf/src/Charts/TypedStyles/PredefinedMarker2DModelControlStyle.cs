/*
 * Intermediate layer between PredefinedModelControlStyle and marker styles such as
 * CircleMarker2DModelControlStyle. Its GetTargetType returns PredefinedMarker2DModelControl, and
 * the derived marker styles override it again with their own control type.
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
    public class PredefinedMarker2DModelControlStyle : PredefinedModelControlStyle {
        protected override Type GetTargetType() { return typeof(PredefinedMarker2DModelControl); }
    }
}
