/*
 * Exposes the dependency properties and routed events of DataControlBase as strongly typed CLR
 * members of a style object whose target type is DataControlBase. Most properties come as a pair.
 * The typed member's getter calls the inherited GetValue<T> with the DataControlBase property key
 * and the owner type, and its setter hands the value to SetValue. A _Source twin of type
 * MarkupExtension goes through GetSource_ and SetSource with the same key. Each event forwards add
 * and remove to AddHandler and RemoveHandler with the matching DataControlBase routed event
 * identifier. The class declares no fields, so all state lives behind those inherited members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.ModelBase;
using DevExpress.Xpf.Core.Native;

namespace DevExpress.Xpf.Grid.TypedStyles {
	#region DataControlBase
	/// <summary>
	/// Derives from the typed ControlStyle base, which supplies GetValue, SetValue, GetSource_,
	/// SetSource, AddHandler and RemoveHandler; every property and event accessor below is a
	/// one-line call into one of them, so behavior on null, duplicates or bad values is decided
	/// there rather than here.
	/// </summary>
	public class DataControlBaseStyle : System.Windows.Controls.TypedStyles.ControlStyle {
		/// <summary>
		/// Reports DataControlBase as the type this style applies to. The same Type is passed as
		/// the second argument of every GetValue call below, so changing the target here without
		/// changing those calls would leave the two out of step.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(DataControlBase); }

#region Dependency Properties

		/// <summary>
		/// The description attribute ties this member to the DataControlBase property named in its
		/// string, and that string matches the member name. Category groups it under Options Filter
		/// in a property grid. The getter passes GetValue&lt;bool&gt; the key and
		/// typeof(DataControlBase).
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowColumnMRUFilterList")]
		[System.ComponentModel.Category("Options Filter")]
		public bool AllowColumnMRUFilterList {
			get { return GetValue<bool>(DataControlBase.AllowColumnMRUFilterListProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AllowColumnMRUFilterListProperty, value); }
		}

		/// <summary>
		/// MarkupExtension twin of the bool above. It does not hold a literal; it is read with
		/// GetSource_ and stored with SetSource under the same AllowColumnMRUFilterListProperty
		/// key, so both members of the pair name one target property.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowColumnMRUFilterList")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension AllowColumnMRUFilterList_Source {
			get { return GetSource_(DataControlBase.AllowColumnMRUFilterListProperty);  }
			set { SetSource(DataControlBase.AllowColumnMRUFilterListProperty, value);  }
		}

		/// <summary>
		/// Bool option filed under the Appearance category. It uses the same GetValue/SetValue
		/// pattern with AllowInitiallyFocusedRowProperty as the key.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowInitiallyFocusedRow")]
		[System.ComponentModel.Category("Appearance ")]
		public bool AllowInitiallyFocusedRow {
			get { return GetValue<bool>(DataControlBase.AllowInitiallyFocusedRowProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AllowInitiallyFocusedRowProperty, value); }
		}

		/// <summary>
		/// Source twin sharing the AllowInitiallyFocusedRowProperty key and the same description
		/// and category attributes as the typed member.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowInitiallyFocusedRow")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension AllowInitiallyFocusedRow_Source {
			get { return GetSource_(DataControlBase.AllowInitiallyFocusedRowProperty);  }
			set { SetSource(DataControlBase.AllowInitiallyFocusedRowProperty, value);  }
		}

		/// <summary>
		/// Distinct from AllowColumnMRUFilterList above: this member is keyed on
		/// AllowMRUFilterListProperty, so setting one leaves the other's entry untouched in this
		/// class.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowMRUFilterList")]
		[System.ComponentModel.Category("Options Filter")]
		public bool AllowMRUFilterList {
			get { return GetValue<bool>(DataControlBase.AllowMRUFilterListProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AllowMRUFilterListProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowMRUFilterList")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension AllowMRUFilterList_Source {
			get { return GetSource_(DataControlBase.AllowMRUFilterListProperty);  }
			set { SetSource(DataControlBase.AllowMRUFilterListProperty, value);  }
		}

		/// <summary>
		/// Bool filed under Options Layout and keyed on
		/// AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty. The long name is repeated
		/// verbatim in the description string, which has to keep matching the member name.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowUpdateTwoWayBoundPropertiesOnSynchronization")]
		[System.ComponentModel.Category("Options Layout")]
		public bool AllowUpdateTwoWayBoundPropertiesOnSynchronization {
			get { return GetValue<bool>(DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AllowUpdateTwoWayBoundPropertiesOnSynchronization")]
		[System.ComponentModel.Category("Options Layout")]
		public MarkupExtension AllowUpdateTwoWayBoundPropertiesOnSynchronization_Source {
			get { return GetSource_(DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty);  }
			set { SetSource(DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty, value);  }
		}

		/// <summary>
		/// Enum-typed property. The getter instantiates GetValue with AutoGenerateColumnsMode, the
		/// same type the member is declared with, so callers get the enum back without a cast.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoGenerateColumns")]
		[System.ComponentModel.Category("Options Behavior")]
		public AutoGenerateColumnsMode AutoGenerateColumns {
			get { return GetValue<AutoGenerateColumnsMode>(DataControlBase.AutoGenerateColumnsProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AutoGenerateColumnsProperty, value); }
		}

		/// <summary>
		/// Lets a MarkupExtension stand in for a literal AutoGenerateColumnsMode value. It uses the
		/// AutoGenerateColumnsProperty key, the same as the typed member.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoGenerateColumns")]
		[System.ComponentModel.Category("Options Behavior")]
		public MarkupExtension AutoGenerateColumns_Source {
			get { return GetSource_(DataControlBase.AutoGenerateColumnsProperty);  }
			set { SetSource(DataControlBase.AutoGenerateColumnsProperty, value);  }
		}

		/// <summary>
		/// Obsolete with its error flag set to false, so code that uses it still compiles with a
		/// warning that points to AutoGenerateColumns. Browsable(false) and EditorBrowsable(Never)
		/// hide it from property grids and IntelliSense. It reads and writes
		/// AutoPopulateColumnsProperty, not AutoGenerateColumnsProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoPopulateColumns")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Obsolete("Use the AutoGenerateColumns property instead", false)]
		public bool AutoPopulateColumns {
			get { return GetValue<bool>(DataControlBase.AutoPopulateColumnsProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.AutoPopulateColumnsProperty, value); }
		}

		/// <summary>
		/// Carries the same four attributes as its typed twin, so the MarkupExtension route is
		/// hidden and flagged with the same warning text.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoPopulateColumns")]
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.Obsolete("Use the AutoGenerateColumns property instead", false)]
		public MarkupExtension AutoPopulateColumns_Source {
			get { return GetSource_(DataControlBase.AutoPopulateColumnsProperty);  }
			set { SetSource(DataControlBase.AutoPopulateColumnsProperty, value);  }
		}

		/// <summary>
		/// First of three generator settings for bands: a Style here, then a DataTemplate and a
		/// DataTemplateSelector. Each has its own key, and no precedence among them is decided in
		/// this class.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public Style BandGeneratorStyle {
			get { return GetValue<Style>(DataControlBase.BandGeneratorStyleProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.BandGeneratorStyleProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension BandGeneratorStyle_Source {
			get { return GetSource_(DataControlBase.BandGeneratorStyleProperty);  }
			set { SetSource(DataControlBase.BandGeneratorStyleProperty, value);  }
		}

		/// <summary>
		/// DataTemplate-typed member keyed on BandGeneratorTemplateProperty, sitting in the
		/// Appearance category beside the style and selector.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public DataTemplate BandGeneratorTemplate {
			get { return GetValue<DataTemplate>(DataControlBase.BandGeneratorTemplateProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.BandGeneratorTemplateProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension BandGeneratorTemplate_Source {
			get { return GetSource_(DataControlBase.BandGeneratorTemplateProperty);  }
			set { SetSource(DataControlBase.BandGeneratorTemplateProperty, value);  }
		}

		/// <summary>
		/// Takes a DataTemplateSelector. The key is BandGeneratorTemplateSelectorProperty, kept
		/// separate from the template key above.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public DataTemplateSelector BandGeneratorTemplateSelector {
			get { return GetValue<DataTemplateSelector>(DataControlBase.BandGeneratorTemplateSelectorProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.BandGeneratorTemplateSelectorProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandGeneratorTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension BandGeneratorTemplateSelector_Source {
			get { return GetSource_(DataControlBase.BandGeneratorTemplateSelectorProperty);  }
			set { SetSource(DataControlBase.BandGeneratorTemplateSelectorProperty, value);  }
		}

		/// <summary>
		/// Typed as the non-generic System.Collections.IEnumerable, so any collection passes the
		/// setter's compile-time check. It sits in the Data category with the other source
		/// collections.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandsSource")]
		[System.ComponentModel.Category("Data")]
		public IEnumerable BandsSource {
			get { return GetValue<IEnumerable>(DataControlBase.BandsSourceProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.BandsSourceProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "BandsSource")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension BandsSource_Source {
			get { return GetSource_(DataControlBase.BandsSourceProperty);  }
			set { SetSource(DataControlBase.BandsSourceProperty, value);  }
		}

		/// <summary>
		/// The member shares its name with its type. By the C# rule for a member whose name matches
		/// its type, ClipboardCopyMode in GetValue&lt;ClipboardCopyMode&gt; still resolves to the
		/// type, so the getter returns the enum.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ClipboardCopyMode")]
		[System.ComponentModel.Category("Options Copy")]
		public ClipboardCopyMode ClipboardCopyMode {
			get { return GetValue<ClipboardCopyMode>(DataControlBase.ClipboardCopyModeProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ClipboardCopyModeProperty, value); }
		}

		/// <summary>
		/// MarkupExtension route for ClipboardCopyMode, using the same Options Copy category and
		/// property key.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ClipboardCopyMode")]
		[System.ComponentModel.Category("Options Copy")]
		public MarkupExtension ClipboardCopyMode_Source {
			get { return GetSource_(DataControlBase.ClipboardCopyModeProperty);  }
			set { SetSource(DataControlBase.ClipboardCopyModeProperty, value);  }
		}

		/// <summary>
		/// Column counterpart of the band generator trio: Style, DataTemplate and
		/// DataTemplateSelector, each under its own DataControlBase key in the Appearance category.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public Style ColumnGeneratorStyle {
			get { return GetValue<Style>(DataControlBase.ColumnGeneratorStyleProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ColumnGeneratorStyleProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorStyle")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension ColumnGeneratorStyle_Source {
			get { return GetSource_(DataControlBase.ColumnGeneratorStyleProperty);  }
			set { SetSource(DataControlBase.ColumnGeneratorStyleProperty, value);  }
		}

		/// <summary>
		/// Template member of the column trio, keyed on ColumnGeneratorTemplateProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public DataTemplate ColumnGeneratorTemplate {
			get { return GetValue<DataTemplate>(DataControlBase.ColumnGeneratorTemplateProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ColumnGeneratorTemplateProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension ColumnGeneratorTemplate_Source {
			get { return GetSource_(DataControlBase.ColumnGeneratorTemplateProperty);  }
			set { SetSource(DataControlBase.ColumnGeneratorTemplateProperty, value);  }
		}

		/// <summary>
		/// Selector member of the column trio, keyed on ColumnGeneratorTemplateSelectorProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public DataTemplateSelector ColumnGeneratorTemplateSelector {
			get { return GetValue<DataTemplateSelector>(DataControlBase.ColumnGeneratorTemplateSelectorProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ColumnGeneratorTemplateSelectorProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnGeneratorTemplateSelector")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension ColumnGeneratorTemplateSelector_Source {
			get { return GetSource_(DataControlBase.ColumnGeneratorTemplateSelectorProperty);  }
			set { SetSource(DataControlBase.ColumnGeneratorTemplateSelectorProperty, value);  }
		}

		/// <summary>
		/// Non-generic IEnumerable feeding ColumnsSourceProperty, mirroring BandsSource for
		/// columns.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnsSource")]
		[System.ComponentModel.Category("Data")]
		public IEnumerable ColumnsSource {
			get { return GetValue<IEnumerable>(DataControlBase.ColumnsSourceProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ColumnsSourceProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnsSource")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension ColumnsSource_Source {
			get { return GetSource_(DataControlBase.ColumnsSourceProperty);  }
			set { SetSource(DataControlBase.ColumnsSourceProperty, value);  }
		}

		/// <summary>
		/// Declared as object, so GetValue&lt;object&gt; returns whatever was stored without any
		/// conversion in this class, and the setter accepts any value including null.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentCellValue")]
		[System.ComponentModel.Category("Data")]
		public object CurrentCellValue {
			get { return GetValue<object>(DataControlBase.CurrentCellValueProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.CurrentCellValueProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentCellValue")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension CurrentCellValue_Source {
			get { return GetSource_(DataControlBase.CurrentCellValueProperty);  }
			set { SetSource(DataControlBase.CurrentCellValueProperty, value);  }
		}

		/// <summary>
		/// Browsable(false) and no Category, so a property grid does not list it. The getter
		/// returns it typed as ColumnBase.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentColumn")]
		[System.ComponentModel.Browsable(false)]
		public ColumnBase CurrentColumn {
			get { return GetValue<ColumnBase>(DataControlBase.CurrentColumnProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.CurrentColumnProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentColumn")]
		[System.ComponentModel.Browsable(false)]
		public MarkupExtension CurrentColumn_Source {
			get { return GetSource_(DataControlBase.CurrentColumnProperty);  }
			set { SetSource(DataControlBase.CurrentColumnProperty, value);  }
		}

		/// <summary>
		/// Object-typed Data property. Any value, including null, reaches SetValue unchanged.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentItem")]
		[System.ComponentModel.Category("Data")]
		public object CurrentItem {
			get { return GetValue<object>(DataControlBase.CurrentItemProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.CurrentItemProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentItem")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension CurrentItem_Source {
			get { return GetSource_(DataControlBase.CurrentItemProperty);  }
			set { SetSource(DataControlBase.CurrentItemProperty, value);  }
		}

		/// <summary>
		/// Plain string handed to SetValue as is. No parsing or validation happens in this class,
		/// so an empty or null string is passed through too.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DefaultSorting")]
		[System.ComponentModel.Category("Data")]
		public string DefaultSorting {
			get { return GetValue<string>(DataControlBase.DefaultSortingProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.DefaultSortingProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DefaultSorting")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension DefaultSorting_Source {
			get { return GetSource_(DataControlBase.DefaultSortingProperty);  }
			set { SetSource(DataControlBase.DefaultSortingProperty, value);  }
		}

		/// <summary>
		/// Type here binds to System.Type through the using System directive. The member stores a
		/// Type object, not an instance of that type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeDataObjectType")]
		[System.ComponentModel.Category("Options DesignTime")]
		public Type DesignTimeDataObjectType {
			get { return GetValue<Type>(DataControlBase.DesignTimeDataObjectTypeProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.DesignTimeDataObjectTypeProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeDataObjectType")]
		[System.ComponentModel.Category("Options DesignTime")]
		public MarkupExtension DesignTimeDataObjectType_Source {
			get { return GetSource_(DataControlBase.DesignTimeDataObjectTypeProperty);  }
			set { SetSource(DataControlBase.DesignTimeDataObjectTypeProperty, value);  }
		}

		/// <summary>
		/// An int setting under Options DesignTime. The setter passes any int, zero or negative
		/// included, straight to SetValue with no range check here.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeDataSourceRowCount")]
		[System.ComponentModel.Category("Options DesignTime")]
		public int DesignTimeDataSourceRowCount {
			get { return GetValue<int>(DataControlBase.DesignTimeDataSourceRowCountProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.DesignTimeDataSourceRowCountProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeDataSourceRowCount")]
		[System.ComponentModel.Category("Options DesignTime")]
		public MarkupExtension DesignTimeDataSourceRowCount_Source {
			get { return GetSource_(DataControlBase.DesignTimeDataSourceRowCountProperty);  }
			set { SetSource(DataControlBase.DesignTimeDataSourceRowCountProperty, value);  }
		}

		/// <summary>
		/// Bool under Options DesignTime, keyed on DesignTimeShowSampleDataProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeShowSampleData")]
		[System.ComponentModel.Category("Options DesignTime")]
		public bool DesignTimeShowSampleData {
			get { return GetValue<bool>(DataControlBase.DesignTimeShowSampleDataProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.DesignTimeShowSampleDataProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeShowSampleData")]
		[System.ComponentModel.Category("Options DesignTime")]
		public MarkupExtension DesignTimeShowSampleData_Source {
			get { return GetSource_(DataControlBase.DesignTimeShowSampleDataProperty);  }
			set { SetSource(DataControlBase.DesignTimeShowSampleDataProperty, value);  }
		}

		/// <summary>
		/// Another Options DesignTime bool, with its own DesignTimeUseDistinctSampleValuesProperty
		/// key.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeUseDistinctSampleValues")]
		[System.ComponentModel.Category("Options DesignTime")]
		public bool DesignTimeUseDistinctSampleValues {
			get { return GetValue<bool>(DataControlBase.DesignTimeUseDistinctSampleValuesProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.DesignTimeUseDistinctSampleValuesProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "DesignTimeUseDistinctSampleValues")]
		[System.ComponentModel.Category("Options DesignTime")]
		public MarkupExtension DesignTimeUseDistinctSampleValues_Source {
			get { return GetSource_(DataControlBase.DesignTimeUseDistinctSampleValuesProperty);  }
			set { SetSource(DataControlBase.DesignTimeUseDistinctSampleValuesProperty, value);  }
		}

		/// <summary>
		/// Bool in the Options Behavior category next to AutoGenerateColumns, keyed on
		/// EnableSmartColumnsGenerationProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "EnableSmartColumnsGeneration")]
		[System.ComponentModel.Category("Options Behavior")]
		public bool EnableSmartColumnsGeneration {
			get { return GetValue<bool>(DataControlBase.EnableSmartColumnsGenerationProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.EnableSmartColumnsGenerationProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "EnableSmartColumnsGeneration")]
		[System.ComponentModel.Category("Options Behavior")]
		public MarkupExtension EnableSmartColumnsGeneration_Source {
			get { return GetSource_(DataControlBase.EnableSmartColumnsGenerationProperty);  }
			set { SetSource(DataControlBase.EnableSmartColumnsGenerationProperty, value);  }
		}

		/// <summary>
		/// CriteriaOperator comes from DevExpress.Data.Filtering. Browsable(false) hides this typed
		/// criteria member, while the string-typed FilterString below stays visible. The two use
		/// different keys, and nothing here keeps them in step.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FilterCriteria")]
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Browsable(false)]
		public CriteriaOperator FilterCriteria {
			get { return GetValue<CriteriaOperator>(DataControlBase.FilterCriteriaProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.FilterCriteriaProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FilterCriteria")]
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Browsable(false)]
		public MarkupExtension FilterCriteria_Source {
			get { return GetSource_(DataControlBase.FilterCriteriaProperty);  }
			set { SetSource(DataControlBase.FilterCriteriaProperty, value);  }
		}

		/// <summary>
		/// String form of a filter under Data, keyed on FilterStringProperty. It is passed through
		/// untouched, whether empty or null.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FilterString")]
		[System.ComponentModel.Category("Data")]
		public string FilterString {
			get { return GetValue<string>(DataControlBase.FilterStringProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.FilterStringProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FilterString")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension FilterString_Source {
			get { return GetSource_(DataControlBase.FilterStringProperty);  }
			set { SetSource(DataControlBase.FilterStringProperty, value);  }
		}

		/// <summary>
		/// A second CriteriaOperator property, hidden like FilterCriteria but keyed on
		/// FixedFilterProperty, so the two are stored independently by these accessors.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FixedFilter")]
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Browsable(false)]
		public CriteriaOperator FixedFilter {
			get { return GetValue<CriteriaOperator>(DataControlBase.FixedFilterProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.FixedFilterProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FixedFilter")]
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Browsable(false)]
		public MarkupExtension FixedFilter_Source {
			get { return GetSource_(DataControlBase.FixedFilterProperty);  }
			set { SetSource(DataControlBase.FixedFilterProperty, value);  }
		}

		/// <summary>
		/// Bool under Options Filter. Its value is stored as given; this class applies no filtering
		/// logic of its own.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ImplyNullLikeEmptyStringWhenFiltering")]
		[System.ComponentModel.Category("Options Filter")]
		public bool ImplyNullLikeEmptyStringWhenFiltering {
			get { return GetValue<bool>(DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ImplyNullLikeEmptyStringWhenFiltering")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension ImplyNullLikeEmptyStringWhenFiltering_Source {
			get { return GetSource_(DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty);  }
			set { SetSource(DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty, value);  }
		}

		/// <summary>
		/// Bool under Options Filter, keyed on IsFilterEnabledProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "IsFilterEnabled")]
		[System.ComponentModel.Category("Options Filter")]
		public bool IsFilterEnabled {
			get { return GetValue<bool>(DataControlBase.IsFilterEnabledProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.IsFilterEnabledProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "IsFilterEnabled")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension IsFilterEnabled_Source {
			get { return GetSource_(DataControlBase.IsFilterEnabledProperty);  }
			set { SetSource(DataControlBase.IsFilterEnabledProperty, value);  }
		}

		/// <summary>
		/// Typed as object rather than IEnumerable, unlike BandsSource and ColumnsSource, so the
		/// compiler accepts any value for it.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ItemsSource")]
		[System.ComponentModel.Category("Data")]
		public object ItemsSource {
			get { return GetValue<object>(DataControlBase.ItemsSourceProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ItemsSourceProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ItemsSource")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension ItemsSource_Source {
			get { return GetSource_(DataControlBase.ItemsSourceProperty);  }
			set { SetSource(DataControlBase.ItemsSourceProperty, value);  }
		}

		/// <summary>
		/// Int count under Options Filter for the per-column list. As with the other ints, no
		/// bounds are enforced in the setter.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "MRUColumnFilterListCount")]
		[System.ComponentModel.Category("Options Filter")]
		public int MRUColumnFilterListCount {
			get { return GetValue<int>(DataControlBase.MRUColumnFilterListCountProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.MRUColumnFilterListCountProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "MRUColumnFilterListCount")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension MRUColumnFilterListCount_Source {
			get { return GetSource_(DataControlBase.MRUColumnFilterListCountProperty);  }
			set { SetSource(DataControlBase.MRUColumnFilterListCountProperty, value);  }
		}

		/// <summary>
		/// Companion count keyed on MRUFilterListCountProperty, separate from
		/// MRUColumnFilterListCountProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "MRUFilterListCount")]
		[System.ComponentModel.Category("Options Filter")]
		public int MRUFilterListCount {
			get { return GetValue<int>(DataControlBase.MRUFilterListCountProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.MRUFilterListCountProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "MRUFilterListCount")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension MRUFilterListCount_Source {
			get { return GetSource_(DataControlBase.MRUFilterListCountProperty);  }
			set { SetSource(DataControlBase.MRUFilterListCountProperty, value);  }
		}

		/// <summary>
		/// Single selected object under Data. Its plural sibling, SelectedItems, is filed under
		/// Options Selection instead.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectedItem")]
		[System.ComponentModel.Category("Data")]
		public object SelectedItem {
			get { return GetValue<object>(DataControlBase.SelectedItemProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.SelectedItemProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectedItem")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension SelectedItem_Source {
			get { return GetSource_(DataControlBase.SelectedItemProperty);  }
			set { SetSource(DataControlBase.SelectedItemProperty, value);  }
		}

		/// <summary>
		/// IList here is the non-generic System.Collections.IList. The style stores the list
		/// reference it is given, with no copy made in this class.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectedItems")]
		[System.ComponentModel.Category("Options Selection")]
		public IList SelectedItems {
			get { return GetValue<IList>(DataControlBase.SelectedItemsProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.SelectedItemsProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectedItems")]
		[System.ComponentModel.Category("Options Selection")]
		public MarkupExtension SelectedItems_Source {
			get { return GetSource_(DataControlBase.SelectedItemsProperty);  }
			set { SetSource(DataControlBase.SelectedItemsProperty, value);  }
		}

		/// <summary>
		/// Enum of type MultiSelectMode, read through GetValue&lt;MultiSelectMode&gt; and grouped
		/// with SelectedItems under Options Selection.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectionMode")]
		[System.ComponentModel.Category("Options Selection")]
		public MultiSelectMode SelectionMode {
			get { return GetValue<MultiSelectMode>(DataControlBase.SelectionModeProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.SelectionModeProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectionMode")]
		[System.ComponentModel.Category("Options Selection")]
		public MarkupExtension SelectionMode_Source {
			get { return GetSource_(DataControlBase.SelectionModeProperty);  }
			set { SetSource(DataControlBase.SelectionModeProperty, value);  }
		}

		/// <summary>
		/// Bool under Options Filter, keyed on ShowAllTableValuesInCheckedFilterPopupProperty. It
		/// is distinct from the non-checked variant that follows.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowAllTableValuesInCheckedFilterPopup")]
		[System.ComponentModel.Category("Options Filter")]
		public bool ShowAllTableValuesInCheckedFilterPopup {
			get { return GetValue<bool>(DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowAllTableValuesInCheckedFilterPopup")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension ShowAllTableValuesInCheckedFilterPopup_Source {
			get { return GetSource_(DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty);  }
			set { SetSource(DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty, value);  }
		}

		/// <summary>
		/// Sibling of the bool above, keyed on ShowAllTableValuesInFilterPopupProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowAllTableValuesInFilterPopup")]
		[System.ComponentModel.Category("Options Filter")]
		public bool ShowAllTableValuesInFilterPopup {
			get { return GetValue<bool>(DataControlBase.ShowAllTableValuesInFilterPopupProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ShowAllTableValuesInFilterPopupProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowAllTableValuesInFilterPopup")]
		[System.ComponentModel.Category("Options Filter")]
		public MarkupExtension ShowAllTableValuesInFilterPopup_Source {
			get { return GetSource_(DataControlBase.ShowAllTableValuesInFilterPopupProperty);  }
			set { SetSource(DataControlBase.ShowAllTableValuesInFilterPopupProperty, value);  }
		}

		/// <summary>
		/// Appearance bool, keyed on ShowBorderProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowBorder")]
		[System.ComponentModel.Category("Appearance ")]
		public bool ShowBorder {
			get { return GetValue<bool>(DataControlBase.ShowBorderProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ShowBorderProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowBorder")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension ShowBorder_Source {
			get { return GetSource_(DataControlBase.ShowBorderProperty);  }
			set { SetSource(DataControlBase.ShowBorderProperty, value);  }
		}

		/// <summary>
		/// Appearance bool, keyed on ShowLoadingPanelProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowLoadingPanel")]
		[System.ComponentModel.Category("Appearance ")]
		public bool ShowLoadingPanel {
			get { return GetValue<bool>(DataControlBase.ShowLoadingPanelProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ShowLoadingPanelProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ShowLoadingPanel")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension ShowLoadingPanel_Source {
			get { return GetSource_(DataControlBase.ShowLoadingPanelProperty);  }
			set { SetSource(DataControlBase.ShowLoadingPanelProperty, value);  }
		}

		/// <summary>
		/// Summary counterpart of the generator templates, keyed on
		/// TotalSummaryGeneratorTemplateProperty. Unlike the band and column groups, it has no
		/// Style or selector sibling here.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "TotalSummaryGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public DataTemplate TotalSummaryGeneratorTemplate {
			get { return GetValue<DataTemplate>(DataControlBase.TotalSummaryGeneratorTemplateProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.TotalSummaryGeneratorTemplateProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "TotalSummaryGeneratorTemplate")]
		[System.ComponentModel.Category("Appearance ")]
		public MarkupExtension TotalSummaryGeneratorTemplate_Source {
			get { return GetSource_(DataControlBase.TotalSummaryGeneratorTemplateProperty);  }
			set { SetSource(DataControlBase.TotalSummaryGeneratorTemplateProperty, value);  }
		}

		/// <summary>
		/// Non-generic IEnumerable feeding TotalSummarySourceProperty. It pairs with the template
		/// above much as BandsSource pairs with the band generator members.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "TotalSummarySource")]
		[System.ComponentModel.Category("Data")]
		public IEnumerable TotalSummarySource {
			get { return GetValue<IEnumerable>(DataControlBase.TotalSummarySourceProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.TotalSummarySourceProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "TotalSummarySource")]
		[System.ComponentModel.Category("Data")]
		public MarkupExtension TotalSummarySource_Source {
			get { return GetSource_(DataControlBase.TotalSummarySourceProperty);  }
			set { SetSource(DataControlBase.TotalSummarySourceProperty, value);  }
		}

		/// <summary>
		/// Options Layout bool, keyed on UseFieldNameForSerializationProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "UseFieldNameForSerialization")]
		[System.ComponentModel.Category("Options Layout")]
		public bool UseFieldNameForSerialization {
			get { return GetValue<bool>(DataControlBase.UseFieldNameForSerializationProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.UseFieldNameForSerializationProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "UseFieldNameForSerialization")]
		[System.ComponentModel.Category("Options Layout")]
		public MarkupExtension UseFieldNameForSerialization_Source {
			get { return GetSource_(DataControlBase.UseFieldNameForSerializationProperty);  }
			set { SetSource(DataControlBase.UseFieldNameForSerializationProperty, value);  }
		}

		/// <summary>
		/// From here on the properties carry no Category attribute, so a property grid puts them in
		/// its default group. The value is typed as DataViewBase.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ActiveView")]
		public DataViewBase ActiveView {
			get { return GetValue<DataViewBase>(DataControlBase.ActiveViewProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.ActiveViewProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ActiveView")]
		public MarkupExtension ActiveView_Source {
			get { return GetSource_(DataControlBase.ActiveViewProperty);  }
			set { SetSource(DataControlBase.ActiveViewProperty, value);  }
		}

		/// <summary>
		/// Another DataViewBase member, keyed on CurrentViewProperty and distinct from
		/// ActiveViewProperty.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentView")]
		public DataViewBase CurrentView {
			get { return GetValue<DataViewBase>(DataControlBase.CurrentViewProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.CurrentViewProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentView")]
		public MarkupExtension CurrentView_Source {
			get { return GetSource_(DataControlBase.CurrentViewProperty);  }
			set { SetSource(DataControlBase.CurrentViewProperty, value);  }
		}

		/// <summary>
		/// Interface-typed, so any INotifyCurrentViewChanged implementation can be stored. The
		/// getter returns it through that interface type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentViewChangedListener")]
		public INotifyCurrentViewChanged CurrentViewChangedListener {
			get { return GetValue<INotifyCurrentViewChanged>(DataControlBase.CurrentViewChangedListenerProperty, typeof(DataControlBase)); }
			set { SetValue(DataControlBase.CurrentViewChangedListenerProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentViewChangedListener")]
		public MarkupExtension CurrentViewChangedListener_Source {
			get { return GetSource_(DataControlBase.CurrentViewChangedListenerProperty);  }
			set { SetSource(DataControlBase.CurrentViewChangedListenerProperty, value);  }
		}
#endregion
#region Events

		/// <summary>
		/// The event has explicit add and remove accessors and no backing delegate field.
		/// Subscribing hands the handler to AddHandler keyed on the DataControlBase routed event,
		/// and the language does not allow this class to raise the event itself.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoGeneratedColumns")]
		[System.ComponentModel.Category("Events")]
		public event System.Windows.RoutedEventHandler AutoGeneratedColumns {
			add { AddHandler(DataControlBase.AutoGeneratedColumnsEvent, value); }
			remove { RemoveHandler(DataControlBase.AutoGeneratedColumnsEvent, value); }
		}

		/// <summary>
		/// Uses the AutoGeneratingColumnEventHandler delegate rather than RoutedEventHandler, so
		/// subscribers receive that handler type's arguments.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "AutoGeneratingColumn")]
		[System.ComponentModel.Category("Events")]
		public event AutoGeneratingColumnEventHandler AutoGeneratingColumn {
			add { AddHandler(DataControlBase.AutoGeneratingColumnEvent, value); }
			remove { RemoveHandler(DataControlBase.AutoGeneratingColumnEvent, value); }
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ColumnsPopulated")]
		[System.ComponentModel.Browsable(false)]
		[System.Obsolete("Use the AutoGeneratedColumns event instead", false)]
		public event System.Windows.RoutedEventHandler ColumnsPopulated {
			add { AddHandler(DataControlBase.ColumnsPopulatedEvent, value); }
			remove { RemoveHandler(DataControlBase.ColumnsPopulatedEvent, value); }
		}

		/// <summary>
		/// Forwards to CurrentColumnChangedEvent. With no Category, a property grid shows it
		/// outside the Events group.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentColumnChanged")]
		public event CurrentColumnChangedEventHandler CurrentColumnChanged {
			add { AddHandler(DataControlBase.CurrentColumnChangedEvent, value); }
			remove { RemoveHandler(DataControlBase.CurrentColumnChangedEvent, value); }
		}

		/// <summary>
		/// Same forwarding pattern with CurrentItemChangedEvent and its own handler type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CurrentItemChanged")]
		public event CurrentItemChangedEventHandler CurrentItemChanged {
			add { AddHandler(DataControlBase.CurrentItemChangedEvent, value); }
			remove { RemoveHandler(DataControlBase.CurrentItemChangedEvent, value); }
		}

		/// <summary>
		/// Listed under Events and forwarded to CustomUniqueValuesEvent with a
		/// CustomUniqueValuesEventHandler.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "CustomUniqueValues")]
		[System.ComponentModel.Category("Events")]
		public event CustomUniqueValuesEventHandler CustomUniqueValues {
			add { AddHandler(DataControlBase.CustomUniqueValuesEvent, value); }
			remove { RemoveHandler(DataControlBase.CustomUniqueValuesEvent, value); }
		}

		/// <summary>
		/// Put under Options Filter rather than Events, so a property grid shows it next to the
		/// filter properties. It uses the plain RoutedEventHandler.
		/// </summary>
		[System.ComponentModel.Category("Options Filter")]
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "FilterChanged")]
		public event System.Windows.RoutedEventHandler FilterChanged {
			add { AddHandler(DataControlBase.FilterChangedEvent, value); }
			remove { RemoveHandler(DataControlBase.FilterChangedEvent, value); }
		}

		/// <summary>
		/// Filed under Options Behavior, forwarding ItemsSourceChangedEventHandler subscriptions to
		/// ItemsSourceChangedEvent.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "ItemsSourceChanged")]
		[System.ComponentModel.Category("Options Behavior")]
		public event ItemsSourceChangedEventHandler ItemsSourceChanged {
			add { AddHandler(DataControlBase.ItemsSourceChangedEvent, value); }
			remove { RemoveHandler(DataControlBase.ItemsSourceChangedEvent, value); }
		}

		/// <summary>
		/// Forwards to PastingFromClipboardEvent, with no Category attribute.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "PastingFromClipboard")]
		public event PastingFromClipboardEventHandler PastingFromClipboard {
			add { AddHandler(DataControlBase.PastingFromClipboardEvent, value); }
			remove { RemoveHandler(DataControlBase.PastingFromClipboardEvent, value); }
		}

		/// <summary>
		/// Last event; it routes SelectedItemChangedEventHandler add and remove calls to
		/// SelectedItemChangedEvent.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataControlBase), "SelectedItemChanged")]
		public event SelectedItemChangedEventHandler SelectedItemChanged {
			add { AddHandler(DataControlBase.SelectedItemChangedEvent, value); }
			remove { RemoveHandler(DataControlBase.SelectedItemChangedEvent, value); }
		}

#endregion
#region Attached Properties
#endregion
	}
#endregion
}
