/*
 * Exposes the settable properties of the CircularAxisY2D chart axis as strongly typed members of a
 * style object, so a style for that axis can be written with ordinary property syntax in code or
 * XAML. Each property comes as a pair: a value accessor that reads through the inherited generic
 * GetValue and writes through SetValue, and a _Source accessor that takes a MarkupExtension and
 * passes it to GetSource_ and SetSource. Both halves of every pair use the same static property
 * field on CircularAxisY2D as their key. GetTargetType ties the whole style to that axis type.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows.Media;
	using DevExpress.Xpf.TypedStyles;
	using DevExpress.Xpf.Core.TypedStyles;
	using DevExpress.Xpf.Core;
	using System.Windows.Controls;
	using System.Windows.Markup;
	using System.ComponentModel;
	using System.Windows;
	
	/// <summary>
	/// Declares no fields of its own, and every member passes straight through to the inherited
	/// store. To add a new axis property, add another value/_Source pair keyed by the matching
	/// CircularAxisY2D property field, and put the same description attribute on both halves.
	/// </summary>
	public class CircularAxisY2DStyle : AxisBaseStyle {
		/// <summary>
		/// Reports CircularAxisY2D to the base class as the type this style applies to. Every
		/// property key used below is declared on that same type, so the return value and the keys
		/// should change together.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(CircularAxisY2D);
		}
		#region Brush
		/// <summary>
		/// The getter passes the property key and typeof(CircularAxisY2D) to the generic GetValue,
		/// which returns the value typed as Brush. The setter hands the value to SetValue
		/// unchanged, with no null or other check made in this class.
		/// </summary>
		[Category("Brushes")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Brush")]
		public System.Windows.Media.Brush Brush { get { return GetValue<System.Windows.Media.Brush>(CircularAxisY2D.BrushProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.BrushProperty, value); } }
		/// <summary>
		/// Source counterpart of Brush, stored under the same BrushProperty key. Instead of a
		/// concrete brush it accepts a MarkupExtension, for example a binding or a resource
		/// reference written in XAML.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Brush")]
		[Category("Brushes")]
		public MarkupExtension Brush_Source { get { return GetSource_(CircularAxisY2D.BrushProperty); } set { SetSource(CircularAxisY2D.BrushProperty, value); } }
		#endregion
		#region DateTimeGridAlignment
		/// <summary>
		/// Obsolete pair. Obsolete raises a compiler warning wherever the property is used,
		/// Browsable(false) hides it from property grids, and EditorBrowsable(Never) hides it from
		/// code completion. The getter and setter still read and write
		/// DateTimeGridAlignmentProperty, so styles that set it keep compiling and still store the
		/// value.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeGridAlignment")]
		[Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DateTimeMeasurementUnit DateTimeGridAlignment { get { return GetValue<DateTimeMeasurementUnit>(CircularAxisY2D.DateTimeGridAlignmentProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.DateTimeGridAlignmentProperty, value); } }
		/// <summary>
		/// Carries the same four attributes as its value accessor, so the pair stays hidden and
		/// flagged as a unit. Removing them from only one half would expose that half in designers
		/// on its own.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeGridAlignment")]
		[Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension DateTimeGridAlignment_Source { get { return GetSource_(CircularAxisY2D.DateTimeGridAlignmentProperty); } set { SetSource(CircularAxisY2D.DateTimeGridAlignmentProperty, value); } }
		#endregion
		#region DateTimeMeasureUnit
		/// <summary>
		/// Another hidden obsolete pair. Its value type, DateTimeMeasurementUnit, is the same enum
		/// used by DateTimeGridAlignment, but it reads and writes the separate
		/// DateTimeMeasureUnitProperty key, so the two settings are stored independently.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeMeasureUnit")]
		[Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DateTimeMeasurementUnit DateTimeMeasureUnit { get { return GetValue<DateTimeMeasurementUnit>(CircularAxisY2D.DateTimeMeasureUnitProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.DateTimeMeasureUnitProperty, value); } }
		/// <summary>
		/// Source half of the obsolete DateTimeMeasureUnit pair, hidden in the same way and keyed
		/// by the same property field.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeMeasureUnit")]
		[Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension DateTimeMeasureUnit_Source { get { return GetSource_(CircularAxisY2D.DateTimeMeasureUnitProperty); } set { SetSource(CircularAxisY2D.DateTimeMeasureUnitProperty, value); } }
		#endregion
		#region DateTimeOptions
		/// <summary>
		/// Obsolete pair for DateTimeOptionsProperty, hidden like the others. Its value is a
		/// DateTimeOptions object rather than an enum, and the setter passes the reference to
		/// SetValue unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeOptions")]
		[Obsolete("The CircularAxisY2D.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DateTimeOptions DateTimeOptions { get { return GetValue<DateTimeOptions>(CircularAxisY2D.DateTimeOptionsProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.DateTimeOptionsProperty, value); } }
		/// <summary>
		/// MarkupExtension form of DateTimeOptions, marked with identical obsolete and visibility
		/// attributes so both halves behave alike in tooling.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeOptions")]
		[Obsolete("The CircularAxisY2D.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MarkupExtension DateTimeOptions_Source { get { return GetSource_(CircularAxisY2D.DateTimeOptionsProperty); } set { SetSource(CircularAxisY2D.DateTimeOptionsProperty, value); } }
		#endregion
		#region DateTimeScaleOptions
		/// <summary>
		/// Typed as ContinuousDateTimeScaleOptions, so the compiler accepts only that class or a
		/// type derived from it through this accessor.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeScaleOptions")]
		[Category("Behavior")]
		public ContinuousDateTimeScaleOptions DateTimeScaleOptions { get { return GetValue<ContinuousDateTimeScaleOptions>(CircularAxisY2D.DateTimeScaleOptionsProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.DateTimeScaleOptionsProperty, value); } }
		/// <summary>
		/// Lets the date-time scale options come from a markup extension instead of a constructed
		/// ContinuousDateTimeScaleOptions instance.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "DateTimeScaleOptions")]
		[Category("Behavior")]
		public MarkupExtension DateTimeScaleOptions_Source { get { return GetSource_(CircularAxisY2D.DateTimeScaleOptionsProperty); } set { SetSource(CircularAxisY2D.DateTimeScaleOptionsProperty, value); } }
		#endregion
		#region Logarithmic
		/// <summary>
		/// Logarithmic and LogarithmicBase are separate keys, and this class sets each one
		/// independently. A base assigned here without Logarithmic being true is still stored as
		/// given.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Logarithmic")]
		public bool Logarithmic { get { return GetValue<bool>(CircularAxisY2D.LogarithmicProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.LogarithmicProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Logarithmic")]
		[Category("Behavior")]
		public MarkupExtension Logarithmic_Source { get { return GetSource_(CircularAxisY2D.LogarithmicProperty); } set { SetSource(CircularAxisY2D.LogarithmicProperty, value); } }
		#endregion
		#region LogarithmicBase
		/// <summary>
		/// The double goes to SetValue with no range check in this class, so values such as 0, 1 or
		/// negatives are passed on exactly as supplied.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "LogarithmicBase")]
		[Category("Behavior")]
		public double LogarithmicBase { get { return GetValue<double>(CircularAxisY2D.LogarithmicBaseProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.LogarithmicBaseProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "LogarithmicBase")]
		[Category("Behavior")]
		public MarkupExtension LogarithmicBase_Source { get { return GetSource_(CircularAxisY2D.LogarithmicBaseProperty); } set { SetSource(CircularAxisY2D.LogarithmicBaseProperty, value); } }
		#endregion
		#region NumericScaleOptions
		/// <summary>
		/// Numeric counterpart of DateTimeScaleOptions: the compiler limits it to
		/// ContinuousNumericScaleOptions or a derived type, and it has its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "NumericScaleOptions")]
		[Category("Behavior")]
		public ContinuousNumericScaleOptions NumericScaleOptions { get { return GetValue<ContinuousNumericScaleOptions>(CircularAxisY2D.NumericScaleOptionsProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.NumericScaleOptionsProperty, value); } }
		/// <summary>
		/// Source half for NumericScaleOptions, keyed by NumericScaleOptionsProperty like its value
		/// accessor.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "NumericScaleOptions")]
		[Category("Behavior")]
		public MarkupExtension NumericScaleOptions_Source { get { return GetSource_(CircularAxisY2D.NumericScaleOptionsProperty); } set { SetSource(CircularAxisY2D.NumericScaleOptionsProperty, value); } }
		#endregion
		#region Range
		/// <summary>
		/// Hidden obsolete pair typed as AxisRange, a different type from the Range used by
		/// WholeRange below. The two keys exist side by side, so a style may set either one or
		/// both.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Range")]
		[Obsolete("The Range property is obsolete now. Use the WholeRange property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Common")]
		public AxisRange Range { get { return GetValue<AxisRange>(CircularAxisY2D.RangeProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.RangeProperty, value); } }
		/// <summary>
		/// Source half of the obsolete Range pair. It keeps the Common category along with the
		/// hiding attributes, matching its value accessor.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Range")]
		[Obsolete("The Range property is obsolete now. Use the WholeRange property instead.")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Category("Common")]
		public MarkupExtension Range_Source { get { return GetSource_(CircularAxisY2D.RangeProperty); } set { SetSource(CircularAxisY2D.RangeProperty, value); } }
		#endregion
		#region Thickness
		/// <summary>
		/// Integer thickness, passed to SetValue as given. Zero or negative values are not rejected
		/// in this class.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Thickness")]
		public int Thickness { get { return GetValue<int>(CircularAxisY2D.ThicknessProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.ThicknessProperty, value); } }
		/// <summary>
		/// Markup-extension form of Thickness, stored under the same ThicknessProperty key.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Thickness")]
		public MarkupExtension Thickness_Source { get { return GetSource_(CircularAxisY2D.ThicknessProperty); } set { SetSource(CircularAxisY2D.ThicknessProperty, value); } }
		#endregion
		#region TickmarksCrossAxis
		/// <summary>
		/// Boolean flag read through GetValue with its own key. It is separate from
		/// TickmarksVisible, so setting one leaves the other untouched in the style.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksCrossAxis")]
		public bool TickmarksCrossAxis { get { return GetValue<bool>(CircularAxisY2D.TickmarksCrossAxisProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksCrossAxisProperty, value); } }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksCrossAxis")]
		public MarkupExtension TickmarksCrossAxis_Source { get { return GetSource_(CircularAxisY2D.TickmarksCrossAxisProperty); } set { SetSource(CircularAxisY2D.TickmarksCrossAxisProperty, value); } }
		#endregion
		#region TickmarksLength
		/// <summary>
		/// Major and minor tickmark settings use separate keys, so setting TickmarksLength leaves
		/// TickmarksMinorLength unchanged in the style. The integer reaches SetValue unchecked.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksLength")]
		[Category("Presentation")]
		public int TickmarksLength { get { return GetValue<int>(CircularAxisY2D.TickmarksLengthProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksLengthProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksLength")]
		[Category("Presentation")]
		public MarkupExtension TickmarksLength_Source { get { return GetSource_(CircularAxisY2D.TickmarksLengthProperty); } set { SetSource(CircularAxisY2D.TickmarksLengthProperty, value); } }
		#endregion
		#region TickmarksMinorLength
		/// <summary>
		/// Length for minor tickmarks, stored independently of the major length above.
		/// </summary>
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorLength")]
		public int TickmarksMinorLength { get { return GetValue<int>(CircularAxisY2D.TickmarksMinorLengthProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksMinorLengthProperty, value); } }
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorLength")]
		public MarkupExtension TickmarksMinorLength_Source { get { return GetSource_(CircularAxisY2D.TickmarksMinorLengthProperty); } set { SetSource(CircularAxisY2D.TickmarksMinorLengthProperty, value); } }
		#endregion
		#region TickmarksMinorThickness
		/// <summary>
		/// Minor tickmark thickness, an integer with its own key. No relation to TickmarksThickness
		/// is enforced in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorThickness")]
		[Category("Presentation")]
		public int TickmarksMinorThickness { get { return GetValue<int>(CircularAxisY2D.TickmarksMinorThicknessProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksMinorThicknessProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorThickness")]
		[Category("Presentation")]
		public MarkupExtension TickmarksMinorThickness_Source { get { return GetSource_(CircularAxisY2D.TickmarksMinorThicknessProperty); } set { SetSource(CircularAxisY2D.TickmarksMinorThicknessProperty, value); } }
		#endregion
		#region TickmarksMinorVisible
		/// <summary>
		/// Placed in the Behavior category while the minor length and thickness are in
		/// Presentation. Category only decides grouping in a property grid and has no effect on how
		/// the value is stored.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorVisible")]
		public bool TickmarksMinorVisible { get { return GetValue<bool>(CircularAxisY2D.TickmarksMinorVisibleProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksMinorVisibleProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksMinorVisible")]
		[Category("Behavior")]
		public MarkupExtension TickmarksMinorVisible_Source { get { return GetSource_(CircularAxisY2D.TickmarksMinorVisibleProperty); } set { SetSource(CircularAxisY2D.TickmarksMinorVisibleProperty, value); } }
		#endregion
		#region TickmarksThickness
		/// <summary>
		/// Major tickmark thickness, keyed by TickmarksThicknessProperty and passed to SetValue
		/// unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksThickness")]
		[Category("Presentation")]
		public int TickmarksThickness { get { return GetValue<int>(CircularAxisY2D.TickmarksThicknessProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksThicknessProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksThickness")]
		[Category("Presentation")]
		public MarkupExtension TickmarksThickness_Source { get { return GetSource_(CircularAxisY2D.TickmarksThicknessProperty); } set { SetSource(CircularAxisY2D.TickmarksThicknessProperty, value); } }
		#endregion
		#region TickmarksVisible
		/// <summary>
		/// Visibility of major tickmarks, independent of TickmarksMinorVisible, which has its own
		/// key.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksVisible")]
		public bool TickmarksVisible { get { return GetValue<bool>(CircularAxisY2D.TickmarksVisibleProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.TickmarksVisibleProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "TickmarksVisible")]
		[Category("Behavior")]
		public MarkupExtension TickmarksVisible_Source { get { return GetSource_(CircularAxisY2D.TickmarksVisibleProperty); } set { SetSource(CircularAxisY2D.TickmarksVisibleProperty, value); } }
		#endregion
		#region Visible
		/// <summary>
		/// Boolean visibility for the axis itself, read and written through VisibleProperty like
		/// the other pairs.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Visible")]
		public bool Visible { get { return GetValue<bool>(CircularAxisY2D.VisibleProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.VisibleProperty, value); } }
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "Visible")]
		public MarkupExtension Visible_Source { get { return GetSource_(CircularAxisY2D.VisibleProperty); } set { SetSource(CircularAxisY2D.VisibleProperty, value); } }
		#endregion
		#region WholeRange
		/// <summary>
		/// In this type position the name Range resolves to a type, not to the obsolete Range
		/// property declared above, because C# looks up type names only among types. The property
		/// therefore holds a different class from AxisRange.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "WholeRange")]
		[Category("Common")]
		public Range WholeRange { get { return GetValue<Range>(CircularAxisY2D.WholeRangeProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.WholeRangeProperty, value); } }
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "WholeRange")]
		[Category("Common")]
		public MarkupExtension WholeRange_Source { get { return GetSource_(CircularAxisY2D.WholeRangeProperty); } set { SetSource(CircularAxisY2D.WholeRangeProperty, value); } }
		#endregion
		#region AlwaysShowZeroLevel
		/// <summary>
		/// Boolean read and written through AlwaysShowZeroLevelProperty. The class applies no
		/// interaction with WholeRange here; both are stored as set.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "AlwaysShowZeroLevel")]
		[Category("Behavior")]
		public bool AlwaysShowZeroLevel { get { return GetValue<bool>(CircularAxisY2D.AlwaysShowZeroLevelProperty, typeof(CircularAxisY2D)); } set { SetValue(CircularAxisY2D.AlwaysShowZeroLevelProperty, value); } }
		/// <summary>
		/// Last source accessor, following the same pattern: GetSource_ and SetSource, keyed by the
		/// same field as its value half.
		/// </summary>
		[DXTypedStyleDescription(typeof(CircularAxisY2D), "AlwaysShowZeroLevel")]
		[Category("Behavior")]
		public MarkupExtension AlwaysShowZeroLevel_Source { get { return GetSource_(CircularAxisY2D.AlwaysShowZeroLevelProperty); } set { SetSource(CircularAxisY2D.AlwaysShowZeroLevelProperty, value); } }
		#endregion
	}
}
