/*
 * Exposes the style settings of a 3D surface series view as strongly typed properties. Every
 * property forwards to the inherited GetValue and SetValue, or GetSource_ and SetSource, keyed by
 * a dependency-property identifier declared on SurfaceSeriesView. Each setting appears twice: once
 * as a typed value and once as a MarkupExtension source under the same identifier. GetTargetType
 * ties the set to SurfaceSeriesView, and Marker3DSeriesViewStyle supplies the accessor methods.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media.Media3D;
using DevExpress.Data.Utils;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    /// <summary>
    /// Adds eight surface-view settings to what Marker3DSeriesViewStyle provides; it declares no
    /// fields, so every setting is read and written only through the inherited accessors.
    /// </summary>
    public class SurfaceSeriesViewStyle : Marker3DSeriesViewStyle {
        /// <summary>
        /// Names SurfaceSeriesView as the type the style applies to; every identifier below is a
        /// static member of that type, so the two must stay in step.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(SurfaceSeriesView);
        }

        /// <summary>
        /// The getter passes typeof(SurfaceSeriesView) along with the identifier, while the setter
        /// passes only the identifier and the new value; Category puts it under Presentation in
        /// property grids.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "BackFillStyle")]
        public DevExpress.Xpf.Charts.FillStyleBase BackFillStyle {
            get { return GetValue<DevExpress.Xpf.Charts.FillStyleBase>(SurfaceSeriesView.BackFillStyleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.BackFillStyleProperty, value); }
        }

        /// <summary>
        /// Takes a MarkupExtension, such as a binding or resource lookup written in XAML, instead
        /// of a literal; it uses the same identifier as BackFillStyle, so both describe one view
        /// property, and unlike that getter this one passes no owner type.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "BackFillStyle")]
        public System.Windows.Markup.MarkupExtension BackFillStyle_Source {
            get { return GetSource_(SurfaceSeriesView.BackFillStyleProperty); }
            set { SetSource(SurfaceSeriesView.BackFillStyleProperty, value); }
        }

        /// <summary>
        /// Same value-and-source pattern as BackFillStyle, but keyed by FillStyleProperty, so the
        /// front and back fills are set independently.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "FillStyle")]
        public DevExpress.Xpf.Charts.FillStyleBase FillStyle {
            get { return GetValue<DevExpress.Xpf.Charts.FillStyleBase>(SurfaceSeriesView.FillStyleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.FillStyleProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "FillStyle")]
        public System.Windows.Markup.MarkupExtension FillStyle_Source {
            get { return GetSource_(SurfaceSeriesView.FillStyleProperty); }
            set { SetSource(SurfaceSeriesView.FillStyleProperty, value); }
        }

        /// <summary>
        /// Read as double through GetValue&lt;double&gt;; its _Source twin below lets the size come
        /// from an expression instead of a number.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerSize")]
        public double MarkerSize {
            get { return GetValue<double>(SurfaceSeriesView.MarkerSizeProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MarkerSizeProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerSize")]
        public System.Windows.Markup.MarkupExtension MarkerSize_Source {
            get { return GetSource_(SurfaceSeriesView.MarkerSizeProperty); }
            set { SetSource(SurfaceSeriesView.MarkerSizeProperty, value); }
        }

        /// <summary>
        /// A bool setting keyed by MarkerVisibleProperty, again with a MarkupExtension twin.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerVisible")]
        public bool MarkerVisible {
            get { return GetValue<bool>(SurfaceSeriesView.MarkerVisibleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MarkerVisibleProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerVisible")]
        public System.Windows.Markup.MarkupExtension MarkerVisible_Source {
            get { return GetSource_(SurfaceSeriesView.MarkerVisibleProperty); }
            set { SetSource(SurfaceSeriesView.MarkerVisibleProperty, value); }
        }

        /// <summary>
        /// Typed with the WPF Media3D Material, which is why that namespace is imported.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "Material")]
        public System.Windows.Media.Media3D.Material Material {
            get { return GetValue<System.Windows.Media.Media3D.Material>(SurfaceSeriesView.MaterialProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MaterialProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "Material")]
        public System.Windows.Markup.MarkupExtension Material_Source {
            get { return GetSource_(SurfaceSeriesView.MaterialProperty); }
            set { SetSource(SurfaceSeriesView.MaterialProperty, value); }
        }

        /// <summary>
        /// From here through VisualizationMode_Source the category is Behavior rather than
        /// Presentation; this value is read as int.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MaxDrawingPointCount")]
        public int MaxDrawingPointCount {
            get { return GetValue<int>(SurfaceSeriesView.MaxDrawingPointCountProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MaxDrawingPointCountProperty, value); }
        }

        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MaxDrawingPointCount")]
        public System.Windows.Markup.MarkupExtension MaxDrawingPointCount_Source {
            get { return GetSource_(SurfaceSeriesView.MaxDrawingPointCountProperty); }
            set { SetSource(SurfaceSeriesView.MaxDrawingPointCountProperty, value); }
        }

        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "VisualizationMode")]
        public DevExpress.Xpf.Charts.SurfaceVisualizationMode VisualizationMode {
            get { return GetValue<DevExpress.Xpf.Charts.SurfaceVisualizationMode>(SurfaceSeriesView.VisualizationModeProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.VisualizationModeProperty, value); }
        }

        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "VisualizationMode")]
        public System.Windows.Markup.MarkupExtension VisualizationMode_Source {
            get { return GetSource_(SurfaceSeriesView.VisualizationModeProperty); }
            set { SetSource(SurfaceSeriesView.VisualizationModeProperty, value); }
        }

        /// <summary>
        /// Back in the Presentation category, holding a ProjectionOptions object.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "XOYProjectionOptions")]
        public DevExpress.Xpf.Charts.ProjectionOptions XOYProjectionOptions {
            get { return GetValue<DevExpress.Xpf.Charts.ProjectionOptions>(SurfaceSeriesView.XOYProjectionOptionsProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.XOYProjectionOptionsProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "XOYProjectionOptions")]
        public System.Windows.Markup.MarkupExtension XOYProjectionOptions_Source {
            get { return GetSource_(SurfaceSeriesView.XOYProjectionOptionsProperty); }
            set { SetSource(SurfaceSeriesView.XOYProjectionOptionsProperty, value); }
        }

        /// <summary>
        /// Public parameterless constructor, which XAML needs to create the style as an object
        /// element; it does no setup of its own.
        /// </summary>
        public SurfaceSeriesViewStyle() {
        }


    }
}
