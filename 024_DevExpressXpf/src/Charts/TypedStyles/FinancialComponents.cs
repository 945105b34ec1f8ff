/*
 * Typed style wrappers for chart text elements and for the presentation, items-control and panel
 * types that indicators and their labels use. ChartTextElementStyle and its trigger extension
 * expose ElementTemplate and Visible, with _Source twins on the style, through GetValue, SetValue,
 * GetSource_ and SetSource calls read through ChartTextElement's dependency property fields. Every
 * other Style class here only overrides GetTargetType, and every other TriggerExtension is an
 * empty subclass, so all their members come from their base classes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using DevExpress.Xpf.Charts.FinancialIndicators;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Charts.Indicators.Extended;
using DevExpress.Xpf.Charts.Native;
namespace DevExpress.Xpf.Charts.TypedStyles {
	public class ChartTextElementStyle : ChartElementStyle {
		protected override Type GetTargetType() {
			return typeof(ChartTextElement);
		}
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "ElementTemplate")]
		public DataTemplate ElementTemplate {
			// ChartTextElement is passed as the declaring type, and subclasses such as
			// IndicatorLabelStyle keep it even though they target IndicatorLabel.
			get { return this.GetValue<DataTemplate>(ChartTextElement.ElementTemplateProperty, typeof(ChartTextElement)); }
			set { SetValue(ChartTextElement.ElementTemplateProperty, value); }
		}
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "ElementTemplate")]
		public MarkupExtension ElementTemplate_Source {
			get { return GetSource_(ChartTextElement.ElementTemplateProperty); }
			set { SetSource(ChartTextElement.ElementTemplateProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "Visible")]
		public bool Visible {
			get { return this.GetValue<bool>(ChartTextElement.VisibleProperty, typeof(ChartTextElement)); }
			set { SetValue(ChartTextElement.VisibleProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "Visible")]
		public MarkupExtension Visible_Source {
			get { return GetSource_(ChartTextElement.VisibleProperty); }
			set { SetSource(ChartTextElement.VisibleProperty, value); }
		}
	}
	public class ChartTextElementTriggerExtension : ChartElementTriggerExtension {
		[Category("Presentation")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "ElementTemplate")]
		public DataTemplate ElementTemplate {
			get { return this.GetValue<DataTemplate>(ChartTextElement.ElementTemplateProperty, typeof(ChartTextElement)); }
			set { SetValue(ChartTextElement.ElementTemplateProperty, value); }
		}
		[Category("Behavior")]
		[DXTypedStyleDescription(typeof(ChartTextElement), "Visible")]
		public bool Visible {
			get { return this.GetValue<bool>(ChartTextElement.VisibleProperty, typeof(ChartTextElement)); }
			set { SetValue(ChartTextElement.VisibleProperty, value); }
		}
	}
	/// <summary>
	/// Adds no members: it retargets the inherited ElementTemplate and Visible to IndicatorLabel,
	/// which is the type that FibonacciIndicatorStyle.Label holds.
	/// </summary>
	public class IndicatorLabelStyle : ChartTextElementStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorLabel);
		}
	}
	/// <summary>
	/// Empty, so it offers exactly the ElementTemplate and Visible values of
	/// ChartTextElementTriggerExtension.
	/// </summary>
	public class IndicatorLabelTriggerExtension : ChartTextElementTriggerExtension {
	}
	public class IndicatorLabelPresentationStyle : ChartElementBaseStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorLabelPresentation);
		}
	}
	public class IndicatorLabelPresentationTriggerExtension : ChartElementBaseTriggerExtension {
	}
	public class FibonacciLabelItemsControlStyle : ChartItemsControlStyle {
		protected override Type GetTargetType() {
			return typeof(FibonacciLabelItemsControl);
		}
	}
	public class FibonacciLabelItemsControlTriggerExtension : ChartItemsControlTriggerExtension {
	}
	/// <summary>
	/// The base class is written with its full namespace because
	/// System.Windows.Controls.TypedStyles is not imported at the top of this file.
	/// </summary>
	public class IndicatorLabelElementsPanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorLabelElementsPanel);
		}
	}
	public class IndicatorLabelElementsPanelTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension {
	}
	/// <summary>
	/// IndicatorPresentation and IndicatorLabelPresentation both build on ChartElementBaseStyle
	/// rather than ChartTextElementStyle, so neither inherits ElementTemplate or Visible from it.
	/// </summary>
	public class IndicatorPresentationStyle : ChartElementBaseStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorPresentation);
		}
	}
	public class IndicatorPresentationTriggerExtension : ChartElementBaseTriggerExtension {
	}
	/// <summary>
	/// Pairs with FibonacciLabelItemsControlStyle: both derive from ChartItemsControlStyle and
	/// differ only in the target type.
	/// </summary>
	public class IndicatorItemsControlStyle : ChartItemsControlStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorItemsControl);
		}
	}
	public class IndicatorItemsControlTriggerExtension : ChartItemsControlTriggerExtension {
	}
	public class IndicatorElementsPanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
		protected override Type GetTargetType() {
			return typeof(IndicatorElementsPanel);
		}
	}
	public class IndicatorElementsPanelTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension {
	}
}
