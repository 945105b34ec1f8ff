/*
 * Wraps the dependency properties of pivot grid visual elements in typed, named CLR members, so
 * that styles and triggers can be written against strong types instead of raw property
 * identifiers. Each style class pairs a typed property with a `_Source` property. The typed getter
 * and setter hand the element's dependency property, plus its owner type, to the base
 * `GetValue`/`SetValue`. The `_Source` member routes a markup extension for the same property
 * through `GetSource_`/`SetSource`. Trigger extensions repeat only the typed members, and
 * subclasses mostly just override `GetTargetType` to aim the inherited members at a more derived
 * element. Warning 1591 (missing XML documentation on public members) is suppressed for the whole
 * block and restored at the end.
 */
#pragma warning disable 1591

namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Obsolete with the error flag set to false, so existing uses still compile and produce only a
	/// warning. The EditorBrowsable and Browsable attributes keep the class out of IntelliSense and
	/// property grids. Every member below targets a `ScrollableAreaCell` dependency property.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaCell is obsolete now. Use DevExpress.Xpf.PivotGrid.DataAreaElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class ScrollableAreaCellStyle : System.Windows.Controls.TypedStyles.ControlStyle
	{
        /// <summary>
        /// Typed form of the style member. The getter passes both the dependency property and
        /// `typeof(ScrollableAreaCell)` to `GetValue&lt;T&gt;`, and the setter stores the value
        /// under the same property identifier. The owner type stays `ScrollableAreaCell` even in
        /// subclasses that retarget the style.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "Border")]
		public System.Windows.Thickness Border 
        {
			get { return GetValue<System.Windows.Thickness>(ScrollableAreaCell.BorderProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.BorderProperty, value); }
		}

		/// <summary>
		/// Markup-extension form of the same `BorderProperty`. It goes through
		/// `GetSource_`/`SetSource`, not `GetValue`/`SetValue`, so a binding or resource reference
		/// can be supplied where a literal `Thickness` would go in the typed member.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "Border")]
		public System.Windows.Markup.MarkupExtension Border_Source 
        {
			get { return GetSource_(ScrollableAreaCell.BorderProperty); }
			set { SetSource(ScrollableAreaCell.BorderProperty, value); }
		}

        /// <summary>
        /// The four edge flags (bottom, left, right, top) follow the same typed/`_Source` pairing.
        /// Each one is keyed on its own `ScrollableAreaCell` dependency property, so setting one
        /// does not touch the others.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsBottomMost")]
		public bool IsBottomMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsBottomMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsBottomMostProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsBottomMost")]
		public System.Windows.Markup.MarkupExtension IsBottomMost_Source 
        {
			get { return GetSource_(ScrollableAreaCell.IsBottomMostProperty); }
			set { SetSource(ScrollableAreaCell.IsBottomMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsLeftMost")]
		public bool IsLeftMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsLeftMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsLeftMostProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsLeftMost")]
		public System.Windows.Markup.MarkupExtension IsLeftMost_Source 
        {
			get { return GetSource_(ScrollableAreaCell.IsLeftMostProperty); }
			set { SetSource(ScrollableAreaCell.IsLeftMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsRightMost")]
		public bool IsRightMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsRightMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsRightMostProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsRightMost")]
		public System.Windows.Markup.MarkupExtension IsRightMost_Source 
        {
			get { return GetSource_(ScrollableAreaCell.IsRightMostProperty); }
			set { SetSource(ScrollableAreaCell.IsRightMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsTopMost")]
		public bool IsTopMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsTopMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsTopMostProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsTopMost")]
		public System.Windows.Markup.MarkupExtension IsTopMost_Source 
        {
			get { return GetSource_(ScrollableAreaCell.IsTopMostProperty); }
			set { SetSource(ScrollableAreaCell.IsTopMostProperty, value); }
		}

        /// <summary>
        /// Typed as `ScrollableAreaItemBase` from the Internal namespace. Any value assigned
        /// through this member must therefore be of that type or a subclass.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "ValueItem")]
		public DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase ValueItem 
        {
			get { return GetValue<DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase>(ScrollableAreaCell.ValueItemProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.ValueItemProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "ValueItem")]
		public System.Windows.Markup.MarkupExtension ValueItem_Source 
        {
			get { return GetSource_(ScrollableAreaCell.ValueItemProperty); }
			set { SetSource(ScrollableAreaCell.ValueItemProperty, value); }
		}

		/// <summary>
		/// Names `ScrollableAreaCell` as the element this style applies to. Subclasses override
		/// this while keeping the inherited members, which are still keyed on
		/// `ScrollableAreaCell`'s properties.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(ScrollableAreaCell); }
	}

	/// <summary>
	/// Trigger-side counterpart of `ScrollableAreaCellStyle`. It exposes the same six typed members
	/// on the `ControlTriggerExtension` base, but it has no `_Source` members and does not override
	/// the target type itself.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaCell is obsolete now. Use DevExpress.Xpf.PivotGrid.DataAreaElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class ScrollableAreaCellTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension
	{
		/// <summary>
		/// Same getter and setter shape as the style member: dependency property plus owner type
		/// in, typed value out. This lets a trigger read or set `Border` by name.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "Border")]
		public System.Windows.Thickness Border 
        {
			get { return GetValue<System.Windows.Thickness>(ScrollableAreaCell.BorderProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.BorderProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsBottomMost")]
		public bool IsBottomMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsBottomMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsBottomMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsLeftMost")]
		public bool IsLeftMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsLeftMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsLeftMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsRightMost")]
		public bool IsRightMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsRightMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsRightMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "IsTopMost")]
		public bool IsTopMost 
        {
			get { return GetValue<bool>(ScrollableAreaCell.IsTopMostProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.IsTopMostProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaCell), "ValueItem")]
		public DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase ValueItem 
        {
			get { return GetValue<DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase>(ScrollableAreaCell.ValueItemProperty, typeof(ScrollableAreaCell)); }
			set { SetValue(ScrollableAreaCell.ValueItemProperty, value); }
		}
	}

	/// <summary>
	/// Inherits every `ScrollableAreaCell` member unchanged and only changes the target type. The
	/// unqualified `CellElement` is resolved from this Internal namespace outward.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.CellElement is obsolete now. Use DevExpress.Xpf.PivotGrid.CellElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class CellElementStyle : ScrollableAreaCellStyle
	{
		/// <summary>
		/// Only override in the class. All inherited getters still pass
		/// `typeof(ScrollableAreaCell)` as the owner, and only the reported target type becomes
		/// `CellElement`.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(CellElement); }
	}


	/// <summary>
	/// Adds nothing to the cell trigger extension. It exists so the `CellElement` trigger has a
	/// type of its own name that matches `CellElementStyle`.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.CellElement is obsolete now. Use DevExpress.Xpf.PivotGrid.CellElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class CellElementTriggerExtension : ScrollableAreaCellTriggerExtension
	{
	}

	/// <summary>
	/// Reuses all `ScrollableAreaCell` style members and retargets them at `FieldValueCellElement`.
	/// No field-value-specific members are declared here.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.FieldValueCellElement is obsolete now. Use DevExpress.Xpf.PivotGrid.FieldValueElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class FieldValueCellElementStyle : ScrollableAreaCellStyle
	{
		protected override System.Type GetTargetType() { return typeof(FieldValueCellElement); }
	}

	/// <summary>
	/// Extends the cell trigger extension with two gripper visibilities. Unlike the inherited
	/// members, these are keyed on `FieldValueCellElement`'s own dependency properties and owner
	/// type.
	/// </summary>
	[System.Obsolete("DevExpress.Xpf.PivotGrid.Internal.FieldValueCellElement is obsolete now. Use DevExpress.Xpf.PivotGrid.FieldValueElement instead.", false), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), System.ComponentModel.Browsable(false)]
	public class FieldValueCellElementTriggerExtension : ScrollableAreaCellTriggerExtension
	{
		/// <summary>
		/// Uses `System.Windows.Visibility`, so the value is one of Visible, Hidden or Collapsed.
		/// The Y variant below is a separate property with the same type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(FieldValueCellElement), "GripperXVisibility")]
		public System.Windows.Visibility GripperXVisibility 
        {
			get { return GetValue<System.Windows.Visibility>(FieldValueCellElement.GripperXVisibilityProperty, typeof(FieldValueCellElement)); }
			set { SetValue(FieldValueCellElement.GripperXVisibilityProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(FieldValueCellElement), "GripperYVisibility")]
		public System.Windows.Visibility GripperYVisibility 
        {
			get { return GetValue<System.Windows.Visibility>(FieldValueCellElement.GripperYVisibilityProperty, typeof(FieldValueCellElement)); }
			set { SetValue(FieldValueCellElement.GripperYVisibilityProperty, value); }
		}
	}

}



namespace DevExpress.Xpf.PivotGrid.TypedStyles
{
	/// <summary>
	/// Non-obsolete style in the public `TypedStyles` namespace. It derives directly from
	/// `ControlStyle`, not from the cell style above, so of the cell members only `ValueItem` is
	/// exposed here, keyed on `DataAreaElement`.
	/// </summary>
	public class DataAreaElementStyle : System.Windows.Controls.TypedStyles.ControlStyle 
    {
        /// <summary>
        /// The value type is still the Internal `ScrollableAreaItemBase`, fully qualified because
        /// this namespace does not sit inside Internal.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataAreaElement), "ValueItem")]
		public DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase ValueItem 
        {
			get { return GetValue<DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase>(DataAreaElement.ValueItemProperty, typeof(DataAreaElement)); }
			set { SetValue(DataAreaElement.ValueItemProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataAreaElement), "ValueItem")]
		public System.Windows.Markup.MarkupExtension ValueItem_Source 
        {
			get { return GetSource_(DataAreaElement.ValueItemProperty); }
			set { SetSource(DataAreaElement.ValueItemProperty, value); }
		}

		/// <summary>
		/// Target type for this style, and the base case for `CellElementStyle` below, which
		/// overrides it.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(DataAreaElement); }
	}

	/// <summary>
	/// Trigger counterpart exposing only the typed `ValueItem`, with no `_Source` member, matching
	/// the trigger pattern used throughout.
	/// </summary>
	public class DataAreaElementTriggerExtension : System.Windows.Controls.TypedStyles.ControlTriggerExtension
	{
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(DataAreaElement), "ValueItem")]
		public DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase ValueItem 
        {
			get { return GetValue<DevExpress.Xpf.PivotGrid.Internal.ScrollableAreaItemBase>(DataAreaElement.ValueItemProperty, typeof(DataAreaElement)); }
			set { SetValue(DataAreaElement.ValueItemProperty, value); }
		}
	}
	/// <summary>
	/// Shares its simple name with the obsolete class in `Internal.TypedStyles`, and the namespaces
	/// keep the two apart. Here the unqualified `CellElement` is looked up from
	/// `DevExpress.Xpf.PivotGrid.TypedStyles` outward, and `ValueItem` is inherited keyed on
	/// `DataAreaElement`.
	/// </summary>
	public class CellElementStyle : DataAreaElementStyle 
    {
		protected override System.Type GetTargetType() { return typeof(CellElement); }
	}

	/// <summary>
	/// Empty subclass. It gives the `CellElement` trigger its own type name while inheriting the
	/// single `ValueItem` member.
	/// </summary>
	public class CellElementTriggerExtension : DataAreaElementTriggerExtension 
    {
	}
}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Root of a chain of content-presenter styles: this class, then
	/// `ScrollableAreaItemContentPresenterStyle`, then the two field-data presenter styles. None of
	/// them declares members. Each level only changes the type returned by `GetTargetType`, and
	/// everything else comes from `ContentPresenterStyle`.
	/// </summary>
	public class PivotContentPresenterStyle : System.Windows.Controls.TypedStyles.ContentPresenterStyle
	{
		protected override System.Type GetTargetType() { return typeof(PivotContentPresenter); }
	}

	public class PivotContentPresenterTriggerExtension : System.Windows.Controls.TypedStyles.ContentPresenterTriggerExtension
	{
	}
}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Middle level of the presenter chain. Both field-data presenter styles derive from this
	/// rather than from `PivotContentPresenterStyle` directly.
	/// </summary>
	public class ScrollableAreaItemContentPresenterStyle : PivotContentPresenterStyle
	{
		protected override System.Type GetTargetType() { return typeof(ScrollableAreaItemContentPresenter); }
	}

	public class ScrollableAreaItemContentPresenterTriggerExtension : PivotContentPresenterTriggerExtension
	{
	}
}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Leaf of the presenter chain. It targets `FieldDataValueContentPresenter` and declares
	/// nothing else.
	/// </summary>
	public class FieldDataValueContentPresenterStyle : ScrollableAreaItemContentPresenterStyle
	{
		protected override System.Type GetTargetType() { return typeof(FieldDataValueContentPresenter); }
	}

	public class FieldDataValueContentPresenterTriggerExtension : ScrollableAreaItemContentPresenterTriggerExtension
	{
	}
}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Sibling leaf of the value presenter style, retargeted at `FieldDataCellContentPresenter`,
	/// again with no members of its own.
	/// </summary>
	public class FieldDataCellContentPresenterStyle : ScrollableAreaItemContentPresenterStyle
	{
		protected override System.Type GetTargetType() { return typeof(FieldDataCellContentPresenter); }
	}

	public class FieldDataCellContentPresenterTriggerExtension : ScrollableAreaItemContentPresenterTriggerExtension
	{
	}
}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Panel-based style for the scrollable area presenter. It pairs each typed member with a
	/// `_Source` markup-extension member, and all of them are keyed on `ScrollableAreaPresenter`
	/// properties.
	/// </summary>
	public class ScrollableAreaPresenterStyle : System.Windows.Controls.TypedStyles.PanelStyle
	{
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "IsChild")]
		public bool IsChild 
        {
			get { return GetValue<bool>(ScrollableAreaPresenter.IsChildProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.IsChildProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "IsChild")]
		public System.Windows.Markup.MarkupExtension IsChild_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.IsChildProperty); }
			set { SetSource(ScrollableAreaPresenter.IsChildProperty, value); }
		}

		/// <summary>
		/// Takes a `ControlTemplate`, not a `DataTemplate`. Templates assigned here must be of that
		/// type.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "ItemTemplate")]
		public System.Windows.Controls.ControlTemplate ItemTemplate 
        {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(ScrollableAreaPresenter.ItemTemplateProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.ItemTemplateProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "ItemTemplate")]
		public System.Windows.Markup.MarkupExtension ItemTemplate_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.ItemTemplateProperty); }
			set { SetSource(ScrollableAreaPresenter.ItemTemplateProperty, value); }
		}

		/// <summary>
		/// `Left` and `Top` are integers, while `LeftOffset` and `TopOffset` are doubles. They are
		/// four separate dependency properties, each with its own typed/`_Source` pair, so an
		/// integer member never carries a fractional value.
		/// </summary>
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Left")]
		public int Left 
        {
			get { return GetValue<int>(ScrollableAreaPresenter.LeftProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.LeftProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Left")]
		public System.Windows.Markup.MarkupExtension Left_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.LeftProperty); }
			set { SetSource(ScrollableAreaPresenter.LeftProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "LeftOffset")]
		public double LeftOffset 
        {
			get { return GetValue<double>(ScrollableAreaPresenter.LeftOffsetProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.LeftOffsetProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "LeftOffset")]
		public System.Windows.Markup.MarkupExtension LeftOffset_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.LeftOffsetProperty); }
			set { SetSource(ScrollableAreaPresenter.LeftOffsetProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Top")]
		public int Top 
        {
			get { return GetValue<int>(ScrollableAreaPresenter.TopProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.TopProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Top")]
		public System.Windows.Markup.MarkupExtension Top_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.TopProperty); }
			set { SetSource(ScrollableAreaPresenter.TopProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "TopOffset")]
		public double TopOffset 
        {
			get { return GetValue<double>(ScrollableAreaPresenter.TopOffsetProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.TopOffsetProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "TopOffset")]
		public System.Windows.Markup.MarkupExtension TopOffset_Source 
        {
			get { return GetSource_(ScrollableAreaPresenter.TopOffsetProperty); }
			set { SetSource(ScrollableAreaPresenter.TopOffsetProperty, value); }
		}

		/// <summary>
		/// Target type for the presenter style. The cells-area subclasses override it, and the
		/// scrollable cells presenter overrides it again.
		/// </summary>
		protected override System.Type GetTargetType() { return typeof(ScrollableAreaPresenter); }
	}

	/// <summary>
	/// Trigger counterpart on the `PanelTriggerExtension` base. It repeats the six typed members
	/// without any `_Source` variants.
	/// </summary>
	public class ScrollableAreaPresenterTriggerExtension : System.Windows.Controls.TypedStyles.PanelTriggerExtension
	{
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "IsChild")]
		public bool IsChild 
        {
			get { return GetValue<bool>(ScrollableAreaPresenter.IsChildProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.IsChildProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "ItemTemplate")]
		public System.Windows.Controls.ControlTemplate ItemTemplate 
        {
			get { return GetValue<System.Windows.Controls.ControlTemplate>(ScrollableAreaPresenter.ItemTemplateProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.ItemTemplateProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Left")]
		public int Left 
        {
			get { return GetValue<int>(ScrollableAreaPresenter.LeftProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.LeftProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "LeftOffset")]
		public double LeftOffset 
        {
			get { return GetValue<double>(ScrollableAreaPresenter.LeftOffsetProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.LeftOffsetProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "Top")]
		public int Top 
        {
			get { return GetValue<int>(ScrollableAreaPresenter.TopProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.TopProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(ScrollableAreaPresenter), "TopOffset")]
		public double TopOffset 
        {
			get { return GetValue<double>(ScrollableAreaPresenter.TopOffsetProperty, typeof(ScrollableAreaPresenter)); }
			set { SetValue(ScrollableAreaPresenter.TopOffsetProperty, value); }
		}
	}
}

namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Inherits all scrollable-area presenter members keyed on `ScrollableAreaPresenter`. It adds
	/// row members and an event keyed on `CellsAreaPresenter`, so a style of this type mixes
	/// properties from both owner types.
	/// </summary>
	public class CellsAreaPresenterStyle : ScrollableAreaPresenterStyle
	{
        /// <summary>
        /// Integer row counterpart of the inherited `Left`. It is a distinct dependency property on
        /// `CellsAreaPresenter`, so setting it leaves the inherited `Left` unchanged.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeft")]
		public int RowsLeft 
        {
			get { return GetValue<int>(CellsAreaPresenter.RowsLeftProperty, typeof(CellsAreaPresenter)); }
			set { SetValue(CellsAreaPresenter.RowsLeftProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeft")]
		public System.Windows.Markup.MarkupExtension RowsLeft_Source 
        {
			get { return GetSource_(CellsAreaPresenter.RowsLeftProperty); }
			set { SetSource(CellsAreaPresenter.RowsLeftProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeftOffset")]
		public double RowsLeftOffset 
        {
			get { return GetValue<double>(CellsAreaPresenter.RowsLeftOffsetProperty, typeof(CellsAreaPresenter)); }
			set { SetValue(CellsAreaPresenter.RowsLeftOffsetProperty, value); }
		}

		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeftOffset")]
		public System.Windows.Markup.MarkupExtension RowsLeftOffset_Source 
        {
			get { return GetSource_(CellsAreaPresenter.RowsLeftOffsetProperty); }
			set { SetSource(CellsAreaPresenter.RowsLeftOffsetProperty, value); }
		}

        /// <summary>
        /// Routed-event wrapper, the only event in these styles. Add and remove forward the
        /// handler, together with the `LeftTopChangedEvent` identifier, to the base
        /// `AddHandler`/`RemoveHandler`, so a style can attach handlers by name.
        /// </summary>
        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "LeftTopChanged")]
		public event System.Windows.RoutedEventHandler LeftTopChanged {
			add { AddHandler(CellsAreaPresenter.LeftTopChangedEvent, value); }
			remove { RemoveHandler(CellsAreaPresenter.LeftTopChangedEvent, value); }
		}

		protected override System.Type GetTargetType() { return typeof(CellsAreaPresenter); }
	}

	/// <summary>
	/// Trigger side of the cells-area presenter. It adds only the two typed row members, with no
	/// event and no `_Source` variants.
	/// </summary>
	public class CellsAreaPresenterTriggerExtension : ScrollableAreaPresenterTriggerExtension
	{
		[DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeft")]
		public int RowsLeft 
        {
			get { return GetValue<int>(CellsAreaPresenter.RowsLeftProperty, typeof(CellsAreaPresenter)); }
			set { SetValue(CellsAreaPresenter.RowsLeftProperty, value); }
		}

        [DevExpress.Xpf.TypedStyles.DXTypedStyleDescription(typeof(CellsAreaPresenter), "RowsLeftOffset")]
		public double RowsLeftOffset 
        {
			get { return GetValue<double>(CellsAreaPresenter.RowsLeftOffsetProperty, typeof(CellsAreaPresenter)); }
			set { SetValue(CellsAreaPresenter.RowsLeftOffsetProperty, value); }
		}
	}

}
namespace DevExpress.Xpf.PivotGrid.Internal.TypedStyles
{
	/// <summary>
	/// Deepest presenter level. It retargets everything inherited from `CellsAreaPresenterStyle`
	/// and `ScrollableAreaPresenterStyle` at `ScrollableCellsAreaPresenter`.
	/// </summary>
	public class ScrollableCellsAreaPresenterStyle : CellsAreaPresenterStyle
	{
		protected override System.Type GetTargetType() { return typeof(ScrollableCellsAreaPresenter); }
	}

	/// <summary>
	/// Empty subclass giving the scrollable cells presenter a matching trigger type name. All of
	/// its members come from the cells-area trigger extension.
	/// </summary>
	public class ScrollableCellsAreaPresenterTriggerExtension : CellsAreaPresenterTriggerExtension
	{
	}
}

#pragma warning restore 1591
