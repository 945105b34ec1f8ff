/*
 * Style for SimpleFunnel2DModelControl that derives from PredefinedPie2DModelControlStyle, so it
 * carries the inherited pie-style members plus three funnel properties. Those are Border as a
 * SeriesBorder, and BorderGeometry and PointGeometry as Geometry values (the reason for the
 * System.Windows.Media import). Each property comes as a pair: a typed accessor using
 * GetValue/SetValue and a _Source accessor using GetSource_/SetSource for a MarkupExtension, both
 * keyed by the same SimpleFunnel2DModelControl dependency property. All six accessors are in the
 * "Presentation" category.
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
using System;
namespace DevExpress.Xpf.Charts.TypedStyles {
    public class SimpleFunnel2DModelControlStyle : PredefinedPie2DModelControlStyle {
        /// <summary>
        /// Overrides the pie base's target type with SimpleFunnel2DModelControl, so the funnel
        /// properties below belong to that control.
        /// </summary>
        protected override Type GetTargetType() { return typeof(SimpleFunnel2DModelControl); }
        /// <summary>
        /// Typed SeriesBorder accessor for BorderProperty; the getter passes
        /// SimpleFunnel2DModelControl as owner type.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "Border")]
        public SeriesBorder Border { get { return GetValue<SeriesBorder>(SimpleFunnel2DModelControl.BorderProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.BorderProperty, value); } }
        /// <summary>
        /// MarkupExtension form of BorderProperty, for giving the border through an extension
        /// rather than a SeriesBorder instance.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "Border")]
        public MarkupExtension Border_Source { get { return GetSource_(SimpleFunnel2DModelControl.BorderProperty); } set { this.SetSource(SimpleFunnel2DModelControl.BorderProperty, value); } }
        /// <summary>
        /// Geometry value for BorderGeometryProperty, kept separate from Border, which holds a
        /// SeriesBorder rather than a shape.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "BorderGeometry")]
        public Geometry BorderGeometry { get { return GetValue<Geometry>(SimpleFunnel2DModelControl.BorderGeometryProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.BorderGeometryProperty, value); } }
        /// <summary>
        /// MarkupExtension form of BorderGeometryProperty, stored via SetSource.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "BorderGeometry")]
        public MarkupExtension BorderGeometry_Source { get { return GetSource_(SimpleFunnel2DModelControl.BorderGeometryProperty); } set { this.SetSource(SimpleFunnel2DModelControl.BorderGeometryProperty, value); } }
        /// <summary>
        /// Geometry value for PointGeometryProperty, read and written like BorderGeometry.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "PointGeometry")]
        public Geometry PointGeometry { get { return GetValue<Geometry>(SimpleFunnel2DModelControl.PointGeometryProperty, typeof(SimpleFunnel2DModelControl)); } set { this.SetValue(SimpleFunnel2DModelControl.PointGeometryProperty, value); } }
        /// <summary>
        /// MarkupExtension form of PointGeometryProperty, read back through GetSource_.
        /// </summary>
        [System.ComponentModel.Category("Presentation")]
        [DXTypedStyleDescription(typeof(SimpleFunnel2DModelControl), "PointGeometry")]
        public MarkupExtension PointGeometry_Source { get { return GetSource_(SimpleFunnel2DModelControl.PointGeometryProperty); } set { this.SetSource(SimpleFunnel2DModelControl.PointGeometryProperty, value); } }
    }
}
