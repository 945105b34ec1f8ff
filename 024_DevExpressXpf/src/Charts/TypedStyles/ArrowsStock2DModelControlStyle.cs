/*
 * Style whose only change from PredefinedModelControlStyle is the GetTargetType override. That
 * override returns ArrowsStock2DModelControl, and every settable property comes from the base
 * class.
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
    public class ArrowsStock2DModelControlStyle : PredefinedModelControlStyle {
        protected override Type GetTargetType() { return typeof(ArrowsStock2DModelControl); }
    }
}
