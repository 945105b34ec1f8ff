/*
 * Exposes RadarAxisX2D dependency properties as strongly typed members of a style class and of a
 * trigger extension. RadarAxisX2DStyle names RadarAxisX2D as its target through GetTargetType. It
 * pairs each typed member with a _Source member of type MarkupExtension, which addresses the same
 * dependency property through GetSource_ and SetSource rather than GetValue and SetValue.
 * RadarAxisX2DTriggerExtension repeats the typed members but declares no _Source counterparts.
 * Neither class holds fields: every accessor forwards to inherited helpers with a RadarAxisX2D
 * property field, and the obsolete members stay usable but hidden from editors.
 */
using System;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class RadarAxisX2DStyle : CircularAxisX2DStyle {
		/// <summary>
		/// The target type returned here matches the owner type that every getter below passes to
		/// GetValue.
		/// </summary>
		protected override Type GetTargetType() { return typeof(RadarAxisX2D); }
		/// <summary>
		/// Obsolete with false lets code that uses this member still build, with a warning rather
		/// than an error. EditorBrowsable Never and Browsable false keep it out of IntelliSense and
		/// property grids. The same attribute set marks every obsolete member in both classes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeGridAlignment")]
		public DateTimeMeasurementUnit DateTimeGridAlignment { 
			// The getter passes the property field plus RadarAxisX2D as owner type to GetValue.
			// The setter hands only the field and the new value to SetValue, so both sides address
			// the same DateTimeGridAlignmentProperty.
			get { return GetValue<DateTimeMeasurementUnit>(RadarAxisX2D.DateTimeGridAlignmentProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeGridAlignmentProperty, value); } 
		}
		/// <summary>
		/// Targets the same DateTimeGridAlignmentProperty as the typed member above but carries a
		/// MarkupExtension, such as a Binding or a resource reference, in place of a literal value.
		/// The getter uses GetSource_ and the setter uses SetSource.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeGridAlignment")]
		public MarkupExtension DateTimeGridAlignment_Source { 
			get { return GetSource_(RadarAxisX2D.DateTimeGridAlignmentProperty); }
			set { SetSource(RadarAxisX2D.DateTimeGridAlignmentProperty, value); } 
		}
		/// <summary>
		/// Shares the DateTimeMeasurementUnit type with DateTimeGridAlignment but writes its own
		/// DateTimeMeasureUnitProperty, so setting one leaves the other unchanged in the style.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeMeasureUnit")]
		public DateTimeMeasurementUnit DateTimeMeasureUnit { 
			get { return GetValue<DateTimeMeasurementUnit>(RadarAxisX2D.DateTimeMeasureUnitProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeMeasureUnitProperty, value); } 
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeMeasureUnit")]
		public MarkupExtension DateTimeMeasureUnit_Source { 
			get { return GetSource_(RadarAxisX2D.DateTimeMeasureUnitProperty); }
			set { SetSource(RadarAxisX2D.DateTimeMeasureUnitProperty, value); } 
		}
		/// <summary>
		/// Stores a DateTimeOptions object under DateTimeOptionsProperty. Being obsolete does not
		/// stop the setter, so a style that assigns it still writes that property through SetValue.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The RadarAxisX2D.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeOptions")]
		public DateTimeOptions DateTimeOptions { 
			get { return GetValue<DateTimeOptions>(RadarAxisX2D.DateTimeOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeOptionsProperty, value); } 
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The RadarAxisX2D.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeOptions")]
		public MarkupExtension DateTimeOptions_Source { 
			get { return GetSource_(RadarAxisX2D.DateTimeOptionsProperty); }
			set { SetSource(RadarAxisX2D.DateTimeOptionsProperty, value); } 
		}
		/// <summary>
		/// Typed as DateTimeScaleOptionsBase, so any derived options object can be assigned.
		/// Nothing here copies the obsolete DateTimeGridAlignment or DateTimeMeasureUnit values
		/// into it, since each member writes only its own property.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeScaleOptions")]
		public DateTimeScaleOptionsBase DateTimeScaleOptions { 
			get { return GetValue<DateTimeScaleOptionsBase>(RadarAxisX2D.DateTimeScaleOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeScaleOptionsProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeScaleOptions")]
		public MarkupExtension DateTimeScaleOptions_Source { 
			get { return GetSource_(RadarAxisX2D.DateTimeScaleOptionsProperty); }
			set { SetSource(RadarAxisX2D.DateTimeScaleOptionsProperty, value); } 
		}
		/// <summary>
		/// Logarithmic and LogarithmicBase are separate properties. Setting only LogarithmicBase
		/// does not turn Logarithmic on, because each setter writes just its own field.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Logarithmic")]
		public bool Logarithmic { 
			get { return GetValue<bool>(RadarAxisX2D.LogarithmicProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.LogarithmicProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Logarithmic")]
		public MarkupExtension Logarithmic_Source { 
			get { return GetSource_(RadarAxisX2D.LogarithmicProperty); }
			set { SetSource(RadarAxisX2D.LogarithmicProperty, value); } 
		}
		/// <summary>
		/// The setter does no range check, so a base such as 0, 1 or a negative number reaches
		/// SetValue unchanged.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "LogarithmicBase")]
		public double LogarithmicBase { 
			get { return GetValue<double>(RadarAxisX2D.LogarithmicBaseProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.LogarithmicBaseProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "LogarithmicBase")]
		public MarkupExtension LogarithmicBase_Source { 
			get { return GetSource_(RadarAxisX2D.LogarithmicBaseProperty); }
			set { SetSource(RadarAxisX2D.LogarithmicBaseProperty, value); } 
		}
		/// <summary>
		/// QualitativeScaleOptions sits beside DateTimeScaleOptions as an independent property.
		/// This class sets whichever are assigned and does not choose between them.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "QualitativeScaleOptions")]
		public QualitativeScaleOptions QualitativeScaleOptions { 
			get { return GetValue<QualitativeScaleOptions>(RadarAxisX2D.QualitativeScaleOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.QualitativeScaleOptionsProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "QualitativeScaleOptions")]
		public MarkupExtension QualitativeScaleOptions_Source { 
			get { return GetSource_(RadarAxisX2D.QualitativeScaleOptionsProperty); }
			set { SetSource(RadarAxisX2D.QualitativeScaleOptionsProperty, value); } 
		}
		/// <summary>
		/// Range (of type AxisRange) and WholeRange (of type Range) write different dependency
		/// properties. A style that sets both carries both values, and which one takes effect is
		/// not decided in this class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Range property is obsolete now. Use the WholeRange property instead.", false)]
		[Browsable(false)]
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Range")]
		public AxisRange Range { 
			get { return GetValue<AxisRange>(RadarAxisX2D.RangeProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.RangeProperty, value); } 
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Range property is obsolete now. Use the WholeRange property instead.", false)]
		[Browsable(false)]
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Range")]
		public MarkupExtension Range_Source { 
			get { return GetSource_(RadarAxisX2D.RangeProperty); }
			set { SetSource(RadarAxisX2D.RangeProperty, value); } 
		}
		/// <summary>
		/// Inside this class, the type name Range in this declaration resolves to the Range type,
		/// not to the obsolete Range property, because C# type lookup skips non-type members.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "WholeRange")]
		public Range WholeRange { 
			get { return GetValue<Range>(RadarAxisX2D.WholeRangeProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.WholeRangeProperty, value); } 
		}
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "WholeRange")]
		public MarkupExtension WholeRange_Source { 
			get { return GetSource_(RadarAxisX2D.WholeRangeProperty); }
			set { SetSource(RadarAxisX2D.WholeRangeProperty, value); } 
		}
	}
	/// <summary>
	/// Mirrors the style's typed members for the same RadarAxisX2D properties and passes the same
	/// owner type to GetValue. It declares no _Source members, so this class offers only plain
	/// typed values for them.
	/// </summary>
	public class RadarAxisX2DTriggerExtension : CircularAxisX2DTriggerExtension {
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeGridAlignment")]
		public DateTimeMeasurementUnit DateTimeGridAlignment { 
			get { return GetValue<DateTimeMeasurementUnit>(RadarAxisX2D.DateTimeGridAlignmentProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeGridAlignmentProperty, value); } 
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeMeasureUnit")]
		public DateTimeMeasurementUnit DateTimeMeasureUnit { 
			get { return GetValue<DateTimeMeasurementUnit>(RadarAxisX2D.DateTimeMeasureUnitProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeMeasureUnitProperty, value); } 
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The RadarAxisX2D.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeOptions")]
		public DateTimeOptions DateTimeOptions { 
			get { return GetValue<DateTimeOptions>(RadarAxisX2D.DateTimeOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeOptionsProperty, value); } 
		}
		/// <summary>
		/// DateTimeScaleOptions and QualitativeScaleOptions here accept option objects directly.
		/// With no _Source member, no MarkupExtension can be assigned to them through this class.
		/// </summary>
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "DateTimeScaleOptions")]
		public DateTimeScaleOptionsBase DateTimeScaleOptions { 
			get { return GetValue<DateTimeScaleOptionsBase>(RadarAxisX2D.DateTimeScaleOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.DateTimeScaleOptionsProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Logarithmic")]
		public bool Logarithmic { 
			get { return GetValue<bool>(RadarAxisX2D.LogarithmicProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.LogarithmicProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "LogarithmicBase")]
		public double LogarithmicBase { 
			get { return GetValue<double>(RadarAxisX2D.LogarithmicBaseProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.LogarithmicBaseProperty, value); } 
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "QualitativeScaleOptions")]
		public QualitativeScaleOptions QualitativeScaleOptions { 
			get { return GetValue<QualitativeScaleOptions>(RadarAxisX2D.QualitativeScaleOptionsProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.QualitativeScaleOptionsProperty, value); } 
		}
		/// <summary>
		/// As in the style, Range and WholeRange below write separate properties.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("The Range property is obsolete now. Use the WholeRange property instead.", false)]
		[Browsable(false)]
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "Range")]
		public AxisRange Range { 
			get { return GetValue<AxisRange>(RadarAxisX2D.RangeProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.RangeProperty, value); } 
		}
		[Category("Common")]
		[DXTypedStyleDescription(typeof(RadarAxisX2D), "WholeRange")]
		public Range WholeRange { 
			get { return GetValue<Range>(RadarAxisX2D.WholeRangeProperty, typeof(RadarAxisX2D)); } 
			set { SetValue(RadarAxisX2D.WholeRangeProperty, value); } 
		}
	}
}
