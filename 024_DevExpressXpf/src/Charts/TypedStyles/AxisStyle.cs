/*
 * Extends the AxisBase style surface with properties that belong to Axis. AxisStyle inherits every
 * AxisBaseStyle pair, overrides GetTargetType to return typeof(Axis), and adds pairs keyed by Axis
 * dependency property fields. Each added pair is a typed property, read with GetValue<T> and
 * typeof(Axis) and written with SetValue, plus a _Source twin that moves a MarkupExtension through
 * GetSource_ and SetSource on the same key. Five added pairs are marked obsolete and hidden from
 * designers; Logarithmic, LogarithmicBase, Title and WholeRange are the live additions.
 */
using System;
using System.Windows;
using System.ComponentModel;

namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Grid-line, label and interlacing pairs come from the base class and still key AxisBase
	/// fields with typeof(AxisBase). Members declared here use Axis fields and typeof(Axis).
	/// </summary>
	public class AxisStyle : AxisBaseStyle {
		/// <summary>
		/// Replaces the typeof(AxisBase) result inherited from AxisBaseStyle.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(Axis);
		}
		#region DateTimeGridAlignment
		/// <summary>
		/// DateTimeGridAlignment and DateTimeMeasureUnit both take a DateTimeMeasurementUnit.
		/// Obsolete is given only a message, so uses warn rather than fail, and the message names
		/// the scale-options properties that replace them.
		/// </summary>
		[System.Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeGridAlignment")]
		public DevExpress.Xpf.Charts.DateTimeMeasurementUnit DateTimeGridAlignment {
			get { return GetValue<DateTimeMeasurementUnit>(Axis.DateTimeGridAlignmentProperty, typeof(Axis)); }
			set { SetValue(Axis.DateTimeGridAlignmentProperty, value); }
		}
		/// <summary>
		/// The twin repeats Obsolete, EditorBrowsable(Never) and Browsable(false), so it is flagged
		/// and hidden exactly like the typed property.
		/// </summary>
		[System.Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeGridAlignment")]
		public System.Windows.Markup.MarkupExtension DateTimeGridAlignment_Source {
			get { return GetSource_(Axis.DateTimeGridAlignmentProperty); }
			set { SetSource(Axis.DateTimeGridAlignmentProperty, value); }
		}
		#endregion
		#region DateTimeMeasureUnit
		/// <summary>
		/// A separate key from DateTimeGridAlignment even though the value type is the same, so
		/// writing one does not change the other in this style.
		/// </summary>
		[System.Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeMeasureUnit")]
		public DevExpress.Xpf.Charts.DateTimeMeasurementUnit DateTimeMeasureUnit {
			get { return GetValue<DateTimeMeasurementUnit>(Axis.DateTimeMeasureUnitProperty, typeof(Axis)); }
			set { SetValue(Axis.DateTimeMeasureUnitProperty, value); }
		}
		[System.Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeMeasureUnit")]
		public System.Windows.Markup.MarkupExtension DateTimeMeasureUnit_Source {
			get { return GetSource_(Axis.DateTimeMeasureUnitProperty); }
			set { SetSource(Axis.DateTimeMeasureUnitProperty, value); }
		}
		#endregion
		#region DateTimeOptions
		/// <summary>
		/// Like NumericOptions on AxisBaseStyle, its message points to AxisLabel.TextPattern. It
		/// still stores under Axis.DateTimeOptionsProperty.
		/// </summary>
		[System.Obsolete("The Axis.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeOptions")]
		public DevExpress.Xpf.Charts.DateTimeOptions DateTimeOptions {
			get { return GetValue<DateTimeOptions>(Axis.DateTimeOptionsProperty, typeof(Axis)); }
			set { SetValue(Axis.DateTimeOptionsProperty, value); }
		}
		[System.Obsolete("The Axis.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "DateTimeOptions")]
		public System.Windows.Markup.MarkupExtension DateTimeOptions_Source {
			get { return GetSource_(Axis.DateTimeOptionsProperty); }
			set { SetSource(Axis.DateTimeOptionsProperty, value); }
		}
		#endregion
		#region GridSpacing
		/// <summary>
		/// A plain double passed to SetValue without checks, so zero, negative or NaN values reach
		/// the key unchanged. Its message lists four scale-options GridSpacing properties as
		/// replacements.
		/// </summary>
		[System.Obsolete("The Axis.GridSpacing property is now obsolete.  Use the Axis.ContinuousNumericScaleOptions.GridSpacing, AxisX.ManualNumericScaleOptions.GridSpacing, Axis.ContinuousDateTimeScaleOptions.GridSpacing, or AxisX.ManualDateTimeScaleOptions.GridSpacing property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "GridSpacing")]
		public double GridSpacing {
			get { return GetValue<double>(Axis.GridSpacingProperty, typeof(Axis)); }
			set { SetValue(Axis.GridSpacingProperty, value); }
		}
		[System.Obsolete("The Axis.GridSpacing property is now obsolete.  Use the Axis.ContinuousNumericScaleOptions.GridSpacing, AxisX.ManualNumericScaleOptions.GridSpacing, Axis.ContinuousDateTimeScaleOptions.GridSpacing, or AxisX.ManualDateTimeScaleOptions.GridSpacing property instead."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "GridSpacing")]
		public System.Windows.Markup.MarkupExtension GridSpacing_Source {
			get { return GetSource_(Axis.GridSpacingProperty); }
			set { SetSource(Axis.GridSpacingProperty, value); }
		}
		#endregion
		#region Logarithmic
		/// <summary>
		/// Logarithmic and LogarithmicBase are independent keys in the Behavior category. The style
		/// neither requires the flag when a base is set nor validates the base, so a value such as
		/// 1 or 0 is stored as given.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Logarithmic")]
		public bool Logarithmic {
			get { return GetValue<bool>(Axis.LogarithmicProperty, typeof(Axis)); }
			set { SetValue(Axis.LogarithmicProperty, value); }
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Logarithmic")]
		public System.Windows.Markup.MarkupExtension Logarithmic_Source {
			get { return GetSource_(Axis.LogarithmicProperty); }
			set { SetSource(Axis.LogarithmicProperty, value); }
		}
		#endregion
		#region LogarithmicBase
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "LogarithmicBase")]
		public double LogarithmicBase {
			get { return GetValue<double>(Axis.LogarithmicBaseProperty, typeof(Axis)); }
			set { SetValue(Axis.LogarithmicBaseProperty, value); }
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "LogarithmicBase")]
		public System.Windows.Markup.MarkupExtension LogarithmicBase_Source {
			get { return GetSource_(Axis.LogarithmicBaseProperty); }
			set { SetSource(Axis.LogarithmicBaseProperty, value); }
		}
		#endregion
		#region Range
		/// <summary>
		/// The only obsolete pair here that also has a Category (Common), though Browsable(false)
		/// still keeps it out of property grids. Its value type is AxisRange, distinct from the
		/// Range type used by WholeRange.
		/// </summary>
		[System.Obsolete("This property is obsolete now. To specify a custom range, use the Axis2D.VisualRange and AxisBase.WholeRange properties instead. For more information, see the corresponding topic in the documentation."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Common")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Range")]
		public DevExpress.Xpf.Charts.AxisRange Range {
			get { return GetValue<AxisRange>(Axis.RangeProperty, typeof(Axis)); }
			set { SetValue(Axis.RangeProperty, value); }
		}
		[System.Obsolete("This property is obsolete now. To specify a custom range, use the Axis2D.VisualRange and AxisBase.WholeRange properties instead. For more information, see the corresponding topic in the documentation."), System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Category("Common")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Range")]
		public System.Windows.Markup.MarkupExtension Range_Source {
			get { return GetSource_(Axis.RangeProperty); }
			set { SetSource(Axis.RangeProperty, value); }
		}
		#endregion
		#region Title
		/// <summary>
		/// Title takes a whole AxisTitle element under Elements, the same way Label is styled on
		/// AxisBaseStyle.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Title")]
		public DevExpress.Xpf.Charts.AxisTitle Title {
			get { return GetValue<AxisTitle>(Axis.TitleProperty, typeof(Axis)); }
			set { SetValue(Axis.TitleProperty, value); }
		}
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "Title")]
		public System.Windows.Markup.MarkupExtension Title_Source {
			get { return GetSource_(Axis.TitleProperty); }
			set { SetSource(Axis.TitleProperty, value); }
		}
		#endregion
		#region WholeRange
		/// <summary>
		/// Shares the Common category with the obsolete Range but keys Axis.WholeRangeProperty and
		/// takes the DevExpress.Xpf.Charts.Range type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "WholeRange")]
		[System.ComponentModel.Category("Common")]
		public DevExpress.Xpf.Charts.Range WholeRange {
			// Range in the type argument names the DevExpress.Xpf.Charts.Range type, not the Range
			// property declared above, because C# type-name lookup considers only types.
			get { return GetValue<Range>(Axis.WholeRangeProperty, typeof(Axis)); }
			set { SetValue(Axis.WholeRangeProperty, value); }
		}
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescriptionAttribute(typeof(Axis), "WholeRange")]
		[System.ComponentModel.Category("Common")]
		public System.Windows.Markup.MarkupExtension WholeRange_Source {
			// The twin lets XAML supply WholeRange through a markup extension. GetSource_ and
			// SetSource use the same key as the getter and setter above.
			get { return GetSource_(Axis.WholeRangeProperty); }
			set { SetSource(Axis.WholeRangeProperty, value); }
		}
		#endregion
	}
}
