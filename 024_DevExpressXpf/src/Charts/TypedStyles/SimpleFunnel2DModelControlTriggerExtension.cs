/*
 * Trigger extension for SimpleFunnel2DModelControl over
 * PredefinedPie2DModelControlTriggerExtension. It adds the funnel's Border, BorderGeometry and
 * PointGeometry properties in typed form only. Each getter calls the inherited GetValue with the
 * control's dependency property and owner type, and each setter calls SetValue; there are no
 * _Source counterparts as there are in the style class.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Serialization;
using DevExpress.Xpf.Core.Serialization.TypeConverters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SimpleFunnel2DModelControlTriggerExtension : PredefinedPie2DModelControlTriggerExtension {
        /// <summary>
        /// Border as a SeriesBorder, stored against SimpleFunnel2DModelControl.BorderProperty.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "Border")]
        public SeriesBorder Border { get { return GetValue<SeriesBorder>(SimpleFunnel2DModelControl.BorderProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.BorderProperty, value); } }
        /// <summary>
        /// BorderGeometry as a Geometry; this is a different dependency property from Border, so
        /// setting one does not go through the other.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "BorderGeometry")]
        public Geometry BorderGeometry { get { return GetValue<Geometry>(SimpleFunnel2DModelControl.BorderGeometryProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.BorderGeometryProperty, value); } }
        /// <summary>
        /// PointGeometry as a Geometry, wired like BorderGeometry.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "PointGeometry")]
        public Geometry PointGeometry { get { return GetValue<Geometry>(SimpleFunnel2DModelControl.PointGeometryProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.PointGeometryProperty, value); } }
    }
}
