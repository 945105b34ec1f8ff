/*
 * Exposes settings of the chart Legend, LegendsPanel and BarSideBySideSeries3D as strongly typed
 * properties on style and trigger-extension objects. Each getter passes a static Legend
 * dependency-property key and typeof(Legend) to the inherited GetValue. Each setter passes the
 * same key and the new value to the inherited SetValue. None of these classes holds a value in a
 * field of its own; every read and write goes through base-class methods keyed by the dependency
 * property. LegendStyle pairs each value property with a MarkupExtension-typed _Source property
 * that calls GetSource_ and SetSource on the same key. LegendTriggerExtension repeats the value
 * properties without _Source twins and adds CustomItems, while the panel and 3D series classes
 * only fix a target type or inherit everything.
 */
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Controls.TypedStyles;
using System.Collections;
using System.Windows;
using System.Collections.Generic;


namespace DevExpress.Xpf.Charts.TypedStyles {
	// Style: LegendStyle
	public class LegendStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
		/// <summary>
		/// Returns Legend because every property key used in this class is a static field of
		/// Legend. When adding a property here, take its key from Legend as well, so the target
		/// type and the keys stay in step.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(DevExpress.Xpf.Charts.Legend);
		}
		/// <summary>
		/// CustomItemsSource is typed as the non-generic IEnumerable, so any collection type can be
		/// assigned. The Category attribute groups it under Elements in a property grid, together
		/// with the other custom-item properties and ItemVisibilityMode.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemsSource")]
		public System.Collections.IEnumerable CustomItemsSource { 
			// Every getter in this file passes typeof(Legend) alongside a key that is also taken
			// from Legend. When copying this pattern for a new property, keep the owner type and
			// the key's declaring class the same.
			get { return GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			// The setter hands value straight to SetValue with no check in this class. A null or
			// empty collection reaches the base class exactly as the caller supplied it.
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty, value);}
		}
		/// <summary>
		/// _Source twin of CustomItemsSource. Because it is typed as MarkupExtension, XAML can
		/// assign an extension object such as a Binding or a StaticResource reference here, where
		/// the value property would need a literal collection.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemsSource")]
		[System.ComponentModel.Category("Elements")]
		public MarkupExtension CustomItemsSource_Source { 
			// Calls GetSource_ rather than GetValue, but on the same CustomItemsSourceProperty key
			// as the value property above. Renaming or re-keying one of the pair without the other
			// would make them address different properties.
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty); }
			// SetSource receives the extension object itself. Nothing in this setter calls
			// ProvideValue or evaluates the extension in any other way.
			set { SetSource(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty, value);}
		}
		/// <summary>
		/// Template for custom legend items, stored under Legend.CustomItemTemplateProperty. It has
		/// a separate key from CustomItemTemplateSelector below, so the style can carry either one
		/// or both.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplate")]
		[System.ComponentModel.Category("Elements")]
		public System.Windows.DataTemplate CustomItemTemplate { 
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for CustomItemTemplate. This is typically where a resource
		/// reference to a DataTemplate would be supplied.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplate")]
		public MarkupExtension CustomItemTemplate_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty, value);}
		}
		/// <summary>
		/// DataTemplateSelector is written by its short name, which resolves through the
		/// System.Windows.Controls using at the top. The getter asks GetValue for that type.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplateSelector")]
		public DataTemplateSelector CustomItemTemplateSelector { 
			get { return GetValue<DataTemplateSelector>(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty, value);}
		}
		/// <summary>
		/// _Source twin of the selector, keyed by the same CustomItemTemplateSelectorProperty.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplateSelector")]
		public MarkupExtension CustomItemTemplateSelector_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty, value);}
		}
		/// <summary>
		/// Asked for as object, so this property puts no type of its own on the stored value. Any
		/// object, including null, compiles as an assignment. It is grouped under Layout with the
		/// position, indent and title properties.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "DockTarget")]
		public object DockTarget { 
			get { return GetValue<object>(DevExpress.Xpf.Charts.Legend.DockTargetProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.DockTargetProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for DockTarget. With this twin, the dock target can be given
		/// by a binding or resource reference in XAML instead of an inline object.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "DockTarget")]
		[System.ComponentModel.Category("Layout")]
		public MarkupExtension DockTarget_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.DockTargetProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.DockTargetProperty, value);}
		}
		/// <summary>
		/// HorizontalPosition is an enum, a value type, so the getter asks GetValue for a
		/// non-nullable value under HorizontalPositionProperty.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "HorizontalPosition")]
		public DevExpress.Xpf.Charts.HorizontalPosition HorizontalPosition { 
			get { return GetValue<DevExpress.Xpf.Charts.HorizontalPosition>(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty, value);}
		}
		/// <summary>
		/// _Source twin for HorizontalPosition, on the same key as the enum property above.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "HorizontalPosition")]
		public MarkupExtension HorizontalPosition_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty, value);}
		}
		/// <summary>
		/// Thickness holds four sides. For example, new Thickness(10) sets left, top, right and
		/// bottom to 10, while new Thickness(0, 5, 0, 5) sets only top and bottom to 5.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "IndentFromDiagram")]
		public System.Windows.Thickness IndentFromDiagram { 
			get { return GetValue<System.Windows.Thickness>(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for IndentFromDiagram, so the indent can come from a shared
		/// Thickness resource.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "IndentFromDiagram")]
		[System.ComponentModel.Category("Layout")]
		public MarkupExtension IndentFromDiagram_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty, value);}
		}
		/// <summary>
		/// Browsable(false) hides Items from property browsers, but it stays public and settable
		/// from code and XAML through the same SetValue path. It is typed as the concrete
		/// List&lt;LegendItem&gt;, not an interface.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Items")]
		public System.Collections.Generic.List<DevExpress.Xpf.Charts.LegendItem> Items { 
			get { return GetValue<System.Collections.Generic.List<DevExpress.Xpf.Charts.LegendItem>>(DevExpress.Xpf.Charts.Legend.ItemsProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemsProperty, value);}
		}
		/// <summary>
		/// The _Source twin of Items carries the same Browsable(false) attribute, so both views of
		/// ItemsProperty are hidden from property browsers.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Items")]
		public MarkupExtension Items_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.ItemsProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.ItemsProperty, value);}
		}
		/// <summary>
		/// Presentation category: ItemsPanel, ItemTemplate and their twins set how legend items are
		/// laid out and drawn. ItemsPanelTemplate is the WPF type that describes the panel hosting
		/// the items.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemsPanel")]
		[System.ComponentModel.Category("Presentation")]
		public System.Windows.Controls.ItemsPanelTemplate ItemsPanel { 
			get { return GetValue<System.Windows.Controls.ItemsPanelTemplate>(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty, value);}
		}
		/// <summary>
		/// _Source twin for ItemsPanel, keyed by ItemsPanelProperty.
		/// </summary>
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemsPanel")]
		public MarkupExtension ItemsPanel_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty, value);}
		}
		/// <summary>
		/// ItemTemplate uses ItemTemplateProperty, a different key from CustomItemTemplateProperty.
		/// Setting one of the two templates here does not change the other.
		/// </summary>
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemTemplate")]
		public System.Windows.DataTemplate ItemTemplate { 
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for ItemTemplate.
		/// </summary>
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemTemplate")]
		public MarkupExtension ItemTemplate_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty, value);}
		}
		/// <summary>
		/// ItemVisibilityMode is an enum stored under ItemVisibilityModeProperty. It sits in the
		/// Elements category next to the custom-item properties.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemVisibilityMode")]
		public DevExpress.Xpf.Charts.LegendItemVisibilityMode ItemVisibilityMode { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendItemVisibilityMode>(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty, value);}
		}
		/// <summary>
		/// _Source twin for ItemVisibilityMode.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemVisibilityMode")]
		public MarkupExtension ItemVisibilityMode_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty, value);}
		}
		/// <summary>
		/// MarkerMode is an enum read and written under MarkerModeProperty. It is grouped under
		/// Behavior with Orientation, ReverseItems, UseCheckBoxes and Visible.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "MarkerMode")]
		public DevExpress.Xpf.Charts.LegendMarkerMode MarkerMode { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendMarkerMode>(DevExpress.Xpf.Charts.Legend.MarkerModeProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.MarkerModeProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for MarkerMode, on the same key.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "MarkerMode")]
		[System.ComponentModel.Category("Behavior")]
		public MarkupExtension MarkerMode_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.MarkerModeProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.MarkerModeProperty, value);}
		}
		/// <summary>
		/// Uses the WPF Orientation enum from System.Windows.Controls, whose values are Horizontal
		/// and Vertical.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Orientation")]
		public System.Windows.Controls.Orientation Orientation { 
			get { return GetValue<System.Windows.Controls.Orientation>(DevExpress.Xpf.Charts.Legend.OrientationProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.OrientationProperty, value);}
		}
		/// <summary>
		/// _Source twin for Orientation.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Orientation")]
		public MarkupExtension Orientation_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.OrientationProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.OrientationProperty, value);}
		}
		/// <summary>
		/// ReverseItems is a plain bool, so the getter can return only true or false, never null.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ReverseItems")]
		public bool ReverseItems { 
			get { return GetValue<bool>(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for ReverseItems, for example a binding to a view-model
		/// flag.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ReverseItems")]
		public MarkupExtension ReverseItems_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty, value);}
		}
		/// <summary>
		/// Title is a LegendTitle object rather than a string, so the style stores a whole title
		/// element under TitleProperty.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Title")]
		public DevExpress.Xpf.Charts.LegendTitle Title { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendTitle>(DevExpress.Xpf.Charts.Legend.TitleProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.TitleProperty, value);}
		}
		/// <summary>
		/// _Source twin for Title, on the same TitleProperty key.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Title")]
		public MarkupExtension Title_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.TitleProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.TitleProperty, value);}
		}
		/// <summary>
		/// EditorBrowsable(Never) hides UseCheckBoxes from IntelliSense and Browsable(false) hides
		/// it from property grids. The property is still public and uses the same GetValue and
		/// SetValue path as the visible ones.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "UseCheckBoxes")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		public bool UseCheckBoxes { 
			get { return GetValue<bool>(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty, value);}
		}
		/// <summary>
		/// The _Source twin carries the same pair of hiding attributes, so both members for
		/// UseCheckBoxesProperty stay out of editors together.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "UseCheckBoxes")]
		public MarkupExtension UseCheckBoxes_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty, value);}
		}
		/// <summary>
		/// VerticalPosition is the vertical partner of HorizontalPosition, an enum stored under its
		/// own key.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "VerticalPosition")]
		public DevExpress.Xpf.Charts.VerticalPosition VerticalPosition { 
			get { return GetValue<DevExpress.Xpf.Charts.VerticalPosition>(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty, value);}
		}
		/// <summary>
		/// MarkupExtension counterpart for VerticalPosition.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "VerticalPosition")]
		public MarkupExtension VerticalPosition_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty, value);}
		}
		/// <summary>
		/// Visible is bool?, so it has three states: true, false and null. The getter asks GetValue
		/// for Nullable&lt;bool&gt;, so a null can be returned. Changing the property to plain bool
		/// would drop the null state.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Visible")]
		public System.Nullable<bool> Visible { 
			get { return GetValue<System.Nullable<bool>>(DevExpress.Xpf.Charts.Legend.VisibleProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.VisibleProperty, value);}
		}
		/// <summary>
		/// Last _Source twin in LegendStyle. Every value property in this class has one, keyed by
		/// the same Legend property.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Visible")]
		public MarkupExtension Visible_Source { 
			get { return GetSource_(DevExpress.Xpf.Charts.Legend.VisibleProperty); }
			set { SetSource(DevExpress.Xpf.Charts.Legend.VisibleProperty, value);}
		}
	}	// end of LegendStyle

	// Trigger: LegendTriggerExtension
	public class LegendTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.ChartElementTriggerExtension {
		/// <summary>
		/// LegendTriggerExtension repeats LegendStyle's value properties with the same GetValue and
		/// SetValue calls, made here on the inherited ChartElementTriggerExtension base. It
		/// declares no _Source counterparts, so a trigger set through this class takes plain values
		/// for these keys.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemsSource")]
		public System.Collections.IEnumerable CustomItemsSource { 
			// Same key and owner type as LegendStyle.CustomItemsSource. Keep the two classes in
			// step when a Legend key changes.
			get { return GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemsSourceProperty, value);}
		}
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplate")]
		public System.Windows.DataTemplate CustomItemTemplate { 
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemTemplateProperty, value);}
		}
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItemTemplateSelector")]
		public DataTemplateSelector CustomItemTemplateSelector { 
			get { return GetValue<DataTemplateSelector>(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemTemplateSelectorProperty, value);}
		}
		/// <summary>
		/// DockTarget on the trigger is typed as object, just as it is on the style.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "DockTarget")]
		[System.ComponentModel.Category("Layout")]
		public object DockTarget { 
			get { return GetValue<object>(DevExpress.Xpf.Charts.Legend.DockTargetProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.DockTargetProperty, value);}
		}
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "HorizontalPosition")]
		public DevExpress.Xpf.Charts.HorizontalPosition HorizontalPosition { 
			get { return GetValue<DevExpress.Xpf.Charts.HorizontalPosition>(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.HorizontalPositionProperty, value);}
		}
		/// <summary>
		/// Thickness value for the trigger; it follows the same four-side rules described for
		/// LegendStyle.IndentFromDiagram.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "IndentFromDiagram")]
		[System.ComponentModel.Category("Layout")]
		public System.Windows.Thickness IndentFromDiagram { 
			get { return GetValue<System.Windows.Thickness>(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.IndentFromDiagramProperty, value);}
		}
		/// <summary>
		/// Hidden from property browsers here too. The list is passed to SetValue as the same
		/// instance the caller supplied.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Items")]
		[System.ComponentModel.Browsable(false)]
		public System.Collections.Generic.List<DevExpress.Xpf.Charts.LegendItem> Items { 
			get { return GetValue<System.Collections.Generic.List<DevExpress.Xpf.Charts.LegendItem>>(DevExpress.Xpf.Charts.Legend.ItemsProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemsProperty, value);}
		}
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemsPanel")]
		public System.Windows.Controls.ItemsPanelTemplate ItemsPanel { 
			get { return GetValue<System.Windows.Controls.ItemsPanelTemplate>(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemsPanelProperty, value);}
		}
		/// <summary>
		/// ItemTemplate and CustomItemTemplate stay on separate keys in the trigger as well.
		/// </summary>
		[System.ComponentModel.Category("Presentation")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemTemplate")]
		public System.Windows.DataTemplate ItemTemplate { 
			get { return GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemTemplateProperty, value);}
		}
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ItemVisibilityMode")]
		public DevExpress.Xpf.Charts.LegendItemVisibilityMode ItemVisibilityMode { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendItemVisibilityMode>(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ItemVisibilityModeProperty, value);}
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "MarkerMode")]
		public DevExpress.Xpf.Charts.LegendMarkerMode MarkerMode { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendMarkerMode>(DevExpress.Xpf.Charts.Legend.MarkerModeProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.MarkerModeProperty, value);}
		}
		/// <summary>
		/// The WPF Orientation enum, Horizontal or Vertical, as in the style.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Orientation")]
		public System.Windows.Controls.Orientation Orientation { 
			get { return GetValue<System.Windows.Controls.Orientation>(DevExpress.Xpf.Charts.Legend.OrientationProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.OrientationProperty, value);}
		}
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "ReverseItems")]
		public bool ReverseItems { 
			get { return GetValue<bool>(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.ReverseItemsProperty, value);}
		}
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Title")]
		public DevExpress.Xpf.Charts.LegendTitle Title { 
			get { return GetValue<DevExpress.Xpf.Charts.LegendTitle>(DevExpress.Xpf.Charts.Legend.TitleProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.TitleProperty, value);}
		}
		/// <summary>
		/// Same hiding attributes as on LegendStyle.UseCheckBoxes. The property can still be set
		/// from code or XAML.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Browsable(false)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "UseCheckBoxes")]
		public bool UseCheckBoxes { 
			get { return GetValue<bool>(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.UseCheckBoxesProperty, value);}
		}
		[System.ComponentModel.Category("Layout")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "VerticalPosition")]
		public DevExpress.Xpf.Charts.VerticalPosition VerticalPosition { 
			get { return GetValue<DevExpress.Xpf.Charts.VerticalPosition>(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.VerticalPositionProperty, value);}
		}
		/// <summary>
		/// bool? again, so a trigger can carry null as a third state for Visible.
		/// </summary>
		[System.ComponentModel.Category("Behavior")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "Visible")]
		public System.Nullable<bool> Visible { 
			get { return GetValue<System.Nullable<bool>>(DevExpress.Xpf.Charts.Legend.VisibleProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.VisibleProperty, value);}
		}
		/// <summary>
		/// CustomItems is declared only on the trigger extension; LegendStyle has no property for
		/// Legend.CustomItemsProperty. It is typed as the chart's CustomLegendItemCollection.
		/// </summary>
		[System.ComponentModel.Category("Elements")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Legend), "CustomItems")]
		public DevExpress.Xpf.Charts.CustomLegendItemCollection CustomItems { 
			get { return GetValue<DevExpress.Xpf.Charts.CustomLegendItemCollection>(DevExpress.Xpf.Charts.Legend.CustomItemsProperty, typeof(DevExpress.Xpf.Charts.Legend)); }
			set { SetValue(DevExpress.Xpf.Charts.Legend.CustomItemsProperty, value);}
		}
	}	// end of LegendTriggerExtension

	// Style: LegendsPanelStyle
	public class LegendsPanelStyle : System.Windows.Controls.TypedStyles.PanelStyle {
		/// <summary>
		/// LegendsPanelStyle adds no properties of its own. Whatever PanelStyle exposes is
		/// inherited, and this override only names LegendsPanel as the target type.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(DevExpress.Xpf.Charts.LegendsPanel);
		}
	}	// end of LegendsPanelStyle

	// Trigger: LegendsPanelTriggerExtension
	public class LegendsPanelTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension {
	}	// end of LegendsPanelTriggerExtension

	// Style: BarSideBySideSeries3DStyle
	public class BarSideBySideSeries3DStyle : DevExpress.Xpf.Charts.TypedStyles.BarSeries3DStyle {
		/// <summary>
		/// Narrows the inherited BarSeries3DStyle target to BarSideBySideSeries3D. All properties
		/// come from the base style class, and the matching trigger extension below is empty, so it
		/// inherits everything from BarSeries3DTriggerExtension.
		/// </summary>
		protected override System.Type GetTargetType() {
			return typeof(DevExpress.Xpf.Charts.BarSideBySideSeries3D);
		}
	}	// end of BarSideBySideSeries3DStyle

	// Trigger: BarSideBySideSeries3DTriggerExtension
	public class BarSideBySideSeries3DTriggerExtension : DevExpress.Xpf.Charts.TypedStyles.BarSeries3DTriggerExtension {
	}	// end of BarSideBySideSeries3DTriggerExtension

}
