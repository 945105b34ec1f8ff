/*
 * Gives triggers typed access to ChartControl dependency properties. Each getter reads through
 * GetValue<T>(key, typeof(ChartControl)), and each setter passes the value to base.SetValue under
 * the same key. Unlike ChartControlStyle, it declares no _Source companions, no events and no
 * GetTargetType override. It also adds AnimationRecords and Annotations, which ChartControlStyle
 * does not declare.
 */
namespace DevExpress.Xpf.Charts.TypedStyles {
	using System;
	using System.Windows;
	using System.Windows.Markup;
	using System.Windows.Controls;
	using System.Collections;
	using DevExpress.Xpf.TypedStyles;
	using System.ComponentModel;
	using DevExpress.Xpf.Charts.Native;
	
	public class ChartControlTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.ChartControlBaseTriggerExtension {
		/// <summary>
		/// AnimationMode and the obsolete EnableAnimation below map to different ChartControl
		/// properties. A trigger that sets both therefore carries two separate values.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AnimationMode")]
		[Category("Animation")]
		public ChartAnimationMode AnimationMode {
			// Every getter in this class passes typeof(ChartControl) as the owner together with
			// the property key.
			get { return this.GetValue<ChartAnimationMode>(ChartControl.AnimationModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnimationModeProperty, value); }
		}
		/// <summary>
		/// The annotation source, template and selector are independent properties, with no link
		/// between them in this class.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemsSource")]
		[Category("Elements")]
		public IEnumerable AnnotationItemsSource {
			get { return this.GetValue<IEnumerable>(ChartControl.AnnotationItemsSourceProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemsSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplate")]
		[Category("Elements")]
		public DataTemplate AnnotationItemTemplate {
			get { return this.GetValue<DataTemplate>(ChartControl.AnnotationItemTemplateProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "AnnotationItemTemplateSelector")]
		[Category("Elements")]
		public DataTemplateSelector AnnotationItemTemplateSelector {
			get { return this.GetValue<DataTemplateSelector>(ChartControl.AnnotationItemTemplateSelectorProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationItemTemplateSelectorProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "CrosshairOptions")]
		[Category("Crosshair")]
		public CrosshairOptions CrosshairOptions {
			get { return this.GetValue<CrosshairOptions>(ChartControl.CrosshairOptionsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.CrosshairOptionsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "DataSource")]
		[Category("Data")]
		public object DataSource {
			get { return this.GetValue<object>(ChartControl.DataSourceProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.DataSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "Diagram")]
		[Category("Elements")]
		public Diagram Diagram {
			get { return this.GetValue<Diagram>(ChartControl.DiagramProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.DiagramProperty, value); }
		}
		/// <summary>
		/// The Obsolete flag is false, so using this member compiles with a warning. The Browsable
		/// and EditorBrowsable attributes hide it from property grids and IntelliSense, yet it
		/// still reaches EnableAnimationProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "EnableAnimation")]
		[Obsolete("The ChartControl.EnableAnimation property is obsolete now. Use the ChartControl.AnimationMode property instead.", false)]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public Boolean EnableAnimation {
			get { return this.GetValue<Boolean>(ChartControl.EnableAnimationProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.EnableAnimationProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "IndicatorsPalette")]
		[Category("Presentation")]
		public IndicatorsPalette IndicatorsPalette {
			get { return this.GetValue<IndicatorsPalette>(ChartControl.IndicatorsPaletteProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.IndicatorsPaletteProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "Legend")]
		[Category("Elements")]
		public Legend Legend {
			get { return this.GetValue<Legend>(ChartControl.LegendProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.LegendProperty, value); }
		}
		/// <summary>
		/// The selection members have no Category attribute, so property grids list them under the
		/// default category.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItem")]
		public object SelectedItem {
			get { return this.GetValue<object>(ChartControl.SelectedItemProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectedItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SelectedItems")]
		public IList SelectedItems {
			get { return this.GetValue<IList>(ChartControl.SelectedItemsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectedItemsProperty, value); }
		}
		/// <summary>
		/// SelectionMode and SeriesSelectionMode are two distinct enum-typed properties, each with
		/// its own key.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "SelectionMode")]
		public ElementSelectionMode SelectionMode {
			get { return this.GetValue<ElementSelectionMode>(ChartControl.SelectionModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "SeriesSelectionMode")]
		public SeriesSelectionMode SeriesSelectionMode {
			get { return this.GetValue<SeriesSelectionMode>(ChartControl.SeriesSelectionModeProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.SeriesSelectionModeProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipController")]
		[Category("Behavior")]
		public ChartToolTipController ToolTipController {
			get { return this.GetValue<ChartToolTipController>(ChartControl.ToolTipControllerProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipControllerProperty, value); }
		}
		/// <summary>
		/// Nullable&lt;Boolean&gt; lets a trigger carry null as well as true and false, and the
		/// getter returns that null unchanged.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipEnabled")]
		[Category("Behavior")]
		public Nullable<Boolean> ToolTipEnabled {
			get { return this.GetValue<Nullable<Boolean>>(ChartControl.ToolTipEnabledProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipEnabledProperty, value); }
		}
		/// <summary>
		/// ToolTipItem is hidden from designers and IntelliSense but, unlike EnableAnimation, it is
		/// not marked obsolete.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipItem")]
		[Browsable(false)]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]		public ToolTipItem ToolTipItem {
			get { return this.GetValue<ToolTipItem>(ChartControl.ToolTipItemProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipItemProperty, value); }
		}
		[DXTypedStyleDescription(typeof(ChartControl), "ToolTipOptions")]
		[Category("Behavior")]
		public ToolTipOptions ToolTipOptions {
			get { return this.GetValue<ToolTipOptions>(ChartControl.ToolTipOptionsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.ToolTipOptionsProperty, value); }
		}
		/// <summary>
		/// AnimationRecords and Annotations are collection-typed properties declared on the trigger
		/// only; ChartControlStyle has no counterpart for either.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "AnimationRecords")]
		[Category("Animation")]
		public ChartAnimationRecordCollection AnimationRecords {
			get { return this.GetValue<ChartAnimationRecordCollection>(ChartControl.AnimationRecordsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnimationRecordsProperty, value); }
		}
		/// <summary>
		/// Annotations reads and writes AnnotationsProperty in the same way as the other members,
		/// typed as AnnotationCollection.
		/// </summary>
		[DXTypedStyleDescription(typeof(ChartControl), "Annotations")]
		[Category("Elements")]
		public AnnotationCollection Annotations {
			get { return this.GetValue<AnnotationCollection>(ChartControl.AnnotationsProperty, typeof(ChartControl)); }
			set { base.SetValue(ChartControl.AnnotationsProperty, value); }
		}
	}
}
