/*
 * Offers the same eight SurfaceSeriesView settings as SurfaceSeriesViewStyle, built on
 * Marker3DSeriesViewTriggerExtension, with every property forwarding to the inherited GetValue or
 * SetValue under the view's dependency-property identifier. Unlike the style class it has only
 * typed value properties, with no MarkupExtension _Source companions and no GetTargetType
 * override.
 */
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Media.Media3D;
using DevExpress.Data.Utils;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.Charts.TypedStyles {
    /// <summary>
    /// Declares no fields; its typed getters and setters are its only members besides the
    /// constructor, so every value passes through the base class.
    /// </summary>
    public class SurfaceSeriesViewTriggerExtension : Marker3DSeriesViewTriggerExtension {

        /// <summary>
        /// The getter passes the identifier plus typeof(SurfaceSeriesView), the setter only the
        /// identifier and value; this shape repeats for each property below.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "BackFillStyle")]
        public DevExpress.Xpf.Charts.FillStyleBase BackFillStyle {
            get { return GetValue<DevExpress.Xpf.Charts.FillStyleBase>(SurfaceSeriesView.BackFillStyleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.BackFillStyleProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "FillStyle")]
        public DevExpress.Xpf.Charts.FillStyleBase FillStyle {
            get { return GetValue<DevExpress.Xpf.Charts.FillStyleBase>(SurfaceSeriesView.FillStyleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.FillStyleProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerSize")]
        public double MarkerSize {
            get { return GetValue<double>(SurfaceSeriesView.MarkerSizeProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MarkerSizeProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MarkerVisible")]
        public bool MarkerVisible {
            get { return GetValue<bool>(SurfaceSeriesView.MarkerVisibleProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MarkerVisibleProperty, value); }
        }

        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "Material")]
        public System.Windows.Media.Media3D.Material Material {
            get { return GetValue<System.Windows.Media.Media3D.Material>(SurfaceSeriesView.MaterialProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MaterialProperty, value); }
        }

        /// <summary>
        /// This and VisualizationMode carry the Behavior category; every other setting here is
        /// Presentation.
        /// </summary>
        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "MaxDrawingPointCount")]
        public int MaxDrawingPointCount {
            get { return GetValue<int>(SurfaceSeriesView.MaxDrawingPointCountProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.MaxDrawingPointCountProperty, value); }
        }

        [Category("Behavior")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "VisualizationMode")]
        public DevExpress.Xpf.Charts.SurfaceVisualizationMode VisualizationMode {
            get { return GetValue<DevExpress.Xpf.Charts.SurfaceVisualizationMode>(SurfaceSeriesView.VisualizationModeProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.VisualizationModeProperty, value); }
        }

        /// <summary>
        /// Last setting, keyed by XOYProjectionOptionsProperty and typed as ProjectionOptions.
        /// </summary>
        [Category("Presentation")]
        [DXTypedStyleDescription(typeof(SurfaceSeriesView), "XOYProjectionOptions")]
        public DevExpress.Xpf.Charts.ProjectionOptions XOYProjectionOptions {
            get { return GetValue<DevExpress.Xpf.Charts.ProjectionOptions>(SurfaceSeriesView.XOYProjectionOptionsProperty, typeof(SurfaceSeriesView)); }
            set { SetValue(SurfaceSeriesView.XOYProjectionOptionsProperty, value); }
        }

        /// <summary>
        /// Public parameterless constructor so XAML can create the extension; it does no setup of
        /// its own.
        /// </summary>
        public SurfaceSeriesViewTriggerExtension() {
        }
    }
}
