/*
 * Style for chart data filters, a non-visual chart element, described by column name, condition,
 * data type and value. Each of the four entries has a typed accessor and a _Source accessor, so a
 * markup extension such as a binding can supply it, and all four are grouped under Common.
 * GetTargetType ties the style to DataFilter.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class DataFilterStyle : ChartNonVisualElementStyle {
		protected override Type GetTargetType() { return typeof(DataFilter); }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "ColumnName")]
		public string ColumnName { get { return this.GetValue<string>(DataFilter.ColumnNameProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ColumnNameProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "ColumnName")]
		public MarkupExtension ColumnName_Source { get { return GetSource_(DataFilter.ColumnNameProperty); } set { SetSource(DataFilter.ColumnNameProperty, value); } }
		/// <summary>
		/// Condition takes a DataFilterCondition value; together with ColumnName, DataType and
		/// Value it makes up the filter's settings.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Condition")]
		public DataFilterCondition Condition { get { return this.GetValue<DataFilterCondition>(DataFilter.ConditionProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ConditionProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Condition")]
		public MarkupExtension Condition_Source { get { return GetSource_(DataFilter.ConditionProperty); } set { SetSource(DataFilter.ConditionProperty, value); } }
		/// <summary>
		/// DataType stores a System.Type object itself, not a type name string.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "DataType")]
		public Type DataType { get { return this.GetValue<Type>(DataFilter.DataTypeProperty, typeof(DataFilter)); } set { SetValue(DataFilter.DataTypeProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "DataType")]
		public MarkupExtension DataType_Source { get { return GetSource_(DataFilter.DataTypeProperty); } set { SetSource(DataFilter.DataTypeProperty, value); } }
		/// <summary>
		/// Value is typed object, and this accessor does no check against DataType; whatever the
		/// setter receives is handed to SetValue.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Value")]
		public object Value { get { return this.GetValue<object>(DataFilter.ValueProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ValueProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Value")]
		public MarkupExtension Value_Source { get { return GetSource_(DataFilter.ValueProperty); } set { SetSource(DataFilter.ValueProperty, value); } }
	}
}
