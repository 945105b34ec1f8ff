/*
 * Exposes grouping, group-row, group-summary, printing and expand-animation settings of
 * GridViewBase as strongly typed CLR properties on a trigger extension, so a trigger can name each
 * setting as an ordinary member. Every property is a thin wrapper: its getter calls the inherited
 * GetValue<T> with the matching GridViewBase dependency-property field and typeof(GridViewBase),
 * and its setter calls the inherited SetValue with the same field and the incoming value. The
 * class declares no fields, so every value lives behind those inherited calls. The type is split
 * into two partial declarations that follow the same wrapper pattern.
 */
using System;
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel.Design.Serialization;
using DevExpress.Xpf.Grid;
namespace DevExpress.Xpf.Grid.TypedStyles {
    public partial class GridViewBaseTriggerExtension : GridDataViewBaseTriggerExtension {
        /// <summary>
        /// Each DXTypedStyleDescription pairs GridViewBase with a string equal to the wrapper's own
        /// name. The compiler does not compare that string with the CLR property name or the
        /// ...Property field, so when adding or renaming a wrapper, keep all three in step by hand.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "AllowDateTimeGroupIntervalMenu")]
        [Category("Options Behavior")]
        public bool AllowDateTimeGroupIntervalMenu { get => GetValue<bool>(GridViewBase.AllowDateTimeGroupIntervalMenuProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.AllowDateTimeGroupIntervalMenuProperty, value); }
        /// <summary>
        /// The type argument given to GetValue is the wrapper's declared type, here bool. When
        /// changing a wrapper's type, change the property type and the GetValue argument together.
        /// The getter passes the owner type typeof(GridViewBase) as an extra argument; the setter
        /// passes only the field and the value.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridViewBase), "AllowGrouping")]
        public bool AllowGrouping { get => GetValue<bool>(GridViewBase.AllowGroupingProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.AllowGroupingProperty, value); }
        /// <summary>
        /// Property grids from System.ComponentModel group members by exact Category string.
        /// Several members here use "Appearance " with a trailing space, so a new member meant for
        /// the same group has to copy that text character for character.
        /// </summary>
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "AllowMergedGrouping")]
        public bool AllowMergedGrouping { get => GetValue<bool>(GridViewBase.AllowMergedGroupingProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.AllowMergedGroupingProperty, value); }
        /// <summary>
        /// No range check happens in this wrapper. A zero or negative count reaches SetValue
        /// unchanged, so any limit has to come from the dependency property itself.
        /// </summary>
        [Category("Options Copy")]
        [DXTypedStyleDescription(typeof(GridViewBase), "ClipboardCopyMaxRowCountInServerMode")]
        public int ClipboardCopyMaxRowCountInServerMode { get => GetValue<int>(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ClipboardCopyMaxRowCountInServerModeProperty, value); }
        /// <summary>
        /// This member has no Category, so a property grid lists it under its default category. The
        /// Storyboard reference, null included, is handed to SetValue as is.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "CollapseStoryboard")]
        public System.Windows.Media.Animation.Storyboard CollapseStoryboard { get => GetValue<System.Windows.Media.Animation.Storyboard>(GridViewBase.CollapseStoryboardProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.CollapseStoryboardProperty, value); }
        /// <summary>
        /// Browsable(false) hides this member from property grids even though it also carries a
        /// Category. The Category only has an effect in a tool that ignores Browsable.
        /// </summary>
        [Category("Appearance ")]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(GridViewBase), "DefaultGroupSummaryItemTemplate")]
        public System.Windows.DataTemplate DefaultGroupSummaryItemTemplate { get => GetValue<System.Windows.DataTemplate>(GridViewBase.DefaultGroupSummaryItemTemplateProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.DefaultGroupSummaryItemTemplateProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "ExpandStoryboard")]
        public System.Windows.Media.Animation.Storyboard ExpandStoryboard { get => GetValue<System.Windows.Media.Animation.Storyboard>(GridViewBase.ExpandStoryboardProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ExpandStoryboardProperty, value); }
        /// <summary>
        /// Obsolete with false as its second argument makes each use a compiler warning rather than
        /// an error, so existing triggers still build. Browsable(false) and EditorBrowsable(Never)
        /// keep the member out of property grids and IntelliSense while it stays callable.
        /// </summary>
        [Browsable(false)]
        [Obsolete("Use the DataControlBase.CurrentColumn property instead", false)]
        [DXTypedStyleDescription(typeof(GridViewBase), "FocusedColumn")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DevExpress.Xpf.Grid.GridColumn FocusedColumn { get => GetValue<DevExpress.Xpf.Grid.GridColumn>(GridViewBase.FocusedColumnProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.FocusedColumnProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupColumnSummaryElementStyle")]
        public Style GroupColumnSummaryElementStyle { get => GetValue<Style>(GridViewBase.GroupColumnSummaryElementStyleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupColumnSummaryElementStyleProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupRowStyle")]
        [Category("Appearance ")]
        public Style GroupRowStyle { get => GetValue<Style>(GridViewBase.GroupRowStyleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupRowStyleProperty, value); }
        /// <summary>
        /// Template and TemplateSelector are separate wrappers over separate dependency properties.
        /// Setting one here does not touch the other, and this class plays no part in deciding
        /// which of them takes effect.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplate")]
        [Category("Appearance ")]
        public System.Windows.DataTemplate GroupRowTemplate { get => GetValue<System.Windows.DataTemplate>(GridViewBase.GroupRowTemplateProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupRowTemplateProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupRowTemplateSelector")]
        public System.Windows.Controls.DataTemplateSelector GroupRowTemplateSelector { get => GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupRowTemplateSelectorProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupRowTemplateSelectorProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryContentStyle")]
        public Style GroupSummaryContentStyle { get => GetValue<Style>(GridViewBase.GroupSummaryContentStyleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupSummaryContentStyleProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplate")]
        public System.Windows.DataTemplate GroupSummaryItemTemplate { get => GetValue<System.Windows.DataTemplate>(GridViewBase.GroupSummaryItemTemplateProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupSummaryItemTemplateProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupSummaryItemTemplateSelector")]
        [Category("Appearance ")]
        public System.Windows.Controls.DataTemplateSelector GroupSummaryItemTemplateSelector { get => GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupSummaryItemTemplateSelectorProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupSummaryItemTemplateSelectorProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupValueContentStyle")]
        public Style GroupValueContentStyle { get => GetValue<Style>(GridViewBase.GroupValueContentStyleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupValueContentStyleProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplate")]
        [Category("Appearance ")]
        public System.Windows.DataTemplate GroupValueTemplate { get => GetValue<System.Windows.DataTemplate>(GridViewBase.GroupValueTemplateProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupValueTemplateProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "GroupValueTemplateSelector")]
        [Category("Appearance ")]
        public System.Windows.Controls.DataTemplateSelector GroupValueTemplateSelector { get => GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.GroupValueTemplateSelectorProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.GroupValueTemplateSelectorProperty, value); }
        [Category("Appearance ")]
        [DXTypedStyleDescription(typeof(GridViewBase), "ImmediateUpdateRowPosition")]
        public bool ImmediateUpdateRowPosition { get => GetValue<bool>(GridViewBase.ImmediateUpdateRowPositionProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ImmediateUpdateRowPositionProperty, value); }
        /// <summary>
        /// Each of the three menu flags that follow maps to its own dependency property. A trigger
        /// meant to turn off all three menus has to set all three wrappers.
        /// </summary>
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridViewBase), "IsGroupFooterMenuEnabled")]
        public bool IsGroupFooterMenuEnabled { get => GetValue<bool>(GridViewBase.IsGroupFooterMenuEnabledProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.IsGroupFooterMenuEnabledProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "IsGroupPanelMenuEnabled")]
        [Category("Options Behavior")]
        public bool IsGroupPanelMenuEnabled { get => GetValue<bool>(GridViewBase.IsGroupPanelMenuEnabledProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.IsGroupPanelMenuEnabledProperty, value); }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridViewBase), "IsGroupRowMenuEnabled")]
        public bool IsGroupRowMenuEnabled { get => GetValue<bool>(GridViewBase.IsGroupRowMenuEnabledProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.IsGroupRowMenuEnabledProperty, value); }
        /// <summary>
        /// Here GetValue is instantiated with the MergedGroupingMode enum. The wrapper does not
        /// validate, so an undefined enum value cast from an integer would still be passed to
        /// SetValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "MergedGroupingMode")]
        [Category("Appearance ")]
        public MergedGroupingMode MergedGroupingMode { get => GetValue<MergedGroupingMode>(GridViewBase.MergedGroupingModeProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.MergedGroupingModeProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "PrintAllGroups")]
        [Category("Options Print")]
        public bool PrintAllGroups { get => GetValue<bool>(GridViewBase.PrintAllGroupsProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.PrintAllGroupsProperty, value); }
        /// <summary>
        /// The print members use the "Options Print" and "Appearance Print" categories. That keeps
        /// them apart in a property grid from the on-screen GroupRowStyle and GroupRowTemplate,
        /// even though both pairs style group rows.
        /// </summary>
        [Category("Appearance Print")]
        [DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowStyle")]
        public Style PrintGroupRowStyle { get => GetValue<Style>(GridViewBase.PrintGroupRowStyleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.PrintGroupRowStyleProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "PrintGroupRowTemplate")]
        [Category("Appearance Print")]
        public System.Windows.DataTemplate PrintGroupRowTemplate { get => GetValue<System.Windows.DataTemplate>(GridViewBase.PrintGroupRowTemplateProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.PrintGroupRowTemplateProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupedColumns")]
        [Category("Options View")]
        public bool ShowGroupedColumns { get => GetValue<bool>(GridViewBase.ShowGroupedColumnsProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ShowGroupedColumnsProperty, value); }
        [Category("Options View")]
        [DXTypedStyleDescription(typeof(GridViewBase), "ShowGroupPanel")]
        public bool ShowGroupPanel { get => GetValue<bool>(GridViewBase.ShowGroupPanelProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ShowGroupPanelProperty, value); }
        [Category("Options Behavior")]
        [DXTypedStyleDescription(typeof(GridViewBase), "UseAnimationWhenExpanding")]
        public bool UseAnimationWhenExpanding { get => GetValue<bool>(GridViewBase.UseAnimationWhenExpandingProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.UseAnimationWhenExpandingProperty, value); }
    }
}
namespace DevExpress.Xpf.Grid.TypedStyles {
    public partial class GridViewBaseTriggerExtension {
        /// <summary>
        /// This second partial declaration names no base type, yet it still derives from
        /// GridDataViewBaseTriggerExtension, because C# merges all partial parts into one class.
        /// Its members follow the same GetValue and SetValue wrapper pattern as the first part.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "ActualGroupRowTemplateSelector")]
        public System.Windows.Controls.DataTemplateSelector ActualGroupRowTemplateSelector { get => GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.ActualGroupRowTemplateSelectorProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ActualGroupRowTemplateSelectorProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "ActualGroupSummaryItemTemplateSelector")]
        public System.Windows.Controls.DataTemplateSelector ActualGroupSummaryItemTemplateSelector { get => GetValue<System.Windows.Controls.DataTemplateSelector>(GridViewBase.ActualGroupSummaryItemTemplateSelectorProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ActualGroupSummaryItemTemplateSelectorProperty, value); }
        /// <summary>
        /// Like FocusedColumn, this member is hidden from both property grids and IntelliSense. It
        /// has no Obsolete attribute, though, so using it raises no warning.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DXTypedStyleDescription(typeof(GridViewBase), "ActualShowCheckBoxSelectorInGroupRow")]
        public bool ActualShowCheckBoxSelectorInGroupRow { get => GetValue<bool>(GridViewBase.ActualShowCheckBoxSelectorInGroupRowProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.ActualShowCheckBoxSelectorInGroupRowProperty, value); }
        /// <summary>
        /// This member and IsGroupPanelVisible below carry only DXTypedStyleDescription, with no
        /// Category or visibility attributes. A property grid therefore shows them under its
        /// default category.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "IsGroupPanelTextVisible")]
        public bool IsGroupPanelTextVisible { get => GetValue<bool>(GridViewBase.IsGroupPanelTextVisibleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.IsGroupPanelTextVisibleProperty, value); }
        [DXTypedStyleDescription(typeof(GridViewBase), "IsGroupPanelVisible")]
        public bool IsGroupPanelVisible { get => GetValue<bool>(GridViewBase.IsGroupPanelVisibleProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.IsGroupPanelVisibleProperty, value); }
        /// <summary>
        /// The wrapper only passes the IList reference to GetValue and SetValue. It never
        /// enumerates, adds to or removes from the list's columns itself.
        /// </summary>
        [DXTypedStyleDescription(typeof(GridViewBase), "VisibleColumns")]
        [Category("Options Layout")]
        public System.Collections.Generic.IList<DevExpress.Xpf.Grid.GridColumn> VisibleColumns { get => GetValue<System.Collections.Generic.IList<DevExpress.Xpf.Grid.GridColumn>>(GridViewBase.VisibleColumnsProperty, typeof(GridViewBase)); set => SetValue(GridViewBase.VisibleColumnsProperty, value); }
        /// <summary>
        /// A public parameterless constructor lets XAML and other reflection-based creators
        /// instantiate the type. Its body is empty, so any setup comes from the implicitly called
        /// base constructor.
        /// </summary>
        public GridViewBaseTriggerExtension() {
        }
    }
}
