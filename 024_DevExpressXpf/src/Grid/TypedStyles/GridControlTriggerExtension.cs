/*
 * Exposes a set of GridControl dependency properties as typed CLR properties on a trigger
 * extension, so markup can name them with checked types. Every property follows one pattern. The
 * getter calls the inherited GetValue<T> with the GridControl dependency property and
 * typeof(GridControl). The setter passes the same property and the new value to the inherited
 * SetValue. The class declares no fields, so every value goes through those two inherited methods.
 */
namespace DevExpress.Xpf.Grid.TypedStyles {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Markup;
	using DevExpress.Xpf.TypedStyles;
	/// <summary>
	/// GetValue and SetValue come from GridDataControlBaseTriggerExtension. To add a GridControl
	/// property, copy one getter/setter pair and make both use the same ...Property field, with the
	/// generic argument matching the property type.
	/// </summary>
	public class GridControlTriggerExtension : GridDataControlBaseTriggerExtension {
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(GridControl), "AllowLiveDataShaping")]
		public bool? AllowLiveDataShaping
		{
			// Unlike the other flags, this one is typed as bool?, so a trigger can carry null as a
			// third value besides true and false. The generic argument is bool? to match.
			get { return GetValue<bool?>(GridControl.AllowLiveDataShapingProperty, typeof(GridControl)); }
			set { SetValue(GridControl.AllowLiveDataShapingProperty, value); }
		}
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(GridControl), "AllowRecursiveSelectionForCollapsedGroups")]
		public bool AllowRecursiveSelectionForCollapsedGroups
		{
			get { return GetValue<bool>(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty, typeof(GridControl)); }
			set { SetValue(GridControl.AllowRecursiveSelectionForCollapsedGroupsProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "AutoExpandAllGroups")]
		[Category("Options Behavior")]
		public bool AutoExpandAllGroups
		{
			get { return GetValue<bool>(GridControl.AutoExpandAllGroupsProperty, typeof(GridControl)); }
			set { SetValue(GridControl.AutoExpandAllGroupsProperty, value); }
		}
		/// <summary>
		/// Kept for older markup. The Obsolete message points callers to ItemsSource, and
		/// Browsable(false) with EditorBrowsable Never hides it from property grids and code
		/// completion. Its getter and setter still route to DataSourceProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridControl), "DataSource")]
		[Category("Data"), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Instead use the ItemsSource property. For detailed information, see the list of breaking changes in DXperience v2011 vol 1."), Browsable(false)]
		public object DataSource
		{
			get { return GetValue<object>(GridControl.DataSourceProperty, typeof(GridControl)); }
			set { SetValue(GridControl.DataSourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "DetailDescriptor")]
		[Category("Master-Detail")]
		public DetailDescriptorBase DetailDescriptor
		{
			// Accepts any DetailDescriptorBase subtype. The getter asks for DetailDescriptorBase,
			// so a derived descriptor comes back typed as the base class.
			get { return GetValue<DetailDescriptorBase>(GridControl.DetailDescriptorProperty, typeof(GridControl)); }
			set { SetValue(GridControl.DetailDescriptorProperty, value); }
		}
		[Category("Appearance ")]
		[DXTypedStyleDescription(typeof(GridControl), "GroupSummaryGeneratorTemplate")]
		public DataTemplate GroupSummaryGeneratorTemplate
		{
			get { return GetValue<DataTemplate>(GridControl.GroupSummaryGeneratorTemplateProperty, typeof(GridControl)); }
			set { SetValue(GridControl.GroupSummaryGeneratorTemplateProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "GroupSummarySource")]
		[Category("Data")]
		public IEnumerable GroupSummarySource
		{
			// Typed as non-generic IEnumerable, so any collection can be assigned without an
			// element type being enforced here.
			get { return GetValue<IEnumerable>(GridControl.GroupSummarySourceProperty, typeof(GridControl)); }
			set { SetValue(GridControl.GroupSummarySourceProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "IsRecursiveExpand")]
		[Category("Options Behavior")]
		public bool IsRecursiveExpand
		{
			get { return GetValue<bool>(GridControl.IsRecursiveExpandProperty, typeof(GridControl)); }
			set { SetValue(GridControl.IsRecursiveExpandProperty, value); }
		}
		[Category("Options Behavior")]
		[DXTypedStyleDescription(typeof(GridControl), "OptimizeSummaryCalculation")]
		public bool OptimizeSummaryCalculation
		{
			get { return GetValue<bool>(GridControl.OptimizeSummaryCalculationProperty, typeof(GridControl)); }
			set { SetValue(GridControl.OptimizeSummaryCalculationProperty, value); }
		}
		[Category("View")]
		[DXTypedStyleDescription(typeof(GridControl), "View")]
		public DataViewBase View
		{
			get { return GetValue<DataViewBase>(GridControl.ViewProperty, typeof(GridControl)); }
			set { SetValue(GridControl.ViewProperty, value); }
		}
		/// <summary>
		/// From here on the properties carry no Category attribute. Each still has a setter that
		/// writes through SetValue like the ones above.
		/// </summary>
		[DXTypedStyleDescription(typeof(GridControl), "ActualGroupCount")]
		public int ActualGroupCount
		{
			get { return GetValue<int>(GridControl.ActualGroupCountProperty, typeof(GridControl)); }
			set { SetValue(GridControl.ActualGroupCountProperty, value); }
		}
		/// <summary>
		/// Hidden from both property browsers and code completion, like DataSource, but not marked
		/// obsolete.
		/// </summary>
		[Browsable(false)]
		[DXTypedStyleDescription(typeof(GridControl), "BandsLayout")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public GridControlBandsLayout BandsLayout
		{
			get { return GetValue<GridControlBandsLayout>(GridControl.BandsLayoutProperty, typeof(GridControl)); }
			set { SetValue(GridControl.BandsLayoutProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "IsAnyDetailGrouped")]
		public bool IsAnyDetailGrouped
		{
			get { return GetValue<bool>(GridControl.IsAnyDetailGroupedProperty, typeof(GridControl)); }
			set { SetValue(GridControl.IsAnyDetailGroupedProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "IsAsyncOperationInProgress")]
		public bool IsAsyncOperationInProgress
		{
			get { return GetValue<bool>(GridControl.IsAsyncOperationInProgressProperty, typeof(GridControl)); }
			set { SetValue(GridControl.IsAsyncOperationInProgressProperty, value); }
		}
		[DXTypedStyleDescription(typeof(GridControl), "IsGrouped")]
		public bool IsGrouped
		{
			get { return GetValue<bool>(GridControl.IsGroupedProperty, typeof(GridControl)); }
			set { SetValue(GridControl.IsGroupedProperty, value); }
		}
	}
}
