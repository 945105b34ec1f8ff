/*
 * Shows an SVG drawing painted with one brush and one pen set on the control, so the whole image
 * can be tinted as an overlay. After the base viewbox processes its settings, every
 * GeometryDrawing in the rendered canvas gets one-way bindings to the control's Brush and Pen.
 * Later changes to either property therefore repaint all those shapes at once.
 */
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using ch.AlraBex.Lantaria.Wpf.Resources;
using SharpVectors.Converters;
using SharpVectors.Runtime;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components
{
    public class OverlaySvgViewBox : SvgViewbox
    {
        private static readonly Brush _defaultBrush;
        private static readonly Pen _defaultPen;

        public static readonly DependencyProperty BrushProperty;
        public static readonly DependencyProperty PenProperty;

        public Brush Brush
        {
            get => (Brush)GetValue(BrushProperty);
            set => SetValue(BrushProperty, value);
        }

        public Pen Pen
        {
            get => (Pen)GetValue(PenProperty);
            set => SetValue(PenProperty, value);
        }

        protected override void OnSettingsChanged()
        {
            base.OnSettingsChanged();
            // Relies on the base leaving an SvgDrawingCanvas as Child; any other child makes this
            // cast throw.
            var svgDrawingCanvas = (SvgDrawingCanvas)Child;
            // Only DrawObjects entries that are GeometryDrawing are rebound, and each gets its own
            // pair of Binding objects; other drawing types keep their own paint.
            foreach (var geometryDrawing in svgDrawingCanvas.DrawObjects.OfType<GeometryDrawing>())
            {
                var brushBinding = new Binding("Brush") { Source = this, Mode = BindingMode.OneWay };
                BindingOperations.SetBinding(geometryDrawing, GeometryDrawing.BrushProperty, brushBinding);
                var penBinding = new Binding("Pen") { Source = this, Mode = BindingMode.OneWay };
                BindingOperations.SetBinding(geometryDrawing, GeometryDrawing.PenProperty, penBinding);
            }
        }

        static OverlaySvgViewBox()
        {
            // The defaults are built before registration because the metadata captures them. Both
            // use the shared accent color, the fill at 0.33 opacity and the 3-unit outline at 0.5
            // opacity, and one instance of each is shared by every control that has no value of
            // its own.
            _defaultBrush = new SolidColorBrush(ObvidorColors.Instance.ACCENT_COLOR.Color) { Opacity = 0.33 };
            _defaultPen = new Pen { Thickness = 3, Brush = new SolidColorBrush(ObvidorColors.Instance.ACCENT_COLOR.Color) { Opacity = 0.5 } };
            BrushProperty = DependencyProperty.Register("Brush", typeof(Brush), typeof(OverlaySvgViewBox), new PropertyMetadata(_defaultBrush));
            PenProperty = DependencyProperty.Register("Pen", typeof(Pen), typeof(OverlaySvgViewBox), new PropertyMetadata(_defaultPen));
        }
    }
}
