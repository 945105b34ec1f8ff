/*
 * Gives XAML styles and triggers strongly typed properties for the grid's data control, so setters
 * can name CLR properties instead of raw dependency property identifiers. GridDataControlBaseStyle
 * fixes the element type a style targets. DataControlBaseTriggerExtension holds one property per
 * DataControlBase dependency property, and each getter and setter forwards to the inherited
 * generic GetValue and SetValue, keyed by that identifier. GridDataControlBaseTriggerExtension
 * inherits that whole set unchanged. The classes declare no fields of their own, and nothing here
 * ties one property to another.
 */
using DevExpress.Xpf.TypedStyles;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
namespace DevExpress.Xpf.Grid.TypedStyles {
	/// <summary>
	/// Style for the concrete grid control; everything except the target type comes from
	/// DataControlBaseStyle.
	/// </summary>
	public class GridDataControlBaseStyle : DataControlBaseStyle {
		/// <summary>
		/// Returns GridDataControlBase rather than DataControlBase, so this style names the grid
		/// type as its target, while the trigger properties below still read and write
		/// DataControlBase identifiers.
		/// </summary>
		protected override Type GetTargetType() { return typeof(GridDataControlBase); }
	}
	/// <summary>
	/// Adds no members, so it exposes exactly the properties of DataControlBaseTriggerExtension
	/// under a grid-specific type name.
	/// </summary>
	public class GridDataControlBaseTriggerExtension : DataControlBaseTriggerExtension {
	}
}
namespace DevExpress.Xpf.Grid.TypedStyles
{
    using DevExpress.Xpf.TypedStyles;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Controls.TypedStyles;
    
    
    /// <summary>
    /// TypedStyle trigger extension for the DevExpress.Xpf.Grid.DataControlBase target class
    /// </summary>
    public class DataControlBaseTriggerExtension : ControlTriggerExtension {
        /// <summary>
        /// Every property below follows one pattern: the getter calls GetValue&lt;T&gt; with the
        /// DataControlBase dependency property field and typeof(DataControlBase), and the setter
        /// calls SetValue with the same field. The getter and setter must name the same field, or a
        /// value written through one identifier would be read back from another.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AllowColumnMRUFilterList")]
        public bool AllowColumnMRUFilterList {
            get {
                // The type argument of GetValue is the property's own type, bool here, so whatever
                // is stored under AllowColumnMRUFilterListProperty is read back as a bool.
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.AllowColumnMRUFilterListProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                // The value is passed straight through with no check or conversion; any validation
                // is left to the dependency property and the inherited SetValue.
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AllowColumnMRUFilterListProperty, value);
            }
        }
        
