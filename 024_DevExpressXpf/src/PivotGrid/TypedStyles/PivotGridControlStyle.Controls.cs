/*
 * Maps a group of PivotGridControl dependency properties onto strongly typed members of a partial
 * style class derived from ControlStyle. Each typed getter calls GetValue<T> with the control's
 * dependency property field and the owner type PivotGridControl, and each setter hands the value
 * to SetValue with that same field. Most properties also have a _Source twin typed as
 * MarkupExtension that goes through GetSource_ and SetSource on the same field, so a markup
 * extension can be assigned in place of a literal value. No member keeps state of its own, so the
 * members need no particular call order.
 */
namespace DevExpress.Xpf.PivotGrid.TypedStyles {
	using System.Windows;
	using System.Windows.Markup;
	using DevExpress.Xpf.Core.TypedStyles.Internal;
	using System.Windows.Controls;
	using System.ComponentModel;
	using DevExpress.Xpf.TypedStyles;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Media;
	using DevExpress.Xpf.Bars.TypedStyles;
	using DevExpress.Xpf.Data.Filtering.TypedStyles;
	using DevExpress.Xpf.Docking.TypedStyles;
	using DevExpress.Xpf.Editors.TypedStyles;
	using DevExpress.Xpf.Grid.TypedStyles;
	using DevExpress.Xpf.LayoutControl.TypedStyles;
	using DevExpress.Xpf.Navigation.TypedStyles;
	using DevExpress.Xpf.Printing;
	using DevExpress.Xpf.Printing.TypedStyles;
	using DevExpress.Xpf.RichEdit.TypedStyles;
	using DevExpress.Xpf.Spreadsheet.TypedStyles;

	public partial class PivotGridControlStyle : System.Windows.Controls.TypedStyles.ControlStyle {
#region properties

		/// <summary>
		/// The description attribute names the owning control type and the property name as a
		/// string, and Category sets the group this member appears under in a designer's property
		/// grid. The string should stay identical to the property name, because nothing in this
		/// file ties the two together at compile time.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldListTemplate")]
		[Category("Templates")]
		public ControlTemplate FieldListTemplate {
			// The owner type passed alongside the dependency property field is PivotGridControl in
			// every getter here, which matches the class that declares each field. The generic
			// argument fixes the type handed back to callers and matches the declared property
			// type.
			get { return GetValue<ControlTemplate>(PivotGridControl.FieldListTemplateProperty, typeof(PivotGridControl)); }
			// The setter does no validation, so null or any other template reaches SetValue
			// unchanged.
			set { SetValue(PivotGridControl.FieldListTemplateProperty, value); }
		}

		/// <summary>
		/// The _Source twin repeats the typed property's attribute arguments, so both members carry
		/// the same description and category. It addresses the same dependency property field as
		/// FieldListTemplate, so renaming or retargeting one of them means changing both.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldListTemplate")]
		[Category("Templates")]
		public MarkupExtension FieldListTemplate_Source { get { return GetSource_(PivotGridControl.FieldListTemplateProperty); } set { SetSource(PivotGridControl.FieldListTemplateProperty, value); } }

		/// <summary>
		/// FieldsSource sits in the Data category and accepts any IEnumerable, with no element type
		/// enforced at this level.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldsSource")]
		[Category("Data")]
		public IEnumerable FieldsSource {
			// The getter only returns the stored reference; nothing here enumerates the sequence,
			// so a lazy query is not evaluated by this accessor.
			get { return GetValue<IEnumerable>(PivotGridControl.FieldsSourceProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FieldsSourceProperty, value); }
		}

