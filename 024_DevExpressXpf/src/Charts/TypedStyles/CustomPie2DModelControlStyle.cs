/*
 * Style over CustomModelControlStyle whose only member is the GetTargetType override returning
 * CustomPie2DModelControl. Its properties come from the custom-model base.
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
    public class CustomPie2DModelControlStyle : CustomModelControlStyle {
        protected override Type GetTargetType() { return typeof(CustomPie2DModelControl); }
    }
}
