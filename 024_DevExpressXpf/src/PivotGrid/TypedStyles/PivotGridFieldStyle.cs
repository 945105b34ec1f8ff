/*
 * Gives styles that target PivotGridField a strongly typed, designer-friendly set of settable
 * properties. For each PivotGridField dependency property it offers two members. One is a typed
 * property whose getter calls GetValue<T> and whose setter calls SetValue. The other is an
 * X_Source property of type MarkupExtension whose getter calls GetSource_ and whose setter calls
 * SetSource. Both members of a pair are keyed by the same static PivotGridField.XProperty field
 * and carry a DXTypedStyleDescription naming that property, so the inherited base class holds any
 * state. The members keep no fields and need no call order, and GetTargetType reports
 * PivotGridField as the type the style applies to.
 */
using DevExpress.Xpf.Core.TypedStyles;
using DevExpress.Xpf.TypedStyles;

namespace DevExpress.Xpf.PivotGrid.TypedStyles
{
	//
	// Summary:
	//     Exposes the strongly-typed style metadata for the
	//     DevExpress.Xpf.PivotGrid.PivotGridField class.
	public class PivotGridFieldStyle : DXFrameworkContentElementStyle
	{
		//
		// Summary:
		//     Returns the type of the target object to which the current style is applied.
		//
		// Returns:
		//     The type of the target object to which the current style is applied.
		protected override System.Type GetTargetType()
		{
			// Every typed getter below passes typeof(PivotGridField) as its second argument, so
			// the target reported here and the type used for typed reads match. If either changes,
			// the other must change with it, or the two will name different types.
			return typeof(PivotGridField);
		}

		/// <summary>
		/// AllowDrag opens the pattern every property here follows: an X_Source member of type
		/// MarkupExtension and a typed X member, both keyed by PivotGridField.XProperty and both
		/// described as "X". A new property needs both members added with the same key and the same
		/// description string. Otherwise the designer sees a lone half, or two halves aimed at
		/// different properties.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowDrag")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowDrag_Source
		{
			get
			{
				// The static dependency property field is the only argument, so the pair is
				// identified by key alone. The result comes back typed as MarkupExtension, a
				// reference type, so callers must allow for null.
				return GetSource_(PivotGridField.AllowDragProperty);
			}
			set
			{
				// The setter forwards the incoming MarkupExtension unchanged under the same key
				// the typed AllowDrag setter uses. Writing through both members therefore targets
				// one property identifier, not two.
				SetSource(PivotGridField.AllowDragProperty, value);
			}
		}

		/// <summary>
		/// Declared as Nullable&lt;bool&gt;, so the typed value has three states: true, false and
		/// null. A plain bool here would lose the null state, and code that assigns or compares
		/// null would stop compiling.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowDrag")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Nullable<bool> AllowDrag
		{
			get
			{
				// Because T is Nullable<bool>, a null result reaches the caller as null rather
				// than false. Callers wanting a yes-or-no answer need a test such as AllowDrag ==
				// true or GetValueOrDefault().
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowDragProperty, typeof(PivotGridField));
			}
			set
			{
				// Example: AllowDrag = false calls SetValue(PivotGridField.AllowDragProperty,
				// false). AllowDrag = null passes null under the same key, which the
				// Nullable<bool> type allows.
				SetValue(PivotGridField.AllowDragProperty, value);
			}
		}