        /// <summary>
        /// CategoryAttribute groups the property in a property grid by exact string match, so
        /// "Appearance " keeps its trailing space and must be copied as written to land in the same
        /// group as the others marked this way.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AllowInitiallyFocusedRow")]
        public bool AllowInitiallyFocusedRow {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.AllowInitiallyFocusedRowProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AllowInitiallyFocusedRowProperty, value);
            }
        }
        
        /// <summary>
        /// Separate from AllowColumnMRUFilterList: each writes its own dependency property, and
        /// this class does not set one from the other.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AllowMRUFilterList")]
        public bool AllowMRUFilterList {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.AllowMRUFilterListProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AllowMRUFilterListProperty, value);
            }
        }
        
        /// <summary>
        /// The DXTypedStyleDescription name string equals the C# property name throughout this
        /// class; keep the two in step when renaming either.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Layout")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AllowUpdateTwoWayBoundPropertiesOnSynchronization")]
        public bool AllowUpdateTwoWayBoundPropertiesOnSynchronization {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AllowUpdateTwoWayBoundPropertiesOnSynchronizationProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as the AutoGenerateColumnsMode enum, so GetValue is asked for that enum type and
        /// not for a bool.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Behavior")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AutoGenerateColumns")]
        public DevExpress.Xpf.Grid.AutoGenerateColumnsMode AutoGenerateColumns {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.AutoGenerateColumnsMode>(DevExpress.Xpf.Grid.DataControlBase.AutoGenerateColumnsProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AutoGenerateColumnsProperty, value);
            }
        }
        
        /// <summary>
        /// BrowsableAttribute(false) hides the property from property grids and EditorBrowsable
        /// Never hides it from code completion, while Obsolete with false makes any use compile
        /// with a warning, not an error, so existing XAML and code keep building.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ObsoleteAttribute("Use the AutoGenerateColumns property instead", false)]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "AutoPopulateColumns")]
        public bool AutoPopulateColumns {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.AutoPopulateColumnsProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.AutoPopulateColumnsProperty, value);
            }
        }
        
        /// <summary>
        /// BandGeneratorStyle, BandGeneratorTemplate and BandGeneratorTemplateSelector are three
        /// independent properties; setting one through this class leaves the other two untouched.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "BandGeneratorStyle")]
        public System.Windows.Style BandGeneratorStyle {
            get {
                return this.GetValue<System.Windows.Style>(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorStyleProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorStyleProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "BandGeneratorTemplate")]
        public System.Windows.DataTemplate BandGeneratorTemplate {
            get {
                return this.GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorTemplateProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorTemplateProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "BandGeneratorTemplateSelector")]
        public System.Windows.Controls.DataTemplateSelector BandGeneratorTemplateSelector {
            get {
                return this.GetValue<System.Windows.Controls.DataTemplateSelector>(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorTemplateSelectorProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.BandGeneratorTemplateSelectorProperty, value);
            }
        }
        
        /// <summary>
        /// Declared as the non-generic IEnumerable, so any collection of any element type can be
        /// passed; a null set here reaches SetValue unchanged.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "BandsSource")]
        public System.Collections.IEnumerable BandsSource {
            get {
                return this.GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Grid.DataControlBase.BandsSourceProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.BandsSourceProperty, value);
            }
        }
        
        /// <summary>
        /// Reads and writes the ClipboardCopyMode enum; the property shares its name with its type,
        /// so the type is written fully qualified.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Copy")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ClipboardCopyMode")]
        public DevExpress.Xpf.Grid.ClipboardCopyMode ClipboardCopyMode {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.ClipboardCopyMode>(DevExpress.Xpf.Grid.DataControlBase.ClipboardCopyModeProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ClipboardCopyModeProperty, value);
            }
        }
        
        /// <summary>
        /// ColumnGeneratorStyle, ColumnGeneratorTemplate and ColumnGeneratorTemplateSelector mirror
        /// the band generator trio above, each keyed by its own DataControlBase identifier.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ColumnGeneratorStyle")]
        public System.Windows.Style ColumnGeneratorStyle {
            get {
                return this.GetValue<System.Windows.Style>(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorStyleProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorStyleProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ColumnGeneratorTemplate")]
        public System.Windows.DataTemplate ColumnGeneratorTemplate {
            get {
                return this.GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorTemplateProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorTemplateProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ColumnGeneratorTemplateSelector")]
        public System.Windows.Controls.DataTemplateSelector ColumnGeneratorTemplateSelector {
            get {
                return this.GetValue<System.Windows.Controls.DataTemplateSelector>(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorTemplateSelectorProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ColumnGeneratorTemplateSelectorProperty, value);
            }
        }
        
        /// <summary>
        /// Like BandsSource, typed as IEnumerable with no element type, so the getter returns the
        /// stored object cast to IEnumerable.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ColumnsSource")]
        public System.Collections.IEnumerable ColumnsSource {
            get {
                return this.GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Grid.DataControlBase.ColumnsSourceProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ColumnsSourceProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as object, so any value, null included, passes through the setter, and the getter
        /// asks GetValue for object, which needs no conversion.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "CurrentCellValue")]
        public object CurrentCellValue {
            get {
                return this.GetValue<object>(DevExpress.Xpf.Grid.DataControlBase.CurrentCellValueProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.CurrentCellValueProperty, value);
            }
        }
        
        /// <summary>
        /// Browsable(false) and no category, so property grids do not list it, though XAML and code
        /// can still set it.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "CurrentColumn")]
        public DevExpress.Xpf.Grid.ColumnBase CurrentColumn {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.ColumnBase>(DevExpress.Xpf.Grid.DataControlBase.CurrentColumnProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.CurrentColumnProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as object like CurrentCellValue; this class does not relate CurrentItem to
        /// SelectedItem or CurrentColumn.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "CurrentItem")]
        public object CurrentItem {
            get {
                return this.GetValue<object>(DevExpress.Xpf.Grid.DataControlBase.CurrentItemProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.CurrentItemProperty, value);
            }
        }
        
        /// <summary>
        /// Stored as a plain string; this class does no parsing, so an empty or malformed string
        /// reaches SetValue as written.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "DefaultSorting")]
        public string DefaultSorting {
            get {
                return this.GetValue<string>(DevExpress.Xpf.Grid.DataControlBase.DefaultSortingProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.DefaultSortingProperty, value);
            }
        }
        
        /// <summary>
        /// The four Options DesignTime properties each write their own identifier; for example,
        /// DesignTimeDataObjectType takes a System.Type value, and null passes through.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options DesignTime")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "DesignTimeDataObjectType")]
        public System.Type DesignTimeDataObjectType {
            get {
                return this.GetValue<System.Type>(DevExpress.Xpf.Grid.DataControlBase.DesignTimeDataObjectTypeProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.DesignTimeDataObjectTypeProperty, value);
            }
        }
        
        /// <summary>
        /// An int with no range check here; for example, setting 10 passes 10 to SetValue under
        /// DesignTimeDataSourceRowCountProperty, and the getter reads it back with
        /// GetValue&lt;int&gt;.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options DesignTime")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "DesignTimeDataSourceRowCount")]
        public int DesignTimeDataSourceRowCount {
            get {
                return this.GetValue<int>(DevExpress.Xpf.Grid.DataControlBase.DesignTimeDataSourceRowCountProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.DesignTimeDataSourceRowCountProperty, value);
            }
        }
        
        /// <summary>
        /// A bool flag, independent of DesignTimeUseDistinctSampleValues below; each is read and
        /// written on its own.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options DesignTime")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "DesignTimeShowSampleData")]
        public bool DesignTimeShowSampleData {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.DesignTimeShowSampleDataProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.DesignTimeShowSampleDataProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Options DesignTime")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "DesignTimeUseDistinctSampleValues")]
        public bool DesignTimeUseDistinctSampleValues {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.DesignTimeUseDistinctSampleValuesProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.DesignTimeUseDistinctSampleValuesProperty, value);
            }
        }
        
        /// <summary>
        /// Independent of AutoGenerateColumns; this class sets neither from the other.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Behavior")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "EnableSmartColumnsGeneration")]
        public bool EnableSmartColumnsGeneration {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.EnableSmartColumnsGenerationProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.EnableSmartColumnsGenerationProperty, value);
            }
        }
        
        /// <summary>
        /// A CriteriaOperator object hidden from property grids; it writes FilterCriteriaProperty
        /// only and does not touch FilterString.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [System.ComponentModel.BrowsableAttribute(false)]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "FilterCriteria")]
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria {
            get {
                return this.GetValue<DevExpress.Data.Filtering.CriteriaOperator>(DevExpress.Xpf.Grid.DataControlBase.FilterCriteriaProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.FilterCriteriaProperty, value);
            }
        }
        
        /// <summary>
        /// The string form of the filter, written to FilterStringProperty; this class does no
        /// conversion between it and FilterCriteria.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "FilterString")]
        public string FilterString {
            get {
                return this.GetValue<string>(DevExpress.Xpf.Grid.DataControlBase.FilterStringProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.FilterStringProperty, value);
            }
        }
        
        /// <summary>
        /// A third filter property alongside FilterCriteria and FilterString, hidden from property
        /// grids and stored under its own identifier.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [System.ComponentModel.BrowsableAttribute(false)]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "FixedFilter")]
        public DevExpress.Data.Filtering.CriteriaOperator FixedFilter {
            get {
                return this.GetValue<DevExpress.Data.Filtering.CriteriaOperator>(DevExpress.Xpf.Grid.DataControlBase.FixedFilterProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.FixedFilterProperty, value);
            }
        }
        
        /// <summary>
        /// Options Filter flags such as this and IsFilterEnabled below are plain bools forwarded to
        /// their own identifiers.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ImplyNullLikeEmptyStringWhenFiltering")]
        public bool ImplyNullLikeEmptyStringWhenFiltering {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ImplyNullLikeEmptyStringWhenFilteringProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "IsFilterEnabled")]
        public bool IsFilterEnabled {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.IsFilterEnabledProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.IsFilterEnabledProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as object rather than IEnumerable, so the setter accepts any value, and the getter
        /// returns it without a cast.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ItemsSource")]
        public object ItemsSource {
            get {
                return this.GetValue<object>(DevExpress.Xpf.Grid.DataControlBase.ItemsSourceProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ItemsSourceProperty, value);
            }
        }
        
        /// <summary>
        /// MRUColumnFilterListCount and MRUFilterListCount are separate int counts with no bounds
        /// checked in this class; negative values or zero pass straight to SetValue.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "MRUColumnFilterListCount")]
        public int MRUColumnFilterListCount {
            get {
                return this.GetValue<int>(DevExpress.Xpf.Grid.DataControlBase.MRUColumnFilterListCountProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.MRUColumnFilterListCountProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "MRUFilterListCount")]
        public int MRUFilterListCount {
            get {
                return this.GetValue<int>(DevExpress.Xpf.Grid.DataControlBase.MRUFilterListCountProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.MRUFilterListCountProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as object, so any value passes through; it writes SelectedItemProperty only and
        /// does not alter SelectedItems.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "SelectedItem")]
        public object SelectedItem {
            get {
                return this.GetValue<object>(DevExpress.Xpf.Grid.DataControlBase.SelectedItemProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.SelectedItemProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as IList, so the getter casts whatever is stored to IList, and the setter stores
        /// the list object passed in, without copying its items.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Selection")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "SelectedItems")]
        public System.Collections.IList SelectedItems {
            get {
                return this.GetValue<System.Collections.IList>(DevExpress.Xpf.Grid.DataControlBase.SelectedItemsProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.SelectedItemsProperty, value);
            }
        }
        
        /// <summary>
        /// The MultiSelectMode enum is read under the C# name SelectionMode, and the description
        /// attribute uses that same name.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Selection")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "SelectionMode")]
        public DevExpress.Xpf.Grid.MultiSelectMode SelectionMode {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.MultiSelectMode>(DevExpress.Xpf.Grid.DataControlBase.SelectionModeProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.SelectionModeProperty, value);
            }
        }
        
        /// <summary>
        /// Differs from ShowAllTableValuesInFilterPopup below only in the dependency property it
        /// forwards to.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ShowAllTableValuesInCheckedFilterPopup")]
        public bool ShowAllTableValuesInCheckedFilterPopup {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ShowAllTableValuesInCheckedFilterPopupProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Options Filter")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ShowAllTableValuesInFilterPopup")]
        public bool ShowAllTableValuesInFilterPopup {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.ShowAllTableValuesInFilterPopupProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ShowAllTableValuesInFilterPopupProperty, value);
            }
        }
        
        /// <summary>
        /// ShowBorder and ShowLoadingPanel are plain bools in the "Appearance " category with the
        /// trailing space.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ShowBorder")]
        public bool ShowBorder {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.ShowBorderProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ShowBorderProperty, value);
            }
        }
        
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ShowLoadingPanel")]
        public bool ShowLoadingPanel {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.ShowLoadingPanelProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ShowLoadingPanelProperty, value);
            }
        }
        
        /// <summary>
        /// A DataTemplate, like the column and band generator templates, paired with
        /// TotalSummarySource below but set independently.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Appearance ")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "TotalSummaryGeneratorTemplate")]
        public System.Windows.DataTemplate TotalSummaryGeneratorTemplate {
            get {
                return this.GetValue<System.Windows.DataTemplate>(DevExpress.Xpf.Grid.DataControlBase.TotalSummaryGeneratorTemplateProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.TotalSummaryGeneratorTemplateProperty, value);
            }
        }
        
        /// <summary>
        /// A non-generic IEnumerable source, typed the same way as ColumnsSource and BandsSource.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Data")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "TotalSummarySource")]
        public System.Collections.IEnumerable TotalSummarySource {
            get {
                return this.GetValue<System.Collections.IEnumerable>(DevExpress.Xpf.Grid.DataControlBase.TotalSummarySourceProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.TotalSummarySourceProperty, value);
            }
        }
        
        /// <summary>
        /// Options Layout, the same category as AllowUpdateTwoWayBoundPropertiesOnSynchronization.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Options Layout")]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "UseFieldNameForSerialization")]
        public bool UseFieldNameForSerialization {
            get {
                return this.GetValue<bool>(DevExpress.Xpf.Grid.DataControlBase.UseFieldNameForSerializationProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.UseFieldNameForSerializationProperty, value);
            }
        }
        
        /// <summary>
        /// From here on the properties carry no CategoryAttribute, so a property grid places them
        /// in its default group.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ActiveView")]
        public DevExpress.Xpf.Grid.DataViewBase ActiveView {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.DataViewBase>(DevExpress.Xpf.Grid.DataControlBase.ActiveViewProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ActiveViewProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as DataViewBase like ActiveView, but stored under the separate CurrentViewProperty
        /// identifier.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "CurrentView")]
        public DevExpress.Xpf.Grid.DataViewBase CurrentView {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.DataViewBase>(DevExpress.Xpf.Grid.DataControlBase.CurrentViewProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.CurrentViewProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as the INotifyCurrentViewChanged interface, so any implementing object can be set,
        /// and null passes through.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "CurrentViewChangedListener")]
        public DevExpress.Xpf.Grid.INotifyCurrentViewChanged CurrentViewChangedListener {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.INotifyCurrentViewChanged>(DevExpress.Xpf.Grid.DataControlBase.CurrentViewChangedListenerProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.CurrentViewChangedListenerProperty, value);
            }
        }
        
        /// <summary>
        /// Browsable(false), so property grids do not list it; reads and writes a
        /// CriteriaOperatorInfo object.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "ActiveFilterInfo")]
        public DevExpress.Xpf.Core.CriteriaOperatorInfo ActiveFilterInfo {
            get {
                return this.GetValue<DevExpress.Xpf.Core.CriteriaOperatorInfo>(DevExpress.Xpf.Grid.DataControlBase.ActiveFilterInfoProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.ActiveFilterInfoProperty, value);
            }
        }
        
        /// <summary>
        /// Typed as DetailDescriptorBase and, like the others, forwarded unchanged under its own
        /// DataControlBase identifier.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Grid.DataControlBase), "OwnerDetailDescriptor")]
        public DevExpress.Xpf.Grid.DetailDescriptorBase OwnerDetailDescriptor {
            get {
                return this.GetValue<DevExpress.Xpf.Grid.DetailDescriptorBase>(DevExpress.Xpf.Grid.DataControlBase.OwnerDetailDescriptorProperty, typeof(DevExpress.Xpf.Grid.DataControlBase));
            }
            set {
                this.SetValue(DevExpress.Xpf.Grid.DataControlBase.OwnerDetailDescriptorProperty, value);
            }
        }
    }
}