		/// <summary>
		/// Both accessors key off FieldsSourceProperty, so a binding or other markup extension set
		/// here addresses the same slot as a direct collection assignment.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldsSource")]
		[Category("Data")]
		public MarkupExtension FieldsSource_Source { get { return GetSource_(PivotGridControl.FieldsSourceProperty); } set { SetSource(PivotGridControl.FieldsSourceProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueStyle")]
		[Category("Templates")]
		public Style FieldValueStyle {
			// The generic argument is System.Windows.Style, which comes from the System.Windows
			// import; System.Drawing, also imported, declares no Style type, so the short name
			// resolves to a single type.
			get { return GetValue<Style>(PivotGridControl.FieldValueStyleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FieldValueStyleProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueStyle")]
		[Category("Templates")]
		public MarkupExtension FieldValueStyle_Source { get { return GetSource_(PivotGridControl.FieldValueStyleProperty); } set { SetSource(PivotGridControl.FieldValueStyleProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplate")]
		[Category("Templates")]
		public DataTemplate FieldValueTemplate {
			// FieldValueTemplate and FieldValueTemplateSelector are separate dependency
			// properties, and this class sets each one independently without deciding between
			// them.
			get { return GetValue<DataTemplate>(PivotGridControl.FieldValueTemplateProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FieldValueTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplate")]
		[Category("Templates")]
		public MarkupExtension FieldValueTemplate_Source { get { return GetSource_(PivotGridControl.FieldValueTemplateProperty); } set { SetSource(PivotGridControl.FieldValueTemplateProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplateSelector")]
		[Category("Templates")]
		public DataTemplateSelector FieldValueTemplateSelector {
			// The selector getter reads only FieldValueTemplateSelectorProperty; setting it leaves
			// FieldValueTemplate untouched in this class.
			get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldValueTemplateSelectorProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FieldValueTemplateSelectorProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldValueTemplateSelector")]
		[Category("Templates")]
		public MarkupExtension FieldValueTemplateSelector_Source { get { return GetSource_(PivotGridControl.FieldValueTemplateSelectorProperty); } set { SetSource(PivotGridControl.FieldValueTemplateSelectorProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldWidth")]
		[Category("Layout")]
		public double FieldWidth {
			// FieldWidth is a double read through GetValue<double>. No range check is made here,
			// so values such as 0, a negative number or NaN are forwarded as given.
			get { return GetValue<double>(PivotGridControl.FieldWidthProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FieldWidthProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FieldWidth")]
		[Category("Layout")]
		public MarkupExtension FieldWidth_Source { get { return GetSource_(PivotGridControl.FieldWidthProperty); } set { SetSource(PivotGridControl.FieldWidthProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FilterByVisibleFieldsOnly")]
		[Category("Data Options")]
		public bool FilterByVisibleFieldsOnly {
			// FilterByVisibleFieldsOnly is a plain bool flag under Data Options; this member
			// neither reads nor writes any other field-related property.
			get { return GetValue<bool>(PivotGridControl.FilterByVisibleFieldsOnlyProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FilterByVisibleFieldsOnlyProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FilterByVisibleFieldsOnly")]
		[Category("Data Options")]
		public MarkupExtension FilterByVisibleFieldsOnly_Source { get { return GetSource_(PivotGridControl.FilterByVisibleFieldsOnlyProperty); } set { SetSource(PivotGridControl.FilterByVisibleFieldsOnlyProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FixedRowHeaders")]
		[Category("Behavior Options")]
		public bool FixedRowHeaders {
			// FixedRowHeaders is grouped under Behavior Options and is a bool forwarded unchanged
			// in both directions.
			get { return GetValue<bool>(PivotGridControl.FixedRowHeadersProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FixedRowHeadersProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FixedRowHeaders")]
		[Category("Behavior Options")]
		public MarkupExtension FixedRowHeaders_Source { get { return GetSource_(PivotGridControl.FixedRowHeadersProperty); } set { SetSource(PivotGridControl.FixedRowHeadersProperty, value); } }

		/// <summary>
		/// The type is written as System.Drawing.Point because both System.Drawing and
		/// System.Windows are imported and each declares a Point type, so an unqualified Point
		/// would be ambiguous and fail to compile.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCell")]
		[Category("Layout")]
		public System.Drawing.Point FocusedCell {
			// System.Drawing.Point holds integer X and Y, so a focused cell such as column 2, row
			// 3 travels as Point(2, 3) with no fractional coordinates, unlike the double-based
			// System.Windows.Point.
			get { return GetValue<System.Drawing.Point>(PivotGridControl.FocusedCellProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FocusedCellProperty, value); }
		}

		/// <summary>
		/// The source twin carries the same Layout category and description as FocusedCell and
		/// targets FocusedCellProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCell")]
		[Category("Layout")]
		public MarkupExtension FocusedCell_Source { get { return GetSource_(PivotGridControl.FocusedCellProperty); } set { SetSource(PivotGridControl.FocusedCellProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCellBorderTemplate")]
		[Category("Templates")]
		public ControlTemplate FocusedCellBorderTemplate {
			// FocusedCellBorderTemplate is a ControlTemplate, so it is not interchangeable with
			// the DataTemplate-typed members in this class even though several share the Templates
			// category.
			get { return GetValue<ControlTemplate>(PivotGridControl.FocusedCellBorderTemplateProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FocusedCellBorderTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FocusedCellBorderTemplate")]
		[Category("Templates")]
		public MarkupExtension FocusedCellBorderTemplate_Source { get { return GetSource_(PivotGridControl.FocusedCellBorderTemplateProperty); } set { SetSource(PivotGridControl.FocusedCellBorderTemplateProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionDialogServiceTemplate")]
		[Category("Conditional Formatting")]
		public DataTemplate FormatConditionDialogServiceTemplate {
			// This template is grouped under Conditional Formatting, while the format condition
			// generator members below are grouped under Appearance; categories come only from each
			// member's own attribute.
			get { return GetValue<DataTemplate>(PivotGridControl.FormatConditionDialogServiceTemplateProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FormatConditionDialogServiceTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionDialogServiceTemplate")]
		[Category("Conditional Formatting")]
		public MarkupExtension FormatConditionDialogServiceTemplate_Source { get { return GetSource_(PivotGridControl.FormatConditionDialogServiceTemplateProperty); } set { SetSource(PivotGridControl.FormatConditionDialogServiceTemplateProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplate")]
		[Category("Appearance")]
		public DataTemplate FormatConditionGeneratorTemplate {
			// FormatConditionGeneratorTemplate and its selector are independent dependency
			// properties; neither accessor consults the other.
			get { return GetValue<DataTemplate>(PivotGridControl.FormatConditionGeneratorTemplateProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FormatConditionGeneratorTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplate")]
		[Category("Appearance")]
		public MarkupExtension FormatConditionGeneratorTemplate_Source { get { return GetSource_(PivotGridControl.FormatConditionGeneratorTemplateProperty); } set { SetSource(PivotGridControl.FormatConditionGeneratorTemplateProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplateSelector")]
		[Category("Appearance")]
		public DataTemplateSelector FormatConditionGeneratorTemplateSelector {
			// The selector getter asks GetValue for a DataTemplateSelector; the returned object is
			// whatever is stored for FormatConditionGeneratorTemplateSelectorProperty.
			get { return GetValue<DataTemplateSelector>(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionGeneratorTemplateSelector")]
		[Category("Appearance")]
		public MarkupExtension FormatConditionGeneratorTemplateSelector_Source { get { return GetSource_(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty); } set { SetSource(PivotGridControl.FormatConditionGeneratorTemplateSelectorProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionsSource")]
		[Category("Appearance")]
		public IEnumerable FormatConditionsSource {
			// FormatConditionsSource takes any IEnumerable and, like FieldsSource, is passed
			// through without being enumerated or copied here.
			get { return GetValue<IEnumerable>(PivotGridControl.FormatConditionsSourceProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.FormatConditionsSourceProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "FormatConditionsSource")]
		[Category("Appearance")]
		public MarkupExtension FormatConditionsSource_Source { get { return GetSource_(PivotGridControl.FormatConditionsSourceProperty); } set { SetSource(PivotGridControl.FormatConditionsSourceProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupDataCaseSensitive")]
		[Category("Data Options")]
		public bool GroupDataCaseSensitive {
			// GroupDataCaseSensitive is a bool under Data Options, forwarded with no conversion.
			get { return GetValue<bool>(PivotGridControl.GroupDataCaseSensitiveProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupDataCaseSensitiveProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupDataCaseSensitive")]
		[Category("Data Options")]
		public MarkupExtension GroupDataCaseSensitive_Source { get { return GetSource_(PivotGridControl.GroupDataCaseSensitiveProperty); } set { SetSource(PivotGridControl.GroupDataCaseSensitiveProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupFieldsInFieldList")]
		[Category("View Options")]
		public bool GroupFieldsInFieldList {
			// GroupFieldsInFieldList is grouped under View Options, the only such category in this
			// file.
			get { return GetValue<bool>(PivotGridControl.GroupFieldsInFieldListProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupFieldsInFieldListProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupFieldsInFieldList")]
		[Category("View Options")]
		public MarkupExtension GroupFieldsInFieldList_Source { get { return GetSource_(PivotGridControl.GroupFieldsInFieldListProperty); } set { SetSource(PivotGridControl.GroupFieldsInFieldListProperty, value); } }

		/// <summary>
		/// The property shares its name with its enum type GroupFilterMode; C# allows this, and in
		/// the getter's generic argument and attribute context the name still resolves to the type.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupFilterMode")]
		[Category("Filter Popup Options")]
		public GroupFilterMode GroupFilterMode {
			// GetValue<GroupFilterMode> returns the enum value directly, so any undefined numeric
			// enum value that was stored comes back unchanged.
			get { return GetValue<GroupFilterMode>(PivotGridControl.GroupFilterModeProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupFilterModeProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupFilterMode")]
		[Category("Filter Popup Options")]
		public MarkupExtension GroupFilterMode_Source { get { return GetSource_(PivotGridControl.GroupFilterModeProperty); } set { SetSource(PivotGridControl.GroupFilterModeProperty, value); } }

		/// <summary>
		/// The three GroupGenerator members (style, template and template selector) each map to
		/// their own dependency property and are grouped under Data rather than Templates.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorStyle")]
		[Category("Data")]
		public Style GroupGeneratorStyle {
			get { return GetValue<Style>(PivotGridControl.GroupGeneratorStyleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupGeneratorStyleProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorStyle")]
		[Category("Data")]
		public MarkupExtension GroupGeneratorStyle_Source { get { return GetSource_(PivotGridControl.GroupGeneratorStyleProperty); } set { SetSource(PivotGridControl.GroupGeneratorStyleProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplate")]
		[Category("Data")]
		public DataTemplate GroupGeneratorTemplate {
			// The template getter reads only GroupGeneratorTemplateProperty and has no fallback to
			// the selector or the style.
			get { return GetValue<DataTemplate>(PivotGridControl.GroupGeneratorTemplateProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupGeneratorTemplateProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplate")]
		[Category("Data")]
		public MarkupExtension GroupGeneratorTemplate_Source { get { return GetSource_(PivotGridControl.GroupGeneratorTemplateProperty); } set { SetSource(PivotGridControl.GroupGeneratorTemplateProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplateSelector")]
		[Category("Data")]
		public DataTemplateSelector GroupGeneratorTemplateSelector {
			// GroupGeneratorTemplateSelector is read as a DataTemplateSelector through its own
			// property field.
			get { return GetValue<DataTemplateSelector>(PivotGridControl.GroupGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupGeneratorTemplateSelectorProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupGeneratorTemplateSelector")]
		[Category("Data")]
		public MarkupExtension GroupGeneratorTemplateSelector_Source { get { return GetSource_(PivotGridControl.GroupGeneratorTemplateSelectorProperty); } set { SetSource(PivotGridControl.GroupGeneratorTemplateSelectorProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupsSource")]
		[Category("Data")]
		public IEnumerable GroupsSource {
			// GroupsSource is another IEnumerable source under Data, forwarded as a reference
			// without enumeration.
			get { return GetValue<IEnumerable>(PivotGridControl.GroupsSourceProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.GroupsSourceProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "GroupsSource")]
		[Category("Data")]
		public MarkupExtension GroupsSource_Source { get { return GetSource_(PivotGridControl.GroupsSourceProperty); } set { SetSource(PivotGridControl.GroupsSourceProperty, value); } }

		/// <summary>
		/// The Menu Options category holds six bool flags in this file, one per dependency
		/// property; each flag is independent, and setting one does not change the others here.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "IsCellMenuEnabled")]
		[Category("Menu Options")]
		public bool IsCellMenuEnabled {
			get { return GetValue<bool>(PivotGridControl.IsCellMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsCellMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsCellMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsCellMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsCellMenuEnabledProperty); } set { SetSource(PivotGridControl.IsCellMenuEnabledProperty, value); } }

		/// <summary>
		/// IsErrorPanelVisible is grouped under Data, while IsFieldListVisible and
		/// IsPrefilterVisible are grouped under Layout, so similar visibility flags do not share a
		/// category.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "IsErrorPanelVisible")]
		[Category("Data")]
		public bool IsErrorPanelVisible {
			get { return GetValue<bool>(PivotGridControl.IsErrorPanelVisibleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsErrorPanelVisibleProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsErrorPanelVisible")]
		[Category("Data")]
		public MarkupExtension IsErrorPanelVisible_Source { get { return GetSource_(PivotGridControl.IsErrorPanelVisibleProperty); } set { SetSource(PivotGridControl.IsErrorPanelVisibleProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListMenuEnabled")]
		[Category("Menu Options")]
		public bool IsFieldListMenuEnabled {
			// The field list menu flag maps to IsFieldListMenuEnabledProperty, which is separate
			// from the IsFieldListVisible property further down.
			get { return GetValue<bool>(PivotGridControl.IsFieldListMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsFieldListMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsFieldListMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsFieldListMenuEnabledProperty); } set { SetSource(PivotGridControl.IsFieldListMenuEnabledProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListVisible")]
		[Category("Layout")]
		public bool IsFieldListVisible {
			// IsFieldListVisible is a bool under Layout; this accessor neither shows nor hides
			// anything itself and only forwards the value.
			get { return GetValue<bool>(PivotGridControl.IsFieldListVisibleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsFieldListVisibleProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldListVisible")]
		[Category("Layout")]
		public MarkupExtension IsFieldListVisible_Source { get { return GetSource_(PivotGridControl.IsFieldListVisibleProperty); } set { SetSource(PivotGridControl.IsFieldListVisibleProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldValueMenuEnabled")]
		[Category("Menu Options")]
		public bool IsFieldValueMenuEnabled {
			// The field value menu flag is forwarded unchanged to and from
			// IsFieldValueMenuEnabledProperty.
			get { return GetValue<bool>(PivotGridControl.IsFieldValueMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsFieldValueMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFieldValueMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsFieldValueMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsFieldValueMenuEnabledProperty); } set { SetSource(PivotGridControl.IsFieldValueMenuEnabledProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFilterPopupMenuEnabled")]
		[Category("Menu Options")]
		public bool IsFilterPopupMenuEnabled {
			// IsFilterPopupMenuEnabled maps to its own property and is distinct from the
			// GroupFilterMode setting above.
			get { return GetValue<bool>(PivotGridControl.IsFilterPopupMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsFilterPopupMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsFilterPopupMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsFilterPopupMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsFilterPopupMenuEnabledProperty); } set { SetSource(PivotGridControl.IsFilterPopupMenuEnabledProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderAreaMenuEnabled")]
		[Category("Menu Options")]
		public bool IsHeaderAreaMenuEnabled {
			// IsHeaderAreaMenuEnabled and IsHeaderMenuEnabled are two separate dependency
			// properties, so each must be set on its own to change both.
			get { return GetValue<bool>(PivotGridControl.IsHeaderAreaMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsHeaderAreaMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderAreaMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsHeaderAreaMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsHeaderAreaMenuEnabledProperty); } set { SetSource(PivotGridControl.IsHeaderAreaMenuEnabledProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderMenuEnabled")]
		[Category("Menu Options")]
		public bool IsHeaderMenuEnabled {
			get { return GetValue<bool>(PivotGridControl.IsHeaderMenuEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsHeaderMenuEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsHeaderMenuEnabled")]
		[Category("Menu Options")]
		public MarkupExtension IsHeaderMenuEnabled_Source { get { return GetSource_(PivotGridControl.IsHeaderMenuEnabledProperty); } set { SetSource(PivotGridControl.IsHeaderMenuEnabledProperty, value); } }

		/// <summary>
		/// IsPrefilterEnabled is grouped under Data and IsPrefilterVisible under Layout; they are
		/// stored in different properties, and neither setter affects the other.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterEnabled")]
		[Category("Data")]
		public bool IsPrefilterEnabled {
			get { return GetValue<bool>(PivotGridControl.IsPrefilterEnabledProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsPrefilterEnabledProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterEnabled")]
		[Category("Data")]
		public MarkupExtension IsPrefilterEnabled_Source { get { return GetSource_(PivotGridControl.IsPrefilterEnabledProperty); } set { SetSource(PivotGridControl.IsPrefilterEnabledProperty, value); } }

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterVisible")]
		[Category("Layout")]
		public bool IsPrefilterVisible {
			// The getter returns whatever bool is stored for IsPrefilterVisibleProperty,
			// regardless of IsPrefilterEnabled.
			get { return GetValue<bool>(PivotGridControl.IsPrefilterVisibleProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.IsPrefilterVisibleProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "IsPrefilterVisible")]
		[Category("Layout")]
		public MarkupExtension IsPrefilterVisible_Source { get { return GetSource_(PivotGridControl.IsPrefilterVisibleProperty); } set { SetSource(PivotGridControl.IsPrefilterVisibleProperty, value); } }

		/// <summary>
		/// LoadingPanelDelay is an int under Behavior Options. The accessor does no unit conversion
		/// or clamping, so 0, a negative number or int.MaxValue reach SetValue exactly as given.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "LoadingPanelDelay")]
		[Category("Behavior Options")]
		public int LoadingPanelDelay {
			get { return GetValue<int>(PivotGridControl.LoadingPanelDelayProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.LoadingPanelDelayProperty, value); }
		}

		[DXTypedStyleDescription(typeof(PivotGridControl), "LoadingPanelDelay")]
		[Category("Behavior Options")]
		public MarkupExtension LoadingPanelDelay_Source { get { return GetSource_(PivotGridControl.LoadingPanelDelayProperty); } set { SetSource(PivotGridControl.LoadingPanelDelayProperty, value); } }

		/// <summary>
		/// MergeColumnFieldValues is grouped under Print Options, the only member in this file with
		/// that category.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridControl), "MergeColumnFieldValues")]
		[Category("Print Options")]
		public bool MergeColumnFieldValues {
			// The setter forwards the bool to MergeColumnFieldValuesProperty with no validation,
			// in the same way as the other flags in this class.
			get { return GetValue<bool>(PivotGridControl.MergeColumnFieldValuesProperty, typeof(PivotGridControl)); }
			set { SetValue(PivotGridControl.MergeColumnFieldValuesProperty, value); }
		}

#endregion
	}
}