		/// <summary>
		/// Shares the "Customization Options" category with AllowDrag, so property browsers that
		/// group by CategoryAttribute place the two side by side.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowDragInCustomizationForm")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowDragInCustomizationForm_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowDragInCustomizationFormProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowDragInCustomizationFormProperty, value);
			}
		}

		/// <summary>
		/// The attributes are listed in the opposite order from the _Source member above. C#
		/// attribute order has no effect, so the two members still carry identical metadata.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowDragInCustomizationForm")]
		public System.Nullable<bool> AllowDragInCustomizationForm
		{
			get
			{
				// Also read as Nullable<bool>, so an unset state can come back as null. Treat null
				// separately from false when acting on it.
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowDragInCustomizationFormProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowDragInCustomizationFormProperty, value);
			}
		}

		/// <summary>
		/// Category "Behaviour" groups this pair apart from the "Customization Options" members
		/// around it. Category strings are compared as written, so "Behaviour" and "Behavior
		/// Options" form two separate groups.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowedAreas")]
		public System.Windows.Markup.MarkupExtension AllowedAreas_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowedAreasProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowedAreasProperty, value);
			}
		}

		/// <summary>
		/// FieldAllowedAreas is an enum, a value type, so this getter cannot return null. Whatever
		/// GetValue yields must already be a FieldAllowedAreas value.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowedAreas")]
		public FieldAllowedAreas AllowedAreas
		{
			get
			{
				return GetValue<FieldAllowedAreas>(PivotGridField.AllowedAreasProperty, typeof(PivotGridField));
			}
			set
			{
				// Example: AllowedAreas = someAreas calls
				// SetValue(PivotGridField.AllowedAreasProperty, someAreas), with the enum value
				// passed as given and no range check here.
				SetValue(PivotGridField.AllowedAreasProperty, value);
			}
		}

		/// <summary>
		/// AllowExpand follows the AllowDrag pattern with the same category, so both members land
		/// under "Customization Options".
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowExpand")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowExpand_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowExpandProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowExpandProperty, value);
			}
		}

		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowExpand")]
		public System.Nullable<bool> AllowExpand
		{
			get
			{
				// Nullable<bool> again: a null return is distinct from false, and the caller
				// decides how to treat it.
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowExpandProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowExpandProperty, value);
			}
		}

		/// <summary>
		/// AllowFilter keys its pair to PivotGridField.AllowFilterProperty. A mismatch between the
		/// key here and in the typed member would send the two halves to different properties.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowFilter")]
		public System.Windows.Markup.MarkupExtension AllowFilter_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowFilterProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowFilterProperty, value);
			}
		}

		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowFilter")]
		public System.Nullable<bool> AllowFilter
		{
			get
			{
				// Same three-state Nullable<bool> read as the other Allow members in this
				// category.
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowFilterProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowFilterProperty, value);
			}
		}

		/// <summary>
		/// AllowSort pairs with AllowSortBySummary below. They are keyed to different dependency
		/// properties, so setting one leaves the other untouched.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowSort")]
		public System.Windows.Markup.MarkupExtension AllowSort_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowSortProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowSortProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "AllowSort")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Nullable<bool> AllowSort
		{
			get
			{
				// Returns Nullable<bool>, so code testing it with an if needs .Value, == true or
				// GetValueOrDefault(); a bare if will not compile.
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowSortProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowSortProperty, value);
			}
		}

		/// <summary>
		/// AllowSortBySummary uses its own key, AllowSortBySummaryProperty, independent of
		/// AllowSortProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowSortBySummary")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Windows.Markup.MarkupExtension AllowSortBySummary_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowSortBySummaryProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowSortBySummaryProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "AllowSortBySummary")]
		[System.ComponentModel.Category("Customization Options")]
		public System.Nullable<bool> AllowSortBySummary
		{
			get
			{
				return GetValue<System.Nullable<bool>>(PivotGridField.AllowSortBySummaryProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowSortBySummaryProperty, value);
			}
		}

		/// <summary>
		/// AllowUnboundExpressionEditor sits in "Customization Options" like the Allow members
		/// above, but its typed member differs in type, as noted on it.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowUnboundExpressionEditor")]
		public System.Windows.Markup.MarkupExtension AllowUnboundExpressionEditor_Source
		{
			get
			{
				return GetSource_(PivotGridField.AllowUnboundExpressionEditorProperty);
			}
			set
			{
				SetSource(PivotGridField.AllowUnboundExpressionEditorProperty, value);
			}
		}

		/// <summary>
		/// Typed as plain bool, unlike the Nullable&lt;bool&gt; Allow members around it, so this
		/// member cannot express a null state. Changing it to bool? would alter its public
		/// signature.
		/// </summary>
		[System.ComponentModel.Category("Customization Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AllowUnboundExpressionEditor")]
		public bool AllowUnboundExpressionEditor
		{
			get
			{
				// With T = bool the result cannot be null. An unset property surfaces as some bool
				// value, not as a missing one.
				return GetValue<bool>(PivotGridField.AllowUnboundExpressionEditorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AllowUnboundExpressionEditorProperty, value);
			}
		}

		/// <summary>
		/// Area is the first pair in the "Data" category. Nothing in this class links it to
		/// AreaIndex, which is placed under "Behaviour".
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Area")]
		public System.Windows.Markup.MarkupExtension Area_Source
		{
			get
			{
				return GetSource_(PivotGridField.AreaProperty);
			}
			set
			{
				SetSource(PivotGridField.AreaProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Area")]
		public FieldArea Area
		{
			get
			{
				// FieldArea is an enum, so the getter yields a non-null value. An enum variable
				// can still hold an undefined integer if one was stored, since C# enums are not
				// range-checked.
				return GetValue<FieldArea>(PivotGridField.AreaProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AreaProperty, value);
			}
		}

		/// <summary>
		/// AreaIndex is categorised as "Behaviour", not "Data" like Area, so a property browser
		/// shows the two in different groups.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AreaIndex")]
		[System.ComponentModel.Category("Behaviour")]
		public System.Windows.Markup.MarkupExtension AreaIndex_Source
		{
			get
			{
				return GetSource_(PivotGridField.AreaIndexProperty);
			}
			set
			{
				SetSource(PivotGridField.AreaIndexProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "AreaIndex")]
		[System.ComponentModel.Category("Behaviour")]
		public int AreaIndex
		{
			get
			{
				// Read as int. Example: after AreaIndex = 2, the setter has passed 2 under
				// PivotGridField.AreaIndexProperty. Negative values compile as well, and nothing
				// here rejects them.
				return GetValue<int>(PivotGridField.AreaIndexProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AreaIndexProperty, value);
			}
		}

		/// <summary>
		/// AutoPopulatedProperties keeps the same two-member shape even though its value is an
		/// array.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "AutoPopulatedProperties")]
		[System.ComponentModel.Category("Behaviour")]
		public System.Windows.Markup.MarkupExtension AutoPopulatedProperties_Source
		{
			get
			{
				return GetSource_(PivotGridField.AutoPopulatedPropertiesProperty);
			}
			set
			{
				SetSource(PivotGridField.AutoPopulatedPropertiesProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "AutoPopulatedProperties")]
		public string[] AutoPopulatedProperties
		{
			get
			{
				// The value is a string[], a reference type. Null and a zero-length array are
				// different values, and the getter passes back whatever reference GetValue
				// returns.
				return GetValue<string[]>(PivotGridField.AutoPopulatedPropertiesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.AutoPopulatedPropertiesProperty, value);
			}
		}

		/// <summary>
		/// "BestFit Options" groups three pairs: BestFitArea, BestFitMaxRowCount and BestFitMode.
		/// </summary>
		[System.ComponentModel.Category("BestFit Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitArea")]
		public System.Windows.Markup.MarkupExtension BestFitArea_Source
		{
			get
			{
				return GetSource_(PivotGridField.BestFitAreaProperty);
			}
			set
			{
				SetSource(PivotGridField.BestFitAreaProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitArea")]
		[System.ComponentModel.Category("BestFit Options")]
		public FieldBestFitArea BestFitArea
		{
			get
			{
				// FieldBestFitArea is an enum, so no null state is available through the typed
				// member.
				return GetValue<FieldBestFitArea>(PivotGridField.BestFitAreaProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.BestFitAreaProperty, value);
			}
		}

		/// <summary>
		/// BestFitMaxRowCount_Source lets a markup extension feed the same key that the int member
		/// below sets directly.
		/// </summary>
		[System.ComponentModel.Category("BestFit Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitMaxRowCount")]
		public System.Windows.Markup.MarkupExtension BestFitMaxRowCount_Source
		{
			get
			{
				return GetSource_(PivotGridField.BestFitMaxRowCountProperty);
			}
			set
			{
				SetSource(PivotGridField.BestFitMaxRowCountProperty, value);
			}
		}

		[System.ComponentModel.Category("BestFit Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitMaxRowCount")]
		public int BestFitMaxRowCount
		{
			get
			{
				// Typed as int with no bounds check in the getter or setter. Example:
				// BestFitMaxRowCount = 0 passes 0 through, and so would -1.
				return GetValue<int>(PivotGridField.BestFitMaxRowCountProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.BestFitMaxRowCountProperty, value);
			}
		}

		[System.ComponentModel.Category("BestFit Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitMode")]
		public System.Windows.Markup.MarkupExtension BestFitMode_Source
		{
			get
			{
				return GetSource_(PivotGridField.BestFitModeProperty);
			}
			set
			{
				SetSource(PivotGridField.BestFitModeProperty, value);
			}
		}

		/// <summary>
		/// Category "BestFit Options", matching the other two BestFit pairs, so the three appear
		/// together.
		/// </summary>
		[System.ComponentModel.Category("BestFit Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "BestFitMode")]
		public DevExpress.Xpf.Core.BestFitMode BestFitMode
		{
			get
			{
				// The type is written with its full namespace: DevExpress.Xpf.Core itself is not
				// among the using directives, only its TypedStyles child namespace is.
				return GetValue<DevExpress.Xpf.Core.BestFitMode>(PivotGridField.BestFitModeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.BestFitModeProperty, value);
			}
		}

		/// <summary>
		/// CalculateHiddenSummaries is filed under "Data" and keyed to
		/// CalculateHiddenSummariesProperty.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "CalculateHiddenSummaries")]
		public System.Windows.Markup.MarkupExtension CalculateHiddenSummaries_Source
		{
			get
			{
				return GetSource_(PivotGridField.CalculateHiddenSummariesProperty);
			}
			set
			{
				SetSource(PivotGridField.CalculateHiddenSummariesProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "CalculateHiddenSummaries")]
		[System.ComponentModel.Category("Data")]
		public bool CalculateHiddenSummaries
		{
			get
			{
				// Plain bool read with no null state. Its default comes from GetValue, not from
				// this class.
				return GetValue<bool>(PivotGridField.CalculateHiddenSummariesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.CalculateHiddenSummariesProperty, value);
			}
		}

		/// <summary>
		/// Caption opens the "Appearance" string properties. Its _Source member lets the caption
		/// come from a markup extension instead of a literal.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Caption")]
		public System.Windows.Markup.MarkupExtension Caption_Source
		{
			get
			{
				return GetSource_(PivotGridField.CaptionProperty);
			}
			set
			{
				SetSource(PivotGridField.CaptionProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "Caption")]
		[System.ComponentModel.Category("Appearance")]
		public string Caption
		{
			get
			{
				// Read as string, a reference type, so null and "" are distinct results. Callers
				// must handle null themselves.
				return GetValue<string>(PivotGridField.CaptionProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.CaptionProperty, value);
			}
		}

		/// <summary>
		/// CellFormat belongs to a family of Appearance string pairs with GrandTotalCellFormat,
		/// TotalCellFormat, ValueFormat and TotalValueFormat, each keyed separately.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "CellFormat")]
		[System.ComponentModel.Category("Appearance")]
		public System.Windows.Markup.MarkupExtension CellFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.CellFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.CellFormatProperty, value);
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "CellFormat")]
		public string CellFormat
		{
			get
			{
				// The format is stored and returned as a plain string. No parsing or validation
				// happens in this getter or its setter.
				return GetValue<string>(PivotGridField.CellFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.CellFormatProperty, value);
			}
		}

		/// <summary>
		/// "Templates" groups the cell, header and value template pairs. The print templates have
		/// their own "Print Templates" category further down.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "CellTemplate")]
		public System.Windows.Markup.MarkupExtension CellTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.CellTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.CellTemplateProperty, value);
			}
		}

		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "CellTemplate")]
		public System.Windows.DataTemplate CellTemplate
		{
			get
			{
				// Returns a System.Windows.DataTemplate reference. Null is possible when no
				// template is held under CellTemplateProperty.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.CellTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.CellTemplateProperty, value);
			}
		}

		/// <summary>
		/// CellTemplateSelector is keyed separately from CellTemplate, so a style can set either
		/// one, both or neither.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "CellTemplateSelector")]
		public System.Windows.Markup.MarkupExtension CellTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.CellTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.CellTemplateSelectorProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "CellTemplateSelector")]
		[System.ComponentModel.Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector CellTemplateSelector
		{
			get
			{
				// The selector is returned as a DataTemplateSelector reference, typed as the WPF
				// base class, so any subclass can be assigned through the setter.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.CellTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.CellTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// DisplayFolder is filed under "Appearance" and keyed to DisplayFolderProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "DisplayFolder")]
		[System.ComponentModel.Category("Appearance")]
		public System.Windows.Markup.MarkupExtension DisplayFolder_Source
		{
			get
			{
				return GetSource_(PivotGridField.DisplayFolderProperty);
			}
			set
			{
				SetSource(PivotGridField.DisplayFolderProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "DisplayFolder")]
		[System.ComponentModel.Category("Appearance")]
		public string DisplayFolder
		{
			get
			{
				// Plain string read. Null and empty remain distinct.
				return GetValue<string>(PivotGridField.DisplayFolderProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.DisplayFolderProperty, value);
			}
		}

		/// <summary>
		/// Browsable(false) hides this member from property browsers. It can still be set from code
		/// or XAML, since BrowsableAttribute affects only designer display.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[DXTypedStyleDescription(typeof(PivotGridField), "DropDownFilterListSize")]
		public System.Windows.Markup.MarkupExtension DropDownFilterListSize_Source
		{
			get
			{
				return GetSource_(PivotGridField.DropDownFilterListSizeProperty);
			}
			set
			{
				SetSource(PivotGridField.DropDownFilterListSizeProperty, value);
			}
		}

		/// <summary>
		/// The typed member also carries Browsable(false), so both halves of the pair stay out of
		/// property browsers together.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "DropDownFilterListSize")]
		[System.ComponentModel.Browsable(false)]
		public System.Windows.Size DropDownFilterListSize
		{
			get
			{
				// System.Windows.Size is a struct, so the getter cannot return null. Example: new
				// Size(300, 200) is valid, while new Size(-1, 10) throws ArgumentException before
				// the setter is reached.
				return GetValue<System.Windows.Size>(PivotGridField.DropDownFilterListSizeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.DropDownFilterListSizeProperty, value);
			}
		}

		/// <summary>
		/// EmptyCellText and EmptyValueText below are two separate Appearance strings with distinct
		/// keys.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "EmptyCellText")]
		public System.Windows.Markup.MarkupExtension EmptyCellText_Source
		{
			get
			{
				return GetSource_(PivotGridField.EmptyCellTextProperty);
			}
			set
			{
				SetSource(PivotGridField.EmptyCellTextProperty, value);
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "EmptyCellText")]
		public string EmptyCellText
		{
			get
			{
				// Null and "" are different values here. The getter does not normalise between
				// them.
				return GetValue<string>(PivotGridField.EmptyCellTextProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.EmptyCellTextProperty, value);
			}
		}

		/// <summary>
		/// EmptyValueText_Source targets EmptyValueTextProperty, not EmptyCellTextProperty. The
		/// names differ by one word, so the keys must be checked when copying.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "EmptyValueText")]
		public System.Windows.Markup.MarkupExtension EmptyValueText_Source
		{
			get
			{
				return GetSource_(PivotGridField.EmptyValueTextProperty);
			}
			set
			{
				SetSource(PivotGridField.EmptyValueTextProperty, value);
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "EmptyValueText")]
		public string EmptyValueText
		{
			get
			{
				// Read back as string exactly as held under EmptyValueTextProperty.
				return GetValue<string>(PivotGridField.EmptyValueTextProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.EmptyValueTextProperty, value);
			}
		}

		/// <summary>
		/// ExpandedInFieldsGroup is filed under "Data" and keyed to ExpandedInFieldsGroupProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "ExpandedInFieldsGroup")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension ExpandedInFieldsGroup_Source
		{
			get
			{
				return GetSource_(PivotGridField.ExpandedInFieldsGroupProperty);
			}
			set
			{
				SetSource(PivotGridField.ExpandedInFieldsGroupProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ExpandedInFieldsGroup")]
		[System.ComponentModel.Category("Data")]
		public bool ExpandedInFieldsGroup
		{
			get
			{
				// A bool read, so the typed member has no unset state.
				return GetValue<bool>(PivotGridField.ExpandedInFieldsGroupProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ExpandedInFieldsGroupProperty, value);
			}
		}

		/// <summary>
		/// FieldFilterValues carries a collection rather than a scalar, still through the same
		/// two-member pattern.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "FieldFilterValues")]
		public System.Windows.Markup.MarkupExtension FieldFilterValues_Source
		{
			get
			{
				return GetSource_(PivotGridField.FieldFilterValuesProperty);
			}
			set
			{
				SetSource(PivotGridField.FieldFilterValuesProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "FieldFilterValues")]
		[System.ComponentModel.Category("Data")]
		public System.Collections.IEnumerable FieldFilterValues
		{
			get
			{
				// Typed as non-generic System.Collections.IEnumerable, so any sequence can be
				// stored, such as an array or a List<T>. No element type is enforced in this
				// class.
				return GetValue<System.Collections.IEnumerable>(PivotGridField.FieldFilterValuesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.FieldFilterValuesProperty, value);
			}
		}

		/// <summary>
		/// FieldName is keyed to FieldNameProperty in "Data", separate from UnboundFieldName and
		/// SortByFieldName further down.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "FieldName")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension FieldName_Source
		{
			get
			{
				return GetSource_(PivotGridField.FieldNameProperty);
			}
			set
			{
				SetSource(PivotGridField.FieldNameProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "FieldName")]
		[System.ComponentModel.Category("Data")]
		public string FieldName
		{
			get
			{
				// A string read with no checks, so an empty or null name passes through unchanged.
				return GetValue<string>(PivotGridField.FieldNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.FieldNameProperty, value);
			}
		}

		/// <summary>
		/// FilterType is filed under "Data" and keyed to FilterTypeProperty.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "FilterType")]
		public System.Windows.Markup.MarkupExtension FilterType_Source
		{
			get
			{
				return GetSource_(PivotGridField.FilterTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.FilterTypeProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "FilterType")]
		public FieldFilterType FilterType
		{
			get
			{
				// FieldFilterType is an enum, so the result is a non-null value.
				return GetValue<FieldFilterType>(PivotGridField.FilterTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.FilterTypeProperty, value);
			}
		}

		/// <summary>
		/// GrandTotalCellFormat is an Appearance string keyed apart from CellFormat and
		/// TotalCellFormat.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GrandTotalCellFormat")]
		public System.Windows.Markup.MarkupExtension GrandTotalCellFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.GrandTotalCellFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.GrandTotalCellFormatProperty, value);
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GrandTotalCellFormat")]
		public string GrandTotalCellFormat
		{
			get
			{
				// Returned unvalidated as stored.
				return GetValue<string>(PivotGridField.GrandTotalCellFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GrandTotalCellFormatProperty, value);
			}
		}

		/// <summary>
		/// GrandTotalText is another Appearance string, independent of GrandTotalCellFormat.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GrandTotalText")]
		public System.Windows.Markup.MarkupExtension GrandTotalText_Source
		{
			get
			{
				return GetSource_(PivotGridField.GrandTotalTextProperty);
			}
			set
			{
				SetSource(PivotGridField.GrandTotalTextProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "GrandTotalText")]
		[System.ComponentModel.Category("Appearance")]
		public string GrandTotalText
		{
			get
			{
				// Null and empty stay distinct in this read.
				return GetValue<string>(PivotGridField.GrandTotalTextProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GrandTotalTextProperty, value);
			}
		}

		/// <summary>
		/// Group sits under "Behaviour" while GroupIndex, right after, sits under "Data", so the
		/// two appear in different browser groups.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "Group")]
		[System.ComponentModel.Category("Behaviour")]
		public System.Windows.Markup.MarkupExtension Group_Source
		{
			get
			{
				return GetSource_(PivotGridField.GroupProperty);
			}
			set
			{
				SetSource(PivotGridField.GroupProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Group")]
		public PivotGridGroup Group
		{
			get
			{
				// Typed as PivotGridGroup, a reference type, so the getter can return null when no
				// group is held.
				return GetValue<PivotGridGroup>(PivotGridField.GroupProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GroupProperty, value);
			}
		}

		/// <summary>
		/// GroupIndex is keyed to GroupIndexProperty in "Data".
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupIndex")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension GroupIndex_Source
		{
			get
			{
				return GetSource_(PivotGridField.GroupIndexProperty);
			}
			set
			{
				SetSource(PivotGridField.GroupIndexProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "GroupIndex")]
		[System.ComponentModel.Category("Data")]
		public int GroupIndex
		{
			get
			{
				// Plain int with no range check. Example: GroupIndex = 1 passes 1 under
				// GroupIndexProperty.
				return GetValue<int>(PivotGridField.GroupIndexProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GroupIndexProperty, value);
			}
		}

		/// <summary>
		/// GroupInterval and GroupIntervalNumericRange are separate "Behaviour" pairs with separate
		/// keys.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupInterval")]
		public System.Windows.Markup.MarkupExtension GroupInterval_Source
		{
			get
			{
				return GetSource_(PivotGridField.GroupIntervalProperty);
			}
			set
			{
				SetSource(PivotGridField.GroupIntervalProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupInterval")]
		public FieldGroupInterval GroupInterval
		{
			get
			{
				// FieldGroupInterval is an enum, so this read returns a value, never null.
				return GetValue<FieldGroupInterval>(PivotGridField.GroupIntervalProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GroupIntervalProperty, value);
			}
		}

		/// <summary>
		/// GroupIntervalNumericRange_Source targets GroupIntervalNumericRangeProperty, the numeric
		/// companion to GroupInterval.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupIntervalNumericRange")]
		public System.Windows.Markup.MarkupExtension GroupIntervalNumericRange_Source
		{
			get
			{
				return GetSource_(PivotGridField.GroupIntervalNumericRangeProperty);
			}
			set
			{
				SetSource(PivotGridField.GroupIntervalNumericRangeProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupIntervalNumericRange")]
		public int GroupIntervalNumericRange
		{
			get
			{
				// An int passed through unchecked, so 0 or negative values are not rejected here.
				return GetValue<int>(PivotGridField.GroupIntervalNumericRangeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GroupIntervalNumericRangeProperty, value);
			}
		}

		/// <summary>
		/// GroupName is a "Behaviour" string distinct from the Group object pair above.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupName")]
		public System.Windows.Markup.MarkupExtension GroupName_Source
		{
			get
			{
				return GetSource_(PivotGridField.GroupNameProperty);
			}
			set
			{
				SetSource(PivotGridField.GroupNameProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "GroupName")]
		public string GroupName
		{
			get
			{
				// A string read. A null name and an empty name are not merged.
				return GetValue<string>(PivotGridField.GroupNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.GroupNameProperty, value);
			}
		}

		/// <summary>
		/// HeaderContentStyle is an Appearance pair whose value is itself a WPF Style.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderContentStyle")]
		public System.Windows.Markup.MarkupExtension HeaderContentStyle_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderContentStyleProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderContentStyleProperty, value);
			}
		}

		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderContentStyle")]
		public System.Windows.Style HeaderContentStyle
		{
			get
			{
				// Returns a System.Windows.Style reference, which can be null. The Style is held
				// as a value here; this class does not merge it into anything.
				return GetValue<System.Windows.Style>(PivotGridField.HeaderContentStyleProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderContentStyleProperty, value);
			}
		}

		/// <summary>
		/// This pair carries no Category attribute, unlike its neighbours, so browsers that group
		/// by category show it in their default group.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderImage")]
		public System.Windows.Markup.MarkupExtension HeaderImage_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderImageProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderImageProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderImage")]
		public System.Windows.Media.ImageSource HeaderImage
		{
			get
			{
				// Typed as System.Windows.Media.ImageSource, an abstract reference type, so any
				// concrete image source can be stored, or null.
				return GetValue<System.Windows.Media.ImageSource>(PivotGridField.HeaderImageProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderImageProperty, value);
			}
		}

		/// <summary>
		/// HeaderListTemplate opens three header template pairs: list, plain and tree view, each
		/// with a matching selector.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderListTemplate")]
		public System.Windows.Markup.MarkupExtension HeaderListTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderListTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderListTemplateProperty, value);
			}
		}

		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderListTemplate")]
		public System.Windows.DataTemplate HeaderListTemplate
		{
			get
			{
				// DataTemplate reference read under HeaderListTemplateProperty. It is independent
				// of the other header templates.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.HeaderListTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderListTemplateProperty, value);
			}
		}

		/// <summary>
		/// The selector pair for the list header uses its own key, so it can be set without the
		/// template.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderListTemplateSelector")]
		public System.Windows.Markup.MarkupExtension HeaderListTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderListTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderListTemplateSelectorProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderListTemplateSelector")]
		[System.ComponentModel.Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector HeaderListTemplateSelector
		{
			get
			{
				// Returns a DataTemplateSelector reference or null.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.HeaderListTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderListTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// HeaderTemplate uses HeaderTemplateProperty, distinct from the list and tree view
		/// variants.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTemplate")]
		public System.Windows.Markup.MarkupExtension HeaderTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderTemplateProperty, value);
			}
		}

		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTemplate")]
		public System.Windows.DataTemplate HeaderTemplate
		{
			get
			{
				// Reads the plain header DataTemplate; a null result is possible.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.HeaderTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderTemplateProperty, value);
			}
		}

		/// <summary>
		/// HeaderTemplateSelector is paired with HeaderTemplate only by name. Each has its own key.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTemplateSelector")]
		public System.Windows.Markup.MarkupExtension HeaderTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderTemplateSelectorProperty, value);
			}
		}

		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector HeaderTemplateSelector
		{
			get
			{
				// Selector read typed as the WPF base class DataTemplateSelector.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.HeaderTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// HeaderTreeViewTemplate is the third header template variant, keyed to
		/// HeaderTreeViewTemplateProperty.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTreeViewTemplate")]
		public System.Windows.Markup.MarkupExtension HeaderTreeViewTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderTreeViewTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderTreeViewTemplateProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTreeViewTemplate")]
		[System.ComponentModel.Category("Templates")]
		public System.Windows.DataTemplate HeaderTreeViewTemplate
		{
			get
			{
				// DataTemplate reference read; null when nothing is held.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.HeaderTreeViewTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderTreeViewTemplateProperty, value);
			}
		}

		/// <summary>
		/// HeaderTreeViewTemplateSelector completes the header template and selector pairs in
		/// "Templates".
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTreeViewTemplateSelector")]
		public System.Windows.Markup.MarkupExtension HeaderTreeViewTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeaderTreeViewTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.HeaderTreeViewTemplateSelectorProperty, value);
			}
		}

		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HeaderTreeViewTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector HeaderTreeViewTemplateSelector
		{
			get
			{
				// Returned as DataTemplateSelector; subclasses pass through unchanged.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.HeaderTreeViewTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeaderTreeViewTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// Height is in "Layout" with MinHeight, MinWidth and Width. Each has its own key, so this
		/// class does not relate the sizes to one another.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Height")]
		public System.Windows.Markup.MarkupExtension Height_Source
		{
			get
			{
				return GetSource_(PivotGridField.HeightProperty);
			}
			set
			{
				SetSource(PivotGridField.HeightProperty, value);
			}
		}

		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Height")]
		public double Height
		{
			get
			{
				// A double read. double can hold NaN and infinity, and nothing here filters them
				// out.
				return GetValue<double>(PivotGridField.HeightProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HeightProperty, value);
			}
		}

		/// <summary>
		/// HideEmptyVariationItems is filed under "View Options".
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "HideEmptyVariationItems")]
		public System.Windows.Markup.MarkupExtension HideEmptyVariationItems_Source
		{
			get
			{
				return GetSource_(PivotGridField.HideEmptyVariationItemsProperty);
			}
			set
			{
				SetSource(PivotGridField.HideEmptyVariationItemsProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "HideEmptyVariationItems")]
		[System.ComponentModel.Category("View Options")]
		public bool HideEmptyVariationItems
		{
			get
			{
				// Plain bool with no null state.
				return GetValue<bool>(PivotGridField.HideEmptyVariationItemsProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.HideEmptyVariationItemsProperty, value);
			}
		}

		/// <summary>
		/// KpiGraphic, like HeaderImage, has no Category attribute and falls into the browser's
		/// default group.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "KpiGraphic")]
		public System.Windows.Markup.MarkupExtension KpiGraphic_Source
		{
			get
			{
				return GetSource_(PivotGridField.KpiGraphicProperty);
			}
			set
			{
				SetSource(PivotGridField.KpiGraphicProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "KpiGraphic")]
		public PivotKpiGraphic KpiGraphic
		{
			get
			{
				// PivotKpiGraphic is read through the same generic GetValue<T> call as every other
				// typed member.
				return GetValue<PivotKpiGraphic>(PivotGridField.KpiGraphicProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.KpiGraphicProperty, value);
			}
		}

		/// <summary>
		/// MinHeight_Source targets MinHeightProperty, separate from HeightProperty.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "MinHeight")]
		public System.Windows.Markup.MarkupExtension MinHeight_Source
		{
			get
			{
				return GetSource_(PivotGridField.MinHeightProperty);
			}
			set
			{
				SetSource(PivotGridField.MinHeightProperty, value);
			}
		}

		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "MinHeight")]
		public double MinHeight
		{
			get
			{
				// A double read with no comparison against Height. Example: MinHeight = 40 with
				// Height = 20 is accepted by both setters here.
				return GetValue<double>(PivotGridField.MinHeightProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.MinHeightProperty, value);
			}
		}

		/// <summary>
		/// MinWidth mirrors MinHeight for the horizontal size, keyed to MinWidthProperty.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "MinWidth")]
		public System.Windows.Markup.MarkupExtension MinWidth_Source
		{
			get
			{
				return GetSource_(PivotGridField.MinWidthProperty);
			}
			set
			{
				SetSource(PivotGridField.MinWidthProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "MinWidth")]
		[System.ComponentModel.Category("Layout")]
		public double MinWidth
		{
			get
			{
				// A double passed through. The relation to Width is not checked in this class.
				return GetValue<double>(PivotGridField.MinWidthProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.MinWidthProperty, value);
			}
		}

		/// <summary>
		/// "Data Options" is its own category, separate from "Data", and holds the Olap pairs
		/// except OlapFilterUsingWhereClause.
		/// </summary>
		[System.ComponentModel.Category("Data Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "OlapFilterByUniqueName")]
		public System.Windows.Markup.MarkupExtension OlapFilterByUniqueName_Source
		{
			get
			{
				return GetSource_(PivotGridField.OlapFilterByUniqueNameProperty);
			}
			set
			{
				SetSource(PivotGridField.OlapFilterByUniqueNameProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "OlapFilterByUniqueName")]
		[System.ComponentModel.Category("Data Options")]
		public System.Nullable<bool> OlapFilterByUniqueName
		{
			get
			{
				// Nullable<bool>, so null, true and false are all distinct results.
				return GetValue<System.Nullable<bool>>(PivotGridField.OlapFilterByUniqueNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.OlapFilterByUniqueNameProperty, value);
			}
		}

		/// <summary>
		/// Filed under "Behavior Options", a category string that differs from "Behaviour", so it
		/// forms its own group in property browsers.
		/// </summary>
		[System.ComponentModel.Category("Behavior Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "OlapFilterUsingWhereClause")]
		public System.Windows.Markup.MarkupExtension OlapFilterUsingWhereClause_Source
		{
			get
			{
				return GetSource_(PivotGridField.OlapFilterUsingWhereClauseProperty);
			}
			set
			{
				SetSource(PivotGridField.OlapFilterUsingWhereClauseProperty, value);
			}
		}

		[System.ComponentModel.Category("Behavior Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "OlapFilterUsingWhereClause")]
		public FieldOLAPFilterUsingWhereClause OlapFilterUsingWhereClause
		{
			get
			{
				// The enum type spells OLAP in capitals while the property spells Olap. Both names
				// are used as written.
				return GetValue<FieldOLAPFilterUsingWhereClause>(PivotGridField.OlapFilterUsingWhereClauseProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.OlapFilterUsingWhereClauseProperty, value);
			}
		}

		/// <summary>
		/// OlapUseNonEmpty is in "Data Options" but typed as plain bool, unlike
		/// OlapFilterByUniqueName.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "OlapUseNonEmpty")]
		[System.ComponentModel.Category("Data Options")]
		public System.Windows.Markup.MarkupExtension OlapUseNonEmpty_Source
		{
			get
			{
				return GetSource_(PivotGridField.OlapUseNonEmptyProperty);
			}
			set
			{
				SetSource(PivotGridField.OlapUseNonEmptyProperty, value);
			}
		}

		[System.ComponentModel.Category("Data Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "OlapUseNonEmpty")]
		public bool OlapUseNonEmpty
		{
			get
			{
				// No null state: the read returns a bool.
				return GetValue<bool>(PivotGridField.OlapUseNonEmptyProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.OlapUseNonEmptyProperty, value);
			}
		}

		/// <summary>
		/// "Print Templates" groups six pairs, one template and one selector each for cell, header
		/// and value.
		/// </summary>
		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintCellTemplate")]
		public System.Windows.Markup.MarkupExtension PrintCellTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintCellTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintCellTemplateProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "PrintCellTemplate")]
		[System.ComponentModel.Category("Print Templates")]
		public System.Windows.DataTemplate PrintCellTemplate
		{
			get
			{
				// DataTemplate read under PrintCellTemplateProperty, independent of
				// CellTemplateProperty.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.PrintCellTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintCellTemplateProperty, value);
			}
		}

		/// <summary>
		/// PrintCellTemplateSelector is keyed separately from the on-screen CellTemplateSelector.
		/// </summary>
		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintCellTemplateSelector")]
		public System.Windows.Markup.MarkupExtension PrintCellTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintCellTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintCellTemplateSelectorProperty, value);
			}
		}

		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintCellTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector PrintCellTemplateSelector
		{
			get
			{
				// Returns the print cell selector or null.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.PrintCellTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintCellTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// PrintHeaderTemplate targets PrintHeaderTemplateProperty, distinct from the on-screen
		/// HeaderTemplate.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintHeaderTemplate")]
		[System.ComponentModel.Category("Print Templates")]
		public System.Windows.Markup.MarkupExtension PrintHeaderTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintHeaderTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintHeaderTemplateProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "PrintHeaderTemplate")]
		[System.ComponentModel.Category("Print Templates")]
		public System.Windows.DataTemplate PrintHeaderTemplate
		{
			get
			{
				// A DataTemplate reference passed back as held.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.PrintHeaderTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintHeaderTemplateProperty, value);
			}
		}

		/// <summary>
		/// PrintHeaderTemplateSelector pairs with PrintHeaderTemplate only by name.
		/// </summary>
		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintHeaderTemplateSelector")]
		public System.Windows.Markup.MarkupExtension PrintHeaderTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintHeaderTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintHeaderTemplateSelectorProperty, value);
			}
		}

		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintHeaderTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector PrintHeaderTemplateSelector
		{
			get
			{
				// DataTemplateSelector read; null is possible.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.PrintHeaderTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintHeaderTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// PrintValueTemplate is the print counterpart of ValueTemplate, with its own key.
		/// </summary>
		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintValueTemplate")]
		public System.Windows.Markup.MarkupExtension PrintValueTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintValueTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintValueTemplateProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "PrintValueTemplate")]
		[System.ComponentModel.Category("Print Templates")]
		public System.Windows.DataTemplate PrintValueTemplate
		{
			get
			{
				// DataTemplate reference read under PrintValueTemplateProperty.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.PrintValueTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintValueTemplateProperty, value);
			}
		}

		/// <summary>
		/// PrintValueTemplateSelector completes the six print template pairs.
		/// </summary>
		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintValueTemplateSelector")]
		public System.Windows.Markup.MarkupExtension PrintValueTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.PrintValueTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.PrintValueTemplateSelectorProperty, value);
			}
		}

		[System.ComponentModel.Category("Print Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "PrintValueTemplateSelector")]
		public System.Windows.Controls.DataTemplateSelector PrintValueTemplateSelector
		{
			get
			{
				// Returns the selector reference or null.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.PrintValueTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.PrintValueTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// RunningTotal is a "Data" bool pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "RunningTotal")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension RunningTotal_Source
		{
			get
			{
				return GetSource_(PivotGridField.RunningTotalProperty);
			}
			set
			{
				SetSource(PivotGridField.RunningTotalProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "RunningTotal")]
		[System.ComponentModel.Category("Data")]
		public bool RunningTotal
		{
			get
			{
				// A bool read with no null state.
				return GetValue<bool>(PivotGridField.RunningTotalProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.RunningTotalProperty, value);
			}
		}

		/// <summary>
		/// ShowBlankFilterValues sits under "Data" even though most Show pairs are under "View
		/// Options".
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowBlankFilterValues")]
		public System.Windows.Markup.MarkupExtension ShowBlankFilterValues_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowBlankFilterValuesProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowBlankFilterValuesProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowBlankFilterValues")]
		[System.ComponentModel.Category("Data")]
		public bool ShowBlankFilterValues
		{
			get
			{
				// Plain bool; a default comes from GetValue, not from this class.
				return GetValue<bool>(PivotGridField.ShowBlankFilterValuesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowBlankFilterValuesProperty, value);
			}
		}

		/// <summary>
		/// ShowCustomTotals opens the "View Options" Show pairs: CustomTotals, GrandTotal,
		/// InCustomizationForm, InExpressionEditor, SummaryTypeName, Totals and Values.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowCustomTotals")]
		public System.Windows.Markup.MarkupExtension ShowCustomTotals_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowCustomTotalsProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowCustomTotalsProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowCustomTotals")]
		[System.ComponentModel.Category("View Options")]
		public bool ShowCustomTotals
		{
			get
			{
				// A bool read keyed to ShowCustomTotalsProperty.
				return GetValue<bool>(PivotGridField.ShowCustomTotalsProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowCustomTotalsProperty, value);
			}
		}

		/// <summary>
		/// ShowGrandTotal is keyed separately from ShowTotals and ShowCustomTotals.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowGrandTotal")]
		public System.Windows.Markup.MarkupExtension ShowGrandTotal_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowGrandTotalProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowGrandTotalProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowGrandTotal")]
		[System.ComponentModel.Category("View Options")]
		public bool ShowGrandTotal
		{
			get
			{
				// Plain bool with no null state.
				return GetValue<bool>(PivotGridField.ShowGrandTotalProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowGrandTotalProperty, value);
			}
		}

		/// <summary>
		/// ShowInCustomizationForm is in "View Options", not in "Customization Options" beside
		/// AllowDragInCustomizationForm.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInCustomizationForm")]
		public System.Windows.Markup.MarkupExtension ShowInCustomizationForm_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowInCustomizationFormProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowInCustomizationFormProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInCustomizationForm")]
		[System.ComponentModel.Category("View Options")]
		public bool ShowInCustomizationForm
		{
			get
			{
				// bool read keyed to ShowInCustomizationFormProperty.
				return GetValue<bool>(PivotGridField.ShowInCustomizationFormProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowInCustomizationFormProperty, value);
			}
		}

		/// <summary>
		/// ShowInExpressionEditor sits in "View Options", separate from
		/// AllowUnboundExpressionEditor in "Customization Options".
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInExpressionEditor")]
		[System.ComponentModel.Category("View Options")]
		public System.Windows.Markup.MarkupExtension ShowInExpressionEditor_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowInExpressionEditorProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowInExpressionEditorProperty, value);
			}
		}

		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInExpressionEditor")]
		public bool ShowInExpressionEditor
		{
			get
			{
				// Plain bool read.
				return GetValue<bool>(PivotGridField.ShowInExpressionEditorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowInExpressionEditorProperty, value);
			}
		}

		/// <summary>
		/// ShowInPrefilter has no Category attribute, so it is the one Show pair outside any named
		/// group.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInPrefilter")]
		public System.Windows.Markup.MarkupExtension ShowInPrefilter_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowInPrefilterProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowInPrefilterProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowInPrefilter")]
		public bool ShowInPrefilter
		{
			get
			{
				// A bool read with no null state.
				return GetValue<bool>(PivotGridField.ShowInPrefilterProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowInPrefilterProperty, value);
			}
		}

		/// <summary>
		/// ShowNewValues is filed under "Data", like ShowBlankFilterValues.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowNewValues")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension ShowNewValues_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowNewValuesProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowNewValuesProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowNewValues")]
		[System.ComponentModel.Category("Data")]
		public bool ShowNewValues
		{
			get
			{
				// A bool read keyed to ShowNewValuesProperty.
				return GetValue<bool>(PivotGridField.ShowNewValuesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowNewValuesProperty, value);
			}
		}

		/// <summary>
		/// ShowSummaryTypeName is in "View Options".
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowSummaryTypeName")]
		public System.Windows.Markup.MarkupExtension ShowSummaryTypeName_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowSummaryTypeNameProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowSummaryTypeNameProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowSummaryTypeName")]
		[System.ComponentModel.Category("View Options")]
		public bool ShowSummaryTypeName
		{
			get
			{
				// Plain bool read.
				return GetValue<bool>(PivotGridField.ShowSummaryTypeNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowSummaryTypeNameProperty, value);
			}
		}

		/// <summary>
		/// ShowTotals is in "View Options", separate from TotalsVisibility in "Behaviour".
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowTotals")]
		public System.Windows.Markup.MarkupExtension ShowTotals_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowTotalsProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowTotalsProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ShowTotals")]
		[System.ComponentModel.Category("View Options")]
		public bool ShowTotals
		{
			get
			{
				// A bool read. Nothing here relates it to TotalsVisibility.
				return GetValue<bool>(PivotGridField.ShowTotalsProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowTotalsProperty, value);
			}
		}

		/// <summary>
		/// ShowValues is the last "View Options" Show pair.
		/// </summary>
		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowValues")]
		public System.Windows.Markup.MarkupExtension ShowValues_Source
		{
			get
			{
				return GetSource_(PivotGridField.ShowValuesProperty);
			}
			set
			{
				SetSource(PivotGridField.ShowValuesProperty, value);
			}
		}

		[System.ComponentModel.Category("View Options")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ShowValues")]
		public bool ShowValues
		{
			get
			{
				// Plain bool read keyed to ShowValuesProperty.
				return GetValue<bool>(PivotGridField.ShowValuesProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ShowValuesProperty, value);
			}
		}

		/// <summary>
		/// SortByAttribute opens five "Behaviour" SortBy pairs, each with its own key.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByAttribute")]
		public System.Windows.Markup.MarkupExtension SortByAttribute_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortByAttributeProperty);
			}
			set
			{
				SetSource(PivotGridField.SortByAttributeProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByAttribute")]
		public string SortByAttribute
		{
			get
			{
				// A string read; null and empty pass through unchanged.
				return GetValue<string>(PivotGridField.SortByAttributeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortByAttributeProperty, value);
			}
		}

		/// <summary>
		/// SortByCustomTotalSummaryType is the nullable sibling of SortBySummaryType.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByCustomTotalSummaryType")]
		public System.Windows.Markup.MarkupExtension SortByCustomTotalSummaryType_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortByCustomTotalSummaryTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.SortByCustomTotalSummaryTypeProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByCustomTotalSummaryType")]
		public System.Nullable<FieldSummaryType> SortByCustomTotalSummaryType
		{
			get
			{
				// Typed as Nullable<FieldSummaryType>, so null is a valid result here, while
				// SortBySummaryType below is a non-nullable FieldSummaryType.
				return GetValue<System.Nullable<FieldSummaryType>>(PivotGridField.SortByCustomTotalSummaryTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortByCustomTotalSummaryTypeProperty, value);
			}
		}

		/// <summary>
		/// SortByField holds a field object, while SortByFieldName below holds a name. They are two
		/// keys, so setting one does not set the other.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByField")]
		public System.Windows.Markup.MarkupExtension SortByField_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortByFieldProperty);
			}
			set
			{
				SetSource(PivotGridField.SortByFieldProperty, value);
			}
		}

		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByField")]
		public PivotGridField SortByField
		{
			get
			{
				// The value type is PivotGridField, the same type this style targets, so one field
				// object can be stored as a setting applied to another.
				return GetValue<PivotGridField>(PivotGridField.SortByFieldProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortByFieldProperty, value);
			}
		}

		/// <summary>
		/// SortByFieldName_Source targets SortByFieldNameProperty, distinct from
		/// SortByFieldProperty.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortByFieldName")]
		public System.Windows.Markup.MarkupExtension SortByFieldName_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortByFieldNameProperty);
			}
			set
			{
				SetSource(PivotGridField.SortByFieldNameProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SortByFieldName")]
		[System.ComponentModel.Category("Behaviour")]
		public string SortByFieldName
		{
			get
			{
				// A string read; no lookup of the named field happens here.
				return GetValue<string>(PivotGridField.SortByFieldNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortByFieldNameProperty, value);
			}
		}

		/// <summary>
		/// SortBySummaryType uses the same FieldSummaryType enum as SummaryType, under a different
		/// key.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortBySummaryType")]
		public System.Windows.Markup.MarkupExtension SortBySummaryType_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortBySummaryTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.SortBySummaryTypeProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SortBySummaryType")]
		[System.ComponentModel.Category("Behaviour")]
		public FieldSummaryType SortBySummaryType
		{
			get
			{
				// A non-nullable enum read, unlike SortByCustomTotalSummaryType.
				return GetValue<FieldSummaryType>(PivotGridField.SortBySummaryTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortBySummaryTypeProperty, value);
			}
		}

		/// <summary>
		/// SortMode and SortOrder are both "Data" pairs, not "Behaviour" like the SortBy pairs.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "SortMode")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension SortMode_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortModeProperty);
			}
			set
			{
				SetSource(PivotGridField.SortModeProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SortMode")]
		[System.ComponentModel.Category("Data")]
		public FieldSortMode SortMode
		{
			get
			{
				// FieldSortMode enum read; cannot be null.
				return GetValue<FieldSortMode>(PivotGridField.SortModeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortModeProperty, value);
			}
		}

		/// <summary>
		/// SortOrder is keyed to SortOrderProperty.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "SortOrder")]
		public System.Windows.Markup.MarkupExtension SortOrder_Source
		{
			get
			{
				return GetSource_(PivotGridField.SortOrderProperty);
			}
			set
			{
				SetSource(PivotGridField.SortOrderProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SortOrder")]
		[System.ComponentModel.Category("Data")]
		public FieldSortOrder SortOrder
		{
			get
			{
				// FieldSortOrder enum read.
				return GetValue<FieldSortOrder>(PivotGridField.SortOrderProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SortOrderProperty, value);
			}
		}

		/// <summary>
		/// SummaryDisplayType is a "Data" pair separate from SummaryType.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "SummaryDisplayType")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension SummaryDisplayType_Source
		{
			get
			{
				return GetSource_(PivotGridField.SummaryDisplayTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.SummaryDisplayTypeProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SummaryDisplayType")]
		[System.ComponentModel.Category("Data")]
		public FieldSummaryDisplayType SummaryDisplayType
		{
			get
			{
				// FieldSummaryDisplayType enum read.
				return GetValue<FieldSummaryDisplayType>(PivotGridField.SummaryDisplayTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SummaryDisplayTypeProperty, value);
			}
		}

		/// <summary>
		/// SummaryType is keyed to SummaryTypeProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "SummaryType")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension SummaryType_Source
		{
			get
			{
				return GetSource_(PivotGridField.SummaryTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.SummaryTypeProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "SummaryType")]
		[System.ComponentModel.Category("Data")]
		public FieldSummaryType SummaryType
		{
			get
			{
				// Returns FieldSummaryType, the same enum that SortBySummaryType reads.
				return GetValue<FieldSummaryType>(PivotGridField.SummaryTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.SummaryTypeProperty, value);
			}
		}

		/// <summary>
		/// TopValueCount opens four "Data" TopValue pairs: Count, Mode, ShowOthers and Type.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueCount")]
		public System.Windows.Markup.MarkupExtension TopValueCount_Source
		{
			get
			{
				return GetSource_(PivotGridField.TopValueCountProperty);
			}
			set
			{
				SetSource(PivotGridField.TopValueCountProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueCount")]
		public int TopValueCount
		{
			get
			{
				// A plain int read with no bounds check. Example: TopValueCount = 5 passes 5 under
				// TopValueCountProperty.
				return GetValue<int>(PivotGridField.TopValueCountProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TopValueCountProperty, value);
			}
		}

		/// <summary>
		/// TopValueMode is keyed to TopValueModeProperty.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueMode")]
		public System.Windows.Markup.MarkupExtension TopValueMode_Source
		{
			get
			{
				return GetSource_(PivotGridField.TopValueModeProperty);
			}
			set
			{
				SetSource(PivotGridField.TopValueModeProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueMode")]
		[System.ComponentModel.Category("Data")]
		public FieldTopValueMode TopValueMode
		{
			get
			{
				// FieldTopValueMode enum read.
				return GetValue<FieldTopValueMode>(PivotGridField.TopValueModeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TopValueModeProperty, value);
			}
		}

		/// <summary>
		/// TopValueShowOthers is a bool pair in "Data".
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueShowOthers")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension TopValueShowOthers_Source
		{
			get
			{
				return GetSource_(PivotGridField.TopValueShowOthersProperty);
			}
			set
			{
				SetSource(PivotGridField.TopValueShowOthersProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueShowOthers")]
		[System.ComponentModel.Category("Data")]
		public bool TopValueShowOthers
		{
			get
			{
				// Plain bool with no null state.
				return GetValue<bool>(PivotGridField.TopValueShowOthersProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TopValueShowOthersProperty, value);
			}
		}

		/// <summary>
		/// TopValueType is the last TopValue pair.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueType")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension TopValueType_Source
		{
			get
			{
				return GetSource_(PivotGridField.TopValueTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.TopValueTypeProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "TopValueType")]
		public FieldTopValueType TopValueType
		{
			get
			{
				// FieldTopValueType enum read.
				return GetValue<FieldTopValueType>(PivotGridField.TopValueTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TopValueTypeProperty, value);
			}
		}

		/// <summary>
		/// TotalCellFormat is an Appearance string separate from GrandTotalCellFormat and
		/// TotalValueFormat.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "TotalCellFormat")]
		[System.ComponentModel.Category("Appearance")]
		public System.Windows.Markup.MarkupExtension TotalCellFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.TotalCellFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.TotalCellFormatProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TotalCellFormat")]
		[System.ComponentModel.Category("Appearance")]
		public string TotalCellFormat
		{
			get
			{
				// String returned unvalidated.
				return GetValue<string>(PivotGridField.TotalCellFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TotalCellFormatProperty, value);
			}
		}

		/// <summary>
		/// TotalsVisibility is in "Behaviour" and typed as an enum, apart from the ShowTotals bool.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "TotalsVisibility")]
		[System.ComponentModel.Category("Behaviour")]
		public System.Windows.Markup.MarkupExtension TotalsVisibility_Source
		{
			get
			{
				return GetSource_(PivotGridField.TotalsVisibilityProperty);
			}
			set
			{
				SetSource(PivotGridField.TotalsVisibilityProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TotalsVisibility")]
		[System.ComponentModel.Category("Behaviour")]
		public FieldTotalsVisibility TotalsVisibility
		{
			get
			{
				// FieldTotalsVisibility enum read; cannot be null.
				return GetValue<FieldTotalsVisibility>(PivotGridField.TotalsVisibilityProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TotalsVisibilityProperty, value);
			}
		}

		/// <summary>
		/// TotalValueFormat is an Appearance string keyed to TotalValueFormatProperty.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "TotalValueFormat")]
		public System.Windows.Markup.MarkupExtension TotalValueFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.TotalValueFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.TotalValueFormatProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TotalValueFormat")]
		[System.ComponentModel.Category("Appearance")]
		public string TotalValueFormat
		{
			get
			{
				// Plain string read; null and empty stay distinct.
				return GetValue<string>(PivotGridField.TotalValueFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TotalValueFormatProperty, value);
			}
		}

		/// <summary>
		/// TreeViewHeaderImage has no Category attribute, like HeaderImage and KpiGraphic.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "TreeViewHeaderImage")]
		public System.Windows.Markup.MarkupExtension TreeViewHeaderImage_Source
		{
			get
			{
				return GetSource_(PivotGridField.TreeViewHeaderImageProperty);
			}
			set
			{
				SetSource(PivotGridField.TreeViewHeaderImageProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "TreeViewHeaderImage")]
		public System.Windows.Media.ImageSource TreeViewHeaderImage
		{
			get
			{
				// An ImageSource reference read under TreeViewHeaderImageProperty, separate from
				// HeaderImageProperty.
				return GetValue<System.Windows.Media.ImageSource>(PivotGridField.TreeViewHeaderImageProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.TreeViewHeaderImageProperty, value);
			}
		}

		/// <summary>
		/// UnboundExpression opens four "Data" Unbound pairs: Expression, ExpressionMode, FieldName
		/// and Type.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundExpression")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension UnboundExpression_Source
		{
			get
			{
				return GetSource_(PivotGridField.UnboundExpressionProperty);
			}
			set
			{
				SetSource(PivotGridField.UnboundExpressionProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundExpression")]
		[System.ComponentModel.Category("Data")]
		public string UnboundExpression
		{
			get
			{
				// The expression is carried as a raw string. Nothing here parses or checks it.
				return GetValue<string>(PivotGridField.UnboundExpressionProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.UnboundExpressionProperty, value);
			}
		}

		/// <summary>
		/// UnboundExpressionMode is keyed to UnboundExpressionModeProperty.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundExpressionMode")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension UnboundExpressionMode_Source
		{
			get
			{
				return GetSource_(PivotGridField.UnboundExpressionModeProperty);
			}
			set
			{
				SetSource(PivotGridField.UnboundExpressionModeProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundExpressionMode")]
		public FieldUnboundExpressionMode UnboundExpressionMode
		{
			get
			{
				// FieldUnboundExpressionMode enum read.
				return GetValue<FieldUnboundExpressionMode>(PivotGridField.UnboundExpressionModeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.UnboundExpressionModeProperty, value);
			}
		}

		/// <summary>
		/// UnboundFieldName is separate from FieldName, with its own key.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundFieldName")]
		public System.Windows.Markup.MarkupExtension UnboundFieldName_Source
		{
			get
			{
				return GetSource_(PivotGridField.UnboundFieldNameProperty);
			}
			set
			{
				SetSource(PivotGridField.UnboundFieldNameProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundFieldName")]
		[System.ComponentModel.Category("Data")]
		public string UnboundFieldName
		{
			get
			{
				// A string read returned exactly as held.
				return GetValue<string>(PivotGridField.UnboundFieldNameProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.UnboundFieldNameProperty, value);
			}
		}

		/// <summary>
		/// UnboundType is keyed to UnboundTypeProperty.
		/// </summary>
		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundType")]
		public System.Windows.Markup.MarkupExtension UnboundType_Source
		{
			get
			{
				return GetSource_(PivotGridField.UnboundTypeProperty);
			}
			set
			{
				SetSource(PivotGridField.UnboundTypeProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "UnboundType")]
		public FieldUnboundColumnType UnboundType
		{
			get
			{
				// The enum type is FieldUnboundColumnType, whose name differs from the property
				// name UnboundType.
				return GetValue<FieldUnboundColumnType>(PivotGridField.UnboundTypeProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.UnboundTypeProperty, value);
			}
		}

		/// <summary>
		/// UseNativeFormat is a "Data" pair with a three-state type.
		/// </summary>
		[DXTypedStyleDescription(typeof(PivotGridField), "UseNativeFormat")]
		[System.ComponentModel.Category("Data")]
		public System.Windows.Markup.MarkupExtension UseNativeFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.UseNativeFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.UseNativeFormatProperty, value);
			}
		}

		[System.ComponentModel.Category("Data")]
		[DXTypedStyleDescription(typeof(PivotGridField), "UseNativeFormat")]
		public System.Nullable<bool> UseNativeFormat
		{
			get
			{
				// Nullable<bool>, so null is distinct from false and callers must test for it.
				return GetValue<System.Nullable<bool>>(PivotGridField.UseNativeFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.UseNativeFormatProperty, value);
			}
		}

		/// <summary>
		/// ValueFormat is an Appearance string keyed apart from CellFormat and TotalValueFormat.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ValueFormat")]
		public System.Windows.Markup.MarkupExtension ValueFormat_Source
		{
			get
			{
				return GetSource_(PivotGridField.ValueFormatProperty);
			}
			set
			{
				SetSource(PivotGridField.ValueFormatProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ValueFormat")]
		[System.ComponentModel.Category("Appearance")]
		public string ValueFormat
		{
			get
			{
				// Plain string read; no format checking.
				return GetValue<string>(PivotGridField.ValueFormatProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ValueFormatProperty, value);
			}
		}

		/// <summary>
		/// ValueTemplate is the on-screen counterpart of PrintValueTemplate, keyed to
		/// ValueTemplateProperty.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ValueTemplate")]
		public System.Windows.Markup.MarkupExtension ValueTemplate_Source
		{
			get
			{
				return GetSource_(PivotGridField.ValueTemplateProperty);
			}
			set
			{
				SetSource(PivotGridField.ValueTemplateProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ValueTemplate")]
		[System.ComponentModel.Category("Templates")]
		public System.Windows.DataTemplate ValueTemplate
		{
			get
			{
				// DataTemplate reference read; null when nothing is held.
				return GetValue<System.Windows.DataTemplate>(PivotGridField.ValueTemplateProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ValueTemplateProperty, value);
			}
		}

		/// <summary>
		/// ValueTemplateSelector is keyed separately from ValueTemplate.
		/// </summary>
		[System.ComponentModel.Category("Templates")]
		[DXTypedStyleDescription(typeof(PivotGridField), "ValueTemplateSelector")]
		public System.Windows.Markup.MarkupExtension ValueTemplateSelector_Source
		{
			get
			{
				return GetSource_(PivotGridField.ValueTemplateSelectorProperty);
			}
			set
			{
				SetSource(PivotGridField.ValueTemplateSelectorProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "ValueTemplateSelector")]
		[System.ComponentModel.Category("Templates")]
		public System.Windows.Controls.DataTemplateSelector ValueTemplateSelector
		{
			get
			{
				// DataTemplateSelector read; null is possible.
				return GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridField.ValueTemplateSelectorProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.ValueTemplateSelectorProperty, value);
			}
		}

		/// <summary>
		/// Visible is a "Behaviour" bool pair keyed to VisibleProperty.
		/// </summary>
		[System.ComponentModel.Category("Behaviour")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Visible")]
		public System.Windows.Markup.MarkupExtension Visible_Source
		{
			get
			{
				return GetSource_(PivotGridField.VisibleProperty);
			}
			set
			{
				SetSource(PivotGridField.VisibleProperty, value);
			}
		}

		[DXTypedStyleDescription(typeof(PivotGridField), "Visible")]
		[System.ComponentModel.Category("Behaviour")]
		public bool Visible
		{
			get
			{
				// Plain bool with no null state.
				return GetValue<bool>(PivotGridField.VisibleProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.VisibleProperty, value);
			}
		}

		/// <summary>
		/// Width closes the "Layout" pairs with Height, MinHeight and MinWidth.
		/// </summary>
		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Width")]
		public System.Windows.Markup.MarkupExtension Width_Source
		{
			get
			{
				return GetSource_(PivotGridField.WidthProperty);
			}
			set
			{
				SetSource(PivotGridField.WidthProperty, value);
			}
		}

		[System.ComponentModel.Category("Layout")]
		[DXTypedStyleDescription(typeof(PivotGridField), "Width")]
		public double Width
		{
			get
			{
				// A double read with no check against MinWidth. Example: Width = 10 with MinWidth
				// = 50 is accepted by both setters here.
				return GetValue<double>(PivotGridField.WidthProperty, typeof(PivotGridField));
			}
			set
			{
				SetValue(PivotGridField.WidthProperty, value);
			}
		}
	}
}
