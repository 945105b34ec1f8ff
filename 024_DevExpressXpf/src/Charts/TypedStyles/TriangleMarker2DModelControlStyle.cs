/*
 * Marker style that changes only the target type to TriangleMarker2DModelControl, replacing the
 * override in PredefinedMarker2DModelControlStyle.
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
    public class TriangleMarker2DModelControlStyle : PredefinedMarker2DModelControlStyle {
        protected override Type GetTargetType() { return typeof(TriangleMarker2DModelControl); }
    }
}
