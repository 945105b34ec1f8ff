/*
 * Typed style wrappers for the Fibonacci chart indicators. Each Style class names its indicator
 * through GetTargetType and exposes that indicator's dependency properties as typed properties.
 * Each TriggerExtension class repeats the same value properties for trigger use. Getters call
 * GetValue with the dependency property and the type that declares it, and setters pass the value
 * to SetValue under that same key. Each value property on a Style class has a MarkupExtension twin
 * ending in _Source that goes through GetSource_ and SetSource on the same key, so a markup
 * extension can be assigned instead of a literal.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using DevExpress.Xpf.Charts.Indicators.Extended;
using DevExpress.Xpf.TypedStyles;
namespace DevExpress.Xpf.Charts.TypedStyles {
	/// <summary>
	/// Base for the three Fibonacci styles below, which inherit Label, ShowLevel23_6 and
	/// ShowLevel76_4 from it along with whatever FinancialIndicatorStyle supplies.
	/// </summary>
	public class FibonacciIndicatorStyle : FinancialIndicatorStyle {
		/// <summary>
		/// FibonacciArcsStyle, FibonacciFansStyle and FibonacciRetracementStyle each override this
		/// again with their own indicator type, so this target applies only to this class or to
		/// subclasses that keep the override.
		/// </summary>
		protected override Type GetTargetType() {
			return typeof(FibonacciIndicator);
		}
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "Label")]
		public IndicatorLabel Label {
			// The second argument is the declaring type FibonacciIndicator, and it stays that even
			// when a subclass targets FibonacciArcs or another derived indicator.
			get { return this.GetValue<IndicatorLabel>(FibonacciIndicator.LabelProperty, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.LabelProperty, value); }
		}
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "Label")]
		public MarkupExtension Label_Source {
			// Reads the same LabelProperty key as Label, so the value member and this source
			// member must keep naming one dependency property.
			get { return GetSource_(FibonacciIndicator.LabelProperty); }
			set { SetSource(FibonacciIndicator.LabelProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel23_6")]
		public bool ShowLevel23_6 {
			get { return this.GetValue<bool>(FibonacciIndicator.ShowLevel23_6Property, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.ShowLevel23_6Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel23_6")]
		public MarkupExtension ShowLevel23_6_Source {
			get { return GetSource_(FibonacciIndicator.ShowLevel23_6Property); }
			set { SetSource(FibonacciIndicator.ShowLevel23_6Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel76_4")]
		public bool ShowLevel76_4 {
			get { return this.GetValue<bool>(FibonacciIndicator.ShowLevel76_4Property, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.ShowLevel76_4Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel76_4")]
		public MarkupExtension ShowLevel76_4_Source {
			get { return GetSource_(FibonacciIndicator.ShowLevel76_4Property); }
			set { SetSource(FibonacciIndicator.ShowLevel76_4Property, value); }
		}
	}
	/// <summary>
	/// Trigger counterpart of FibonacciIndicatorStyle: it repeats Label, ShowLevel23_6 and
	/// ShowLevel76_4 with identical getters and setters, but it has no _Source members and no
	/// GetTargetType override.
	/// </summary>
	public class FibonacciIndicatorTriggerExtension : FinancialIndicatorTriggerExtension {
		[Category("Elements")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "Label")]
		public IndicatorLabel Label {
			// Read through FibonacciIndicator.LabelProperty exactly as on the style, so a trigger
			// and a style address the same indicator property.
			get { return this.GetValue<IndicatorLabel>(FibonacciIndicator.LabelProperty, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.LabelProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel23_6")]
		public bool ShowLevel23_6 {
			get { return this.GetValue<bool>(FibonacciIndicator.ShowLevel23_6Property, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.ShowLevel23_6Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciIndicator), "ShowLevel76_4")]
		public bool ShowLevel76_4 {
			get { return this.GetValue<bool>(FibonacciIndicator.ShowLevel76_4Property, typeof(FibonacciIndicator)); }
			set { SetValue(FibonacciIndicator.ShowLevel76_4Property, value); }
		}
	}
	/// <summary>
	/// Adds only ShowLevel100; the other members come from FibonacciIndicatorStyle and still pass
	/// FibonacciIndicator as their declaring type.
	/// </summary>
	public class FibonacciArcsStyle : FibonacciIndicatorStyle {
		protected override Type GetTargetType() {
			return typeof(FibonacciArcs);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciArcs), "ShowLevel100")]
		public bool ShowLevel100 {
			// Passes FibonacciArcs as the declaring type because ShowLevel100Property is reached
			// through FibonacciArcs, not through the base indicator.
			get { return this.GetValue<bool>(FibonacciArcs.ShowLevel100Property, typeof(FibonacciArcs)); }
			set { SetValue(FibonacciArcs.ShowLevel100Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciArcs), "ShowLevel100")]
		public MarkupExtension ShowLevel100_Source {
			get { return GetSource_(FibonacciArcs.ShowLevel100Property); }
			set { SetSource(FibonacciArcs.ShowLevel100Property, value); }
		}
	}
	/// <summary>
	/// Derives from FibonacciIndicatorTriggerExtension, not from the arcs style, so the inherited
	/// members arrive as plain values without _Source twins.
	/// </summary>
	public class FibonacciArcsTriggerExtension : FibonacciIndicatorTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciArcs), "ShowLevel100")]
		public bool ShowLevel100 {
			get { return this.GetValue<bool>(FibonacciArcs.ShowLevel100Property, typeof(FibonacciArcs)); }
			set { SetValue(FibonacciArcs.ShowLevel100Property, value); }
		}
	}
	public class FibonacciFansStyle : FibonacciIndicatorStyle {
		protected override Type GetTargetType() {
			return typeof(FibonacciFans);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciFans), "ShowLevel0")]
		public bool ShowLevel0 {
			// ShowLevel0Property is reached through FibonacciFans, so FibonacciFans is the
			// declaring type passed to GetValue.
			get { return this.GetValue<bool>(FibonacciFans.ShowLevel0Property, typeof(FibonacciFans)); }
			set { SetValue(FibonacciFans.ShowLevel0Property, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciFans), "ShowLevel0")]
		public MarkupExtension ShowLevel0_Source {
			get { return GetSource_(FibonacciFans.ShowLevel0Property); }
			set { SetSource(FibonacciFans.ShowLevel0Property, value); }
		}
	}
	/// <summary>
	/// Mirrors the single switch that FibonacciFansStyle adds; the shared Fibonacci switches come
	/// from the base trigger extension.
	/// </summary>
	public class FibonacciFansTriggerExtension : FibonacciIndicatorTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciFans), "ShowLevel0")]
		public bool ShowLevel0 {
			get { return this.GetValue<bool>(FibonacciFans.ShowLevel0Property, typeof(FibonacciFans)); }
			set { SetValue(FibonacciFans.ShowLevel0Property, value); }
		}
	}
	public class FibonacciRetracementStyle : FibonacciIndicatorStyle {
		protected override Type GetTargetType() {
			return typeof(FibonacciRetracement);
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciRetracement), "ShowAdditionalLevels")]
		public bool ShowAdditionalLevels {
			// Read through FibonacciRetracement.ShowAdditionalLevelsProperty with a bool type
			// argument that matches the property type declared here.
			get { return this.GetValue<bool>(FibonacciRetracement.ShowAdditionalLevelsProperty, typeof(FibonacciRetracement)); }
			set { SetValue(FibonacciRetracement.ShowAdditionalLevelsProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciRetracement), "ShowAdditionalLevels")]
		public MarkupExtension ShowAdditionalLevels_Source {
			get { return GetSource_(FibonacciRetracement.ShowAdditionalLevelsProperty); }
			set { SetSource(FibonacciRetracement.ShowAdditionalLevelsProperty, value); }
		}
	}
	public class FibonacciRetracementTriggerExtension : FibonacciIndicatorTriggerExtension {
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(FibonacciRetracement), "ShowAdditionalLevels")]
		public bool ShowAdditionalLevels {
			get { return this.GetValue<bool>(FibonacciRetracement.ShowAdditionalLevelsProperty, typeof(FibonacciRetracement)); }
			set { SetValue(FibonacciRetracement.ShowAdditionalLevelsProperty, value); }
		}
	}
}
