/*
 * Gives AxisBase a strongly typed style surface. Each public property reads or writes one AxisBase
 * dependency property through the inherited GetValue and SetValue, passing that property's key
 * and, on reads, typeof(AxisBase). Every property of AxisBaseStyle has a _Source twin that moves a
 * MarkupExtension under the same key through GetSource_ and SetSource, so XAML can supply a
 * resource reference or binding instead of a literal value. AxisBaseTriggerExtension repeats the
 * typed properties without twins and adds two Actual line-style properties. Neither class declares
 * fields, so whatever these accessors store lives in the base types.
 */
using System;
using System.Collections;
using System.Windows.Media;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Derives from ChartElementStyle and is itself the base of AxisStyle. AxisStyle inherits every
	/// pair declared here, so a property added to this class also appears on styles for Axis.
	/// </summary>
	public class AxisBaseStyle : ChartElementStyle {
		/// <summary>
		/// Hands typeof(AxisBase) to the base class. AxisStyle overrides this again with
		/// typeof(Axis), so the most derived style decides the reported type, while the inherited
		/// accessors keep passing typeof(AxisBase) to GetValue.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(AxisBase);
		}
		#region GridLinesBrush
		/// <summary>
		/// The DXTypedStyleDescription string must equal the AxisBase property name, and the
		/// compiler does not check string contents. Renaming GridLinesBrush on AxisBase therefore
		/// means editing the string on both members of this pair and on the trigger extension.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesBrush")]
		[System.ComponentModel.Category("Brushes")]
		public Brush GridLinesBrush {
			// The getter, the setter and both _Source accessors all use
			// AxisBase.GridLinesBrushProperty. Keeping all four on one key is what ties a literal
			// value and a markup-extension value to the same axis property; changing one
			// accessor's key splits the pair.
			get { return GetValue<Brush>(AxisBase.GridLinesBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesBrushProperty, value); }
		}
		/// <summary>
		/// The twin repeats the Category of its typed property, so property grids that group by
		/// CategoryAttribute list the two together under Brushes.
		/// </summary>
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesBrush")]
		public System.Windows.Markup.MarkupExtension GridLinesBrush_Source {
			// GetSource_ and SetSource deal in MarkupExtension rather than Brush, so a
			// StaticResource or DynamicResource reference can stand in for a literal brush.
			// Nothing in this class converts between the two forms.
			get { return GetSource_(AxisBase.GridLinesBrushProperty); }
			set { SetSource(AxisBase.GridLinesBrushProperty, value); }
		}
		#endregion
		#region GridLinesLineStyle
		/// <summary>
		/// GridLinesLineStyle and GridLinesMinorLineStyle take a DevExpress.Xpf.Charts.LineStyle
		/// and sit under Presentation rather than Brushes, so designers group them apart from the
		/// grid-line brushes.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesLineStyle")]
		[System.ComponentModel.Category("Presentation")]
		public DevExpress.Xpf.Charts.LineStyle GridLinesLineStyle {
			get { return GetValue<LineStyle>(AxisBase.GridLinesLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesLineStyleProperty, value); }
		}
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesLineStyle")]
		[System.ComponentModel.Category("Presentation")]
		public System.Windows.Markup.MarkupExtension GridLinesLineStyle_Source {
			get { return GetSource_(AxisBase.GridLinesLineStyleProperty); }
			set { SetSource(AxisBase.GridLinesLineStyleProperty, value); }
		}
		#endregion
		#region GridLinesMinorBrush
		/// <summary>
		/// The minor-grid brush has its own key, GridLinesMinorBrushProperty. Nothing here makes it
		/// fall back to GridLinesBrush when it is left unset.
		/// </summary>
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorBrush")]
		public Brush GridLinesMinorBrush {
			get { return GetValue<Brush>(AxisBase.GridLinesMinorBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorBrushProperty, value); }
		}
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorBrush")]
		public System.Windows.Markup.MarkupExtension GridLinesMinorBrush_Source {
			get { return GetSource_(AxisBase.GridLinesMinorBrushProperty); }
			set { SetSource(AxisBase.GridLinesMinorBrushProperty, value); }
		}
		#endregion
		#region GridLinesMinorLineStyle
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorLineStyle")]
		public DevExpress.Xpf.Charts.LineStyle GridLinesMinorLineStyle {
			get { return GetValue<LineStyle>(AxisBase.GridLinesMinorLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorLineStyleProperty, value); }
		}
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorLineStyle")]
		public System.Windows.Markup.MarkupExtension GridLinesMinorLineStyle_Source {
			get { return GetSource_(AxisBase.GridLinesMinorLineStyleProperty); }
			set { SetSource(AxisBase.GridLinesMinorLineStyleProperty, value); }
		}
		#endregion
		#region GridLinesMinorVisible
		/// <summary>
		/// The minor-grid members are a brush, a line style, this visibility flag and MinorCount
		/// further down, and each has a separate key. Setting GridLinesMinorVisible alone calls
		/// SetValue for that key only and leaves the other three untouched in the style.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorVisible")]
		public bool GridLinesMinorVisible {
			get { return GetValue<bool>(AxisBase.GridLinesMinorVisibleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorVisibleProperty, value); }
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorVisible")]
		public System.Windows.Markup.MarkupExtension GridLinesMinorVisible_Source {
			get { return GetSource_(AxisBase.GridLinesMinorVisibleProperty); }
			set { SetSource(AxisBase.GridLinesMinorVisibleProperty, value); }
		}
		#endregion
		#region GridLinesVisible
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesVisible")]
		public bool GridLinesVisible {
			get { return GetValue<bool>(AxisBase.GridLinesVisibleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesVisibleProperty, value); }
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesVisible")]
		public System.Windows.Markup.MarkupExtension GridLinesVisible_Source {
			get { return GetSource_(AxisBase.GridLinesVisibleProperty); }
			set { SetSource(AxisBase.GridLinesVisibleProperty, value); }
		}
		#endregion
		#region Interlaced
		/// <summary>
		/// Interlaced and InterlacedBrush are separate keys as well. A style can set the brush
		/// without switching Interlaced on, because these accessors do not link the two.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Interlaced")]
		[System.ComponentModel.Category("Behavior")]
		public bool Interlaced {
			get { return GetValue<bool>(AxisBase.InterlacedProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.InterlacedProperty, value); }
		}
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Interlaced")]
		[System.ComponentModel.Category("Behavior")]
		public System.Windows.Markup.MarkupExtension Interlaced_Source {
			get { return GetSource_(AxisBase.InterlacedProperty); }
			set { SetSource(AxisBase.InterlacedProperty, value); }
		}
		#endregion
		#region InterlacedBrush
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "InterlacedBrush")]
		public Brush InterlacedBrush {
			get { return GetValue<Brush>(AxisBase.InterlacedBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.InterlacedBrushProperty, value); }
		}
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "InterlacedBrush")]
		[System.ComponentModel.Category("Brushes")]
		public System.Windows.Markup.MarkupExtension InterlacedBrush_Source {
			get { return GetSource_(AxisBase.InterlacedBrushProperty); }
			set { SetSource(AxisBase.InterlacedBrushProperty, value); }
		}
		#endregion
		#region Label
		/// <summary>
		/// Label takes a whole AxisLabel element under the Elements category. Styling a single
		/// label setting therefore means supplying an AxisLabel object, or a markup extension
		/// through Label_Source.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Label")]
		public DevExpress.Xpf.Charts.AxisLabel Label {
			get { return GetValue<AxisLabel>(AxisBase.LabelProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.LabelProperty, value); }
		}
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Label")]
		public System.Windows.Markup.MarkupExtension Label_Source {
			get { return GetSource_(AxisBase.LabelProperty); }
			set { SetSource(AxisBase.LabelProperty, value); }
		}
		#endregion
		#region MinorCount
		/// <summary>
		/// The count is written as given. Zero, negative or very large values go straight to
		/// SetValue, because neither this accessor nor the bool accessors above clamp, default or
		/// reject anything.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "MinorCount")]
		[System.ComponentModel.Category("Behavior")]
		public int MinorCount {
			get { return GetValue<int>(AxisBase.MinorCountProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.MinorCountProperty, value); }
		}
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "MinorCount")]
		[System.ComponentModel.Category("Behavior")]
		public System.Windows.Markup.MarkupExtension MinorCount_Source {
			get { return GetSource_(AxisBase.MinorCountProperty); }
			set { SetSource(AxisBase.MinorCountProperty, value); }
		}
		#endregion
		#region NumericOptions
		/// <summary>
		/// Obsolete is given only a message, so any use compiles with a warning rather than an
		/// error. Browsable(false) hides the property from property grids and
		/// EditorBrowsable(Never) hides it from IntelliSense, yet it still reads and writes
		/// AxisBase.NumericOptionsProperty like the live properties.
		/// </summary>
		[System.Obsolete("The AxisBase.NumericOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.")]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "NumericOptions")]
		public DevExpress.Xpf.Charts.NumericOptions NumericOptions {
			get { return GetValue<NumericOptions>(AxisBase.NumericOptionsProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.NumericOptionsProperty, value); }
		}
		/// <summary>
		/// The twin carries the same three attributes, so the pair is hidden and warned about as
		/// one. Dropping them from one member would expose only half of the pair.
		/// </summary>
		[System.Obsolete("The AxisBase.NumericOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.")]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "NumericOptions")]
		public System.Windows.Markup.MarkupExtension NumericOptions_Source {
			get { return GetSource_(AxisBase.NumericOptionsProperty); }
			set { SetSource(AxisBase.NumericOptionsProperty, value); }
		}
		#endregion
		#region QualitativeScaleComparer
		/// <summary>
		/// Takes a non-generic System.Collections.IComparer. Browsable(false) keeps it off property
		/// grids and it has no Category, but code and XAML can still set it or its _Source twin.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "QualitativeScaleComparer")]
		[System.ComponentModel.Browsable(false)]
		public System.Collections.IComparer QualitativeScaleComparer {
			get { return GetValue<IComparer>(AxisBase.QualitativeScaleComparerProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.QualitativeScaleComparerProperty, value); }
		}
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "QualitativeScaleComparer")]
		public System.Windows.Markup.MarkupExtension QualitativeScaleComparer_Source {
			get { return GetSource_(AxisBase.QualitativeScaleComparerProperty); }
			set { SetSource(AxisBase.QualitativeScaleComparerProperty, value); }
		}
		#endregion
	}
	/// <summary>
	/// Mirrors AxisBaseStyle's typed properties on ChartElementTriggerExtension with the same keys
	/// and owner types. It has no _Source twins and no GetTargetType override, and it adds
	/// ActualGridLinesLineStyle and ActualGridLinesMinorLineStyle, which AxisBaseStyle lacks.
	/// </summary>
	public class AxisBaseTriggerExtension : ChartElementTriggerExtension {
		#region GridLinesBrush
		/// <summary>
		/// Each accessor here uses the same GetValue and SetValue calls as the style. A key changed
		/// on one class has to be changed on the other, or the style and the trigger stop
		/// addressing the same AxisBase property.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesBrush")]
		[System.ComponentModel.Category("Brushes")]
		public Brush GridLinesBrush {
			get { return GetValue<Brush>(AxisBase.GridLinesBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesBrushProperty, value); }
		}
		#endregion
		#region GridLinesLineStyle
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesLineStyle")]
		[System.ComponentModel.Category("Presentation")]
		public DevExpress.Xpf.Charts.LineStyle GridLinesLineStyle {
			get { return GetValue<LineStyle>(AxisBase.GridLinesLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesLineStyleProperty, value); }
		}
		#endregion
		#region GridLinesMinorBrush
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorBrush")]
		public Brush GridLinesMinorBrush {
			get { return GetValue<Brush>(AxisBase.GridLinesMinorBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorBrushProperty, value); }
		}
		#endregion
		#region GridLinesMinorLineStyle
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorLineStyle")]
		public DevExpress.Xpf.Charts.LineStyle GridLinesMinorLineStyle {
			get { return GetValue<LineStyle>(AxisBase.GridLinesMinorLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorLineStyleProperty, value); }
		}
		#endregion
		#region GridLinesMinorVisible
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesMinorVisible")]
		public bool GridLinesMinorVisible {
			get { return GetValue<bool>(AxisBase.GridLinesMinorVisibleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesMinorVisibleProperty, value); }
		}
		#endregion
		#region GridLinesVisible
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "GridLinesVisible")]
		public bool GridLinesVisible {
			get { return GetValue<bool>(AxisBase.GridLinesVisibleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.GridLinesVisibleProperty, value); }
		}
		#endregion
		#region Interlaced
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Interlaced")]
		[System.ComponentModel.Category("Behavior")]
		public bool Interlaced {
			get { return GetValue<bool>(AxisBase.InterlacedProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.InterlacedProperty, value); }
		}
		#endregion
		#region InterlacedBrush
		[System.ComponentModel.Category("Brushes")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "InterlacedBrush")]
		public Brush InterlacedBrush {
			get { return GetValue<Brush>(AxisBase.InterlacedBrushProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.InterlacedBrushProperty, value); }
		}
		#endregion
		#region Label
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "Label")]
		public DevExpress.Xpf.Charts.AxisLabel Label {
			get { return GetValue<AxisLabel>(AxisBase.LabelProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.LabelProperty, value); }
		}
		#endregion
		#region MinorCount
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "MinorCount")]
		[System.ComponentModel.Category("Behavior")]
		public int MinorCount {
			get { return GetValue<int>(AxisBase.MinorCountProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.MinorCountProperty, value); }
		}
		#endregion
		#region NumericOptions
		/// <summary>
		/// Kept obsolete and hidden exactly as on AxisBaseStyle, so using it from a trigger also
		/// raises the compiler warning.
		/// </summary>
		[System.Obsolete("The AxisBase.NumericOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.")]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "NumericOptions")]
		public DevExpress.Xpf.Charts.NumericOptions NumericOptions {
			get { return GetValue<NumericOptions>(AxisBase.NumericOptionsProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.NumericOptionsProperty, value); }
		}
		#endregion
		#region QualitativeScaleComparer
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "QualitativeScaleComparer")]
		[System.ComponentModel.Browsable(false)]
		public System.Collections.IComparer QualitativeScaleComparer {
			get { return GetValue<IComparer>(AxisBase.QualitativeScaleComparerProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.QualitativeScaleComparerProperty, value); }
		}
		#endregion
		#region ActualGridLinesLineStyle
		/// <summary>
		/// Appears only on the trigger extension. It keys
		/// AxisBase.ActualGridLinesLineStyleProperty, a separate field from
		/// GridLinesLineStyleProperty, and is hidden from both property grids and IntelliSense.
		/// </summary>
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "ActualGridLinesLineStyle")]
		public DevExpress.Xpf.Charts.LineStyle ActualGridLinesLineStyle {
			get { return GetValue<LineStyle>(AxisBase.ActualGridLinesLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.ActualGridLinesLineStyleProperty, value); }
		}
		#endregion
		#region ActualGridLinesMinorLineStyle
		/// <summary>
		/// Same arrangement for the minor grid lines: ActualGridLinesMinorLineStyleProperty is its
		/// own key, distinct from GridLinesMinorLineStyleProperty.
		/// </summary>
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(AxisBase), "ActualGridLinesMinorLineStyle")]
		public DevExpress.Xpf.Charts.LineStyle ActualGridLinesMinorLineStyle {
			get { return GetValue<LineStyle>(AxisBase.ActualGridLinesMinorLineStyleProperty, typeof(AxisBase)); }
			set { SetValue(AxisBase.ActualGridLinesMinorLineStyleProperty, value); }
		}
		#endregion
	}
}
