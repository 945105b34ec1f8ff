namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Typed trigger extension for Axis. Each of its nine properties reads through
	/// GetValue&lt;T&gt;, passing an Axis dependency property identifier and typeof(Axis), and
	/// writes through SetValue on the same identifier. A new property should repeat this pair of
	/// calls with matching identifiers.
	/// </summary>
	public class AxisTriggerExtension : AxisBaseTriggerExtension {
		/// <summary>
		/// The attribute ties the member to Axis by a property name written as a string, which the
		/// compiler does not check, so a rename must update it by hand. Obsolete with false gives a
		/// warning, not an error, and Browsable(false) with EditorBrowsable(Never) hides the member
		/// from property grids and code completion.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "DateTimeGridAlignment")]
		[System.Obsolete("The DateTimeGridAlignment property is now obsolete. Use the GridAlignment property of the ContinuousDateTimeScaleOptions or ManualDateTimeScaleOptions object assigned to the DateTimeScaleOptions property instead of the DateTimeGridAlignment property.", false)]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public DateTimeMeasurementUnit DateTimeGridAlignment {
			// The generic argument must match the value type of
			// Axis.DateTimeGridAlignmentProperty, and the typed result is returned as is.
			get { return this.GetValue<DateTimeMeasurementUnit>(Axis.DateTimeGridAlignmentProperty, typeof(Axis)); }
			// The setter writes the same identifier the getter reads, which keeps reads and writes
			// of one trigger property paired.
			set { SetValue(Axis.DateTimeGridAlignmentProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "DateTimeMeasureUnit")]
		[System.Obsolete("The Axis.DateTimeMeasureUnit property is now obsolete. Use the AxisX.ManualDateTimeScaleOptions.MeasureUnit property instead.", false)]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public DateTimeMeasurementUnit DateTimeMeasureUnit {
			get { return this.GetValue<DateTimeMeasurementUnit>(Axis.DateTimeMeasureUnitProperty, typeof(Axis)); }
			set { SetValue(Axis.DateTimeMeasureUnitProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "DateTimeOptions")]
		[System.Obsolete("The Axis.DateTimeOptions property is obsolete now. Use the AxisLabel.TextPattern property instead.", false)]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public DateTimeOptions DateTimeOptions {
			get { return this.GetValue<DateTimeOptions>(Axis.DateTimeOptionsProperty, typeof(Axis)); }
			set { SetValue(Axis.DateTimeOptionsProperty, value); }
		}

		/// <summary>
		/// GridSpacing holds a double. Like the date-time members above, it is obsolete, and its
		/// message points to the scale options objects.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "GridSpacing")]
		[System.Obsolete("The Axis.GridSpacing property is now obsolete.  Use the Axis.ContinuousNumericScaleOptions.GridSpacing, AxisX.ManualNumericScaleOptions.GridSpacing, Axis.ContinuousDateTimeScaleOptions.GridSpacing, or AxisX.ManualDateTimeScaleOptions.GridSpacing property instead.", false)]
		[System.ComponentModel.Browsable(false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public double GridSpacing {
			get { return this.GetValue<double>(Axis.GridSpacingProperty, typeof(Axis)); }
			set { SetValue(Axis.GridSpacingProperty, value); }
		}

		/// <summary>
		/// Logarithmic and LogarithmicBase have no Obsolete or hiding attributes, so they stay
		/// visible under the Behavior category.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "Logarithmic")]
		[System.ComponentModel.Category("Behavior")]
		public bool Logarithmic {
			get { return this.GetValue<bool>(Axis.LogarithmicProperty, typeof(Axis)); }
			set { SetValue(Axis.LogarithmicProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "LogarithmicBase")]
		[System.ComponentModel.Category("Behavior")]
		public double LogarithmicBase {
			get { return this.GetValue<double>(Axis.LogarithmicBaseProperty, typeof(Axis)); }
			set { SetValue(Axis.LogarithmicBaseProperty, value); }
		}

		/// <summary>
		/// Range is obsolete and hidden like the members above, yet it also carries the Common
		/// category.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "Range")]
		[System.ComponentModel.Category("Common")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Obsolete("This property is obsolete now. To specify a custom range, use the Axis2D.VisualRange and AxisBase.WholeRange properties instead. For more information, see the corresponding topic in the documentation.", false)]
		[System.ComponentModel.Browsable(false)]
		public AxisRange Range {
			get { return this.GetValue<AxisRange>(Axis.RangeProperty, typeof(Axis)); }
			set { SetValue(Axis.RangeProperty, value); }
		}

		/// <summary>
		/// Title is exposed under the Elements category and holds an AxisTitle object.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "Title")]
		[System.ComponentModel.Category("Elements")]
		public AxisTitle Title {
			get { return this.GetValue<AxisTitle>(Axis.TitleProperty, typeof(Axis)); }
			set { SetValue(Axis.TitleProperty, value); }
		}

		/// <summary>
		/// WholeRange is one of the replacements named in the Range obsolete message, and it shares
		/// the Common category.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(Axis), "WholeRange")]
		[System.ComponentModel.Category("Common")]
		public Range WholeRange {
			// The generic argument here is Range, unlike the AxisRange used by the obsolete Range
			// property.
			get { return this.GetValue<Range>(Axis.WholeRangeProperty, typeof(Axis)); }
			set { SetValue(Axis.WholeRangeProperty, value); }
		}
	}
}
