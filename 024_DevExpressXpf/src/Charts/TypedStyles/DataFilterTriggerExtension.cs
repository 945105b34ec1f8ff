/*
 * Trigger counterpart for data filters, carrying ColumnName, Condition, DataType and Value as
 * plain values on top of the non-visual element trigger entries. Values go through GetValue and
 * SetValue keyed to DataFilter's dependency properties, the same keys the data filter style uses.
 * Value stays an untyped object here too.
 */
using System;
using System.ComponentModel;
using System.Windows;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class DataFilterTriggerExtension : ChartNonVisualElementTriggerExtension {
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "ColumnName")]
		public string ColumnName { get { return this.GetValue<string>(DataFilter.ColumnNameProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ColumnNameProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Condition")]
		public DataFilterCondition Condition { get { return this.GetValue<DataFilterCondition>(DataFilter.ConditionProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ConditionProperty, value); } }
		/// <summary>
		/// DataType holds a System.Type, which is why this file imports System.
		/// </summary>
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "DataType")]
		public Type DataType { get { return this.GetValue<Type>(DataFilter.DataTypeProperty, typeof(DataFilter)); } set { SetValue(DataFilter.DataTypeProperty, value); } }
		[Category("Common")]
		[DXTypedStyleDescription(typeof(DataFilter), "Value")]
		public object Value { get { return this.GetValue<object>(DataFilter.ValueProperty, typeof(DataFilter)); } set { SetValue(DataFilter.ValueProperty, value); } }
	}
}
