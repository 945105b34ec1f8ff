/*
 * Lets a trigger set VectorLayer dependency properties through typed members: the data adapter,
 * the colorizer, title options, and fill, stroke and stroke style for plain, highlighted and
 * selected shapes. Each member forwards to the inherited GetValue or SetValue with a VectorLayer
 * key, passing typeof(VectorLayer) on reads. Unlike MapControlStyle, no member here has a
 * MarkupExtension _Source twin, so each property takes only its typed value.
 */
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
using System.Windows; 
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;


namespace DevExpress.Xpf.Map.TypedStyles {
    public class VectorLayerTriggerExtension : VectorLayerBaseTriggerExtension {

		/// <summary>
		/// Colorizer and the ShapeFill brush below use separate keys, so a trigger may set either
		/// one or both.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "Colorizer"), CategoryAttribute("Appearance")]
		public MapColorizer Colorizer {
			get { return GetValue<MapColorizer>(VectorLayer.ColorizerProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.ColorizerProperty, value); }
		}

		/// <summary>
		/// Typed as MapDataAdapterBase, so any adapter subclass can be assigned; it is the only
		/// member under the Data category.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "Data"), CategoryAttribute("Data")]
		public MapDataAdapterBase Data {
			get { return GetValue<MapDataAdapterBase>(VectorLayer.DataProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.DataProperty, value); }
		}

		/// <summary>
		/// The fill, stroke and stroke-style trio repeats for highlighted, selected and plain
		/// shapes, nine members on nine keys, so setting one state's brush here does not touch the
		/// other states.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "HighlightShapeFill"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush HighlightShapeFill {
			// Brush is fully qualified even though System.Windows.Media is imported; both forms
			// name the same type.
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.HighlightShapeFillProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.HighlightShapeFillProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "HighlightShapeStroke"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush HighlightShapeStroke {
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.HighlightShapeStrokeProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.HighlightShapeStrokeProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "HighlightShapeStrokeStyle"), CategoryAttribute("Appearance")]
		public StrokeStyle HighlightShapeStrokeStyle {
			get { return GetValue<StrokeStyle>(VectorLayer.HighlightShapeStrokeStyleProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.HighlightShapeStrokeStyleProperty, value); }
		}

		/// <summary>
		/// The selected-state trio mirrors the highlight trio above, member for member.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "SelectedShapeFill"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush SelectedShapeFill {
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.SelectedShapeFillProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.SelectedShapeFillProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "SelectedShapeStroke"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush SelectedShapeStroke {
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.SelectedShapeStrokeProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.SelectedShapeStrokeProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "SelectedShapeStrokeStyle"), CategoryAttribute("Appearance")]
		public StrokeStyle SelectedShapeStrokeStyle {
			get { return GetValue<StrokeStyle>(VectorLayer.SelectedShapeStrokeStyleProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.SelectedShapeStrokeStyleProperty, value); }
		}

		/// <summary>
		/// The plain-state trio, used without highlight or selection, follows the same
		/// key-per-member pattern.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "ShapeFill"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush ShapeFill {
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.ShapeFillProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.ShapeFillProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "ShapeStroke"), CategoryAttribute("Appearance")]
		public System.Windows.Media.Brush ShapeStroke {
			get { return GetValue<System.Windows.Media.Brush>(VectorLayer.ShapeStrokeProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.ShapeStrokeProperty, value); }
		}

		[DXTypedStyleDescription(typeof(VectorLayer), "ShapeStrokeStyle"), CategoryAttribute("Appearance")]
		public StrokeStyle ShapeStrokeStyle {
			get { return GetValue<StrokeStyle>(VectorLayer.ShapeStrokeStyleProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.ShapeStrokeStyleProperty, value); }
		}

		/// <summary>
		/// ShapeTitleOptions is the only member under the Presentation category.
		/// </summary>
		[DXTypedStyleDescription(typeof(VectorLayer), "ShapeTitleOptions"), CategoryAttribute("Presentation")]
		public ShapeTitleOptions ShapeTitleOptions {
			get { return GetValue<ShapeTitleOptions>(VectorLayer.ShapeTitleOptionsProperty, typeof(VectorLayer)); }
			set { SetValue(VectorLayer.ShapeTitleOptionsProperty, value); }
		}

    }
}
