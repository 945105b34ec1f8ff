/*
 * Exposes the dependency properties of CardView as strongly typed CLR properties on a style
 * object, so a card view's options and templates can be set through named members. GetTargetType
 * reports CardView as the type the style applies to. Each option appears twice. A typed property
 * reads through GetValue with the CardView dependency property and writes through SetValue. A
 * matching _Source property of type MarkupExtension reads through GetSource_ and writes through
 * SetSource on the same dependency property, and both members of a pair carry the same description
 * attribute naming the CardView member they address.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using DevExpress.Xpf.TypedStyles;
using DevExpress.Xpf.Core;
using System.Windows.Controls;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Charts.Customization;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Grid.HitInfo;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Scheduling;
using DevExpress.Xpf.Spreadsheet;
using DevExpress.Xpf.TreeMap;

namespace DevExpress.Xpf.Grid.TypedStyles
{
    /// <summary>
    /// Adds only CardView-specific members on top of GridViewBaseStyle and declares no fields.
    /// Every value lives behind the base class's GetValue, SetValue, GetSource_ and SetSource
    /// helpers, keyed by a CardView dependency property.
    /// </summary>
    public class CardViewStyle : GridViewBaseStyle
    {
        /// <summary>
        /// Reports CardView as the styled type. Each key used below is a static member of CardView,
        /// so a new option added here should take its key from CardView too, keeping the keys
        /// consistent with this target type.
        /// </summary>
        protected override Type GetTargetType()
        {
            return typeof(CardView);
        }
#pragma warning disable 0169, 1591, 3008, 3009

        /// <summary>
        /// The description attribute names the CardView member as a plain string, so renaming that
        /// member leaves this text unchanged. The typed property and its _Source twin both repeat
        /// the same name, as every pair in this class does.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "AllowCardResizing")]
        [System.ComponentModel.Category("Options Card")]
        public bool AllowCardResizing
        {
            // Every getter in this class passes typeof(CardView) along with the key, while every
            // setter passes only the key and the value; a new accessor should copy that shape.
            get { return GetValue<bool>(CardView.AllowCardResizingProperty, typeof(CardView)); }
            set { SetValue(CardView.AllowCardResizingProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "AllowCardResizing")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension AllowCardResizing_Source
        {
            // The getter calls GetSource_ and the setter calls SetSource, a different pair of
            // helpers from the typed accessors. Reading AllowCardResizing_Source therefore never
            // goes through GetValue<bool> and yields a MarkupExtension, not a bool.
            get { return GetSource_(CardView.AllowCardResizingProperty); }
            set { SetSource(CardView.AllowCardResizingProperty, value); }
        }
        /// <summary>
        /// Category strings group members in a property grid that honours CategoryAttribute. The
        /// card options here share Options Card, the on-screen templates use Appearance with a
        /// trailing space, and the print members use Appearance Print.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "CardAlignment")]
        [System.ComponentModel.Category("Options Card")]
        public global::DevExpress.Xpf.Core.Alignment CardAlignment
        {
            get { return GetValue<DevExpress.Xpf.Core.Alignment>(CardView.CardAlignmentProperty, typeof(CardView)); }
            set { SetValue(CardView.CardAlignmentProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardAlignment")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension CardAlignment_Source
        {
            get { return GetSource_(CardView.CardAlignmentProperty); }
            set { SetSource(CardView.CardAlignmentProperty, value); }
        }
        /// <summary>
        /// CardHeaderTemplate and CardHeaderTemplateSelector are separate keys with separate
        /// accessors. This class sets each one independently and does nothing to choose between
        /// them when both are given.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "CardHeaderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.DataTemplate CardHeaderTemplate
        {
            // DataTemplate is a reference type, so the declared result of this getter admits null;
            // callers should not assume a template is present.
            get { return GetValue<System.Windows.DataTemplate>(CardView.CardHeaderTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.CardHeaderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardHeaderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardHeaderTemplate_Source
        {
            get { return GetSource_(CardView.CardHeaderTemplateProperty); }
            set { SetSource(CardView.CardHeaderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardHeaderTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.DataTemplateSelector CardHeaderTemplateSelector
        {
            // DataTemplateSelector is a reference type like the templates, so null is assignable
            // here and is forwarded to SetValue as given.
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(CardView.CardHeaderTemplateSelectorProperty, typeof(CardView)); }
            set { SetValue(CardView.CardHeaderTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardHeaderTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardHeaderTemplateSelector_Source
        {
            get { return GetSource_(CardView.CardHeaderTemplateSelectorProperty); }
            set { SetSource(CardView.CardHeaderTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardLayout")]
        [System.ComponentModel.Category("Options Card")]
        public DevExpress.Xpf.Grid.CardLayout CardLayout
        {
            get { return GetValue<DevExpress.Xpf.Grid.CardLayout>(CardView.CardLayoutProperty, typeof(CardView)); }
            set { SetValue(CardView.CardLayoutProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardLayout")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension CardLayout_Source
        {
            get { return GetSource_(CardView.CardLayoutProperty); }
            set { SetSource(CardView.CardLayoutProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardMargin")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Thickness CardMargin
        {
            get { return GetValue<System.Windows.Thickness>(CardView.CardMarginProperty, typeof(CardView)); }
            // Thickness is a struct, so value is a copy, and later edits to the caller's own
            // variable cannot reach what was handed to SetValue. Example: after style.CardMargin =
            // m, setting m.Left = 8 leaves the assigned margin as it was.
            set { SetValue(CardView.CardMarginProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardMargin")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension CardMargin_Source
        {
            get { return GetSource_(CardView.CardMarginProperty); }
            set { SetSource(CardView.CardMarginProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardRowTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.DataTemplate CardRowTemplate
        {
            // CardRowTemplate and CardRowTemplateSelector follow the same split as the header pair
            // above, each with its own key and its own _Source twin.
            get { return GetValue<System.Windows.DataTemplate>(CardView.CardRowTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.CardRowTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardRowTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardRowTemplate_Source
        {
            get { return GetSource_(CardView.CardRowTemplateProperty); }
            set { SetSource(CardView.CardRowTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardRowTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.DataTemplateSelector CardRowTemplateSelector
        {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(CardView.CardRowTemplateSelectorProperty, typeof(CardView)); }
            set { SetValue(CardView.CardRowTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardRowTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardRowTemplateSelector_Source
        {
            get { return GetSource_(CardView.CardRowTemplateSelectorProperty); }
            set { SetSource(CardView.CardRowTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// CardStyle holds a separate Style object under its own key. It is a value carried by this
        /// style, not this style itself, and the accessors here do not merge the two.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "CardStyle")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Style CardStyle
        {
            get { return GetValue<System.Windows.Style>(CardView.CardStyleProperty, typeof(CardView)); }
            set { SetValue(CardView.CardStyleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardStyle")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardStyle_Source
        {
            get { return GetSource_(CardView.CardStyleProperty); }
            set { SetSource(CardView.CardStyleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.DataTemplate CardTemplate
        {
            // CardTemplate, CardTemplateSelector, CardStyle and the focused card border template
            // all go through distinct keys; assigning one never clears another in this class.
            get { return GetValue<System.Windows.DataTemplate>(CardView.CardTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.CardTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardTemplate_Source
        {
            get { return GetSource_(CardView.CardTemplateProperty); }
            set { SetSource(CardView.CardTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.DataTemplateSelector CardTemplateSelector
        {
            get { return GetValue<System.Windows.Controls.DataTemplateSelector>(CardView.CardTemplateSelectorProperty, typeof(CardView)); }
            set { SetValue(CardView.CardTemplateSelectorProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "CardTemplateSelector")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension CardTemplateSelector_Source
        {
            get { return GetSource_(CardView.CardTemplateSelectorProperty); }
            set { SetSource(CardView.CardTemplateSelectorProperty, value); }
        }
        /// <summary>
        /// FixedSize and MinFixedSize are written through separate keys, and nothing in these
        /// accessors relates them. A style can carry a FixedSize of 100 together with a
        /// MinFixedSize of 150.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "FixedSize")]
        [System.ComponentModel.Category("Options Card")]
        public double FixedSize
        {
            get { return GetValue<double>(CardView.FixedSizeProperty, typeof(CardView)); }
            // The double is passed to SetValue with no check here, so NaN, infinity or a negative
            // size reach SetValue exactly as given.
            set { SetValue(CardView.FixedSizeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "FixedSize")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension FixedSize_Source
        {
            get { return GetSource_(CardView.FixedSizeProperty); }
            set { SetSource(CardView.FixedSizeProperty, value); }
        }
        /// <summary>
        /// FocusedCardBorderTemplate is typed as ControlTemplate, not DataTemplate, so assigning a
        /// DataTemplate is rejected at compile time even though both derive from FrameworkTemplate.
        /// The same holds for the other two border template members.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "FocusedCardBorderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.ControlTemplate FocusedCardBorderTemplate
        {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(CardView.FocusedCardBorderTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.FocusedCardBorderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "FocusedCardBorderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension FocusedCardBorderTemplate_Source
        {
            get { return GetSource_(CardView.FocusedCardBorderTemplateProperty); }
            set { SetSource(CardView.FocusedCardBorderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "FocusedCellBorderCardViewTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.ControlTemplate FocusedCellBorderCardViewTemplate
        {
            // This member uses the same ControlTemplate typing as FocusedCardBorderTemplate, and
            // its long member name is copied verbatim into the description string.
            get { return GetValue<System.Windows.Controls.ControlTemplate>(CardView.FocusedCellBorderCardViewTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.FocusedCellBorderCardViewTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "FocusedCellBorderCardViewTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension FocusedCellBorderCardViewTemplate_Source
        {
            get { return GetSource_(CardView.FocusedCellBorderCardViewTemplateProperty); }
            set { SetSource(CardView.FocusedCellBorderCardViewTemplateProperty, value); }
        }
        /// <summary>
        /// Browsable(false) keeps LeftGroupAreaIndent and its _Source twin out of a property grid,
        /// and unlike its neighbours this member has no Category attribute. It stays public, so
        /// code and XAML can still set it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(CardView), "LeftGroupAreaIndent")]
        public double LeftGroupAreaIndent
        {
            get { return GetValue<double>(CardView.LeftGroupAreaIndentProperty, typeof(CardView)); }
            set { SetValue(CardView.LeftGroupAreaIndentProperty, value); }
        }
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(CardView), "LeftGroupAreaIndent")]
        public System.Windows.Markup.MarkupExtension LeftGroupAreaIndent_Source
        {
            get { return GetSource_(CardView.LeftGroupAreaIndentProperty); }
            set { SetSource(CardView.LeftGroupAreaIndentProperty, value); }
        }
        /// <summary>
        /// MaxCardCountInRow is an int with no range check in these accessors. A count of 0, a
        /// negative count or int.MaxValue is passed to SetValue exactly as given, so any limit is
        /// applied outside this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "MaxCardCountInRow")]
        [System.ComponentModel.Category("Options Card")]
        public int MaxCardCountInRow
        {
            get { return GetValue<int>(CardView.MaxCardCountInRowProperty, typeof(CardView)); }
            set { SetValue(CardView.MaxCardCountInRowProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "MaxCardCountInRow")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension MaxCardCountInRow_Source
        {
            get { return GetSource_(CardView.MaxCardCountInRowProperty); }
            set { SetSource(CardView.MaxCardCountInRowProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "MinFixedSize")]
        [System.ComponentModel.Category("Options Card")]
        public double MinFixedSize
        {
            // A zero or negative minimum reaches SetValue unchanged, and no clamping against
            // FixedSize happens here.
            get { return GetValue<double>(CardView.MinFixedSizeProperty, typeof(CardView)); }
            set { SetValue(CardView.MinFixedSizeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "MinFixedSize")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension MinFixedSize_Source
        {
            get { return GetSource_(CardView.MinFixedSizeProperty); }
            set { SetSource(CardView.MinFixedSizeProperty, value); }
        }
        /// <summary>
        /// Obsolete makes each use site raise a compiler warning that points to
        /// DataControlBase.SelectionMode. EditorBrowsable Never hides the member from code
        /// completion, and Browsable(false) hides it from a property grid. The member still
        /// compiles and still writes CardView.MultiSelectModeProperty, so styles that set it keep
        /// building while new code is steered to the other property.
        /// </summary>
        [System.Obsolete("Use the DataControlBase.SelectionMode property instead")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(CardView), "MultiSelectMode")]
        [System.ComponentModel.Category("Options Selection")]
        public CardViewSelectMode MultiSelectMode
        {
            get { return GetValue<CardViewSelectMode>(CardView.MultiSelectModeProperty, typeof(CardView)); }
            set { SetValue(CardView.MultiSelectModeProperty, value); }
        }
        /// <summary>
        /// The _Source twin carries the same set of obsolete attributes, so neither route to
        /// MultiSelectModeProperty is offered in tooling.
        /// </summary>
        [System.Obsolete("Use the DataControlBase.SelectionMode property instead")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        [DXTypedStyleDescription(typeof(CardView), "MultiSelectMode")]
        [System.ComponentModel.Category("Options Selection")]
        public System.Windows.Markup.MarkupExtension MultiSelectMode_Source
        {
            get { return GetSource_(CardView.MultiSelectModeProperty); }
            set { SetSource(CardView.MultiSelectModeProperty, value); }
        }
        /// <summary>
        /// The Print members form a parallel set under Appearance Print. It covers card, header,
        /// row, row indent, item and content templates, plus a margin and a column count, each
        /// under its own key and apart from on-screen members such as CardTemplate and CardMargin.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "PrintAutoCardWidth")]
        [System.ComponentModel.Category("Appearance Print")]
        public bool PrintAutoCardWidth
        {
            get { return GetValue<bool>(CardView.PrintAutoCardWidthProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintAutoCardWidthProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintAutoCardWidth")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintAutoCardWidth_Source
        {
            get { return GetSource_(CardView.PrintAutoCardWidthProperty); }
            set { SetSource(CardView.PrintAutoCardWidthProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardContentTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardContentTemplate
        {
            // Each print template is a DataTemplate under its own key. Replacing PrintCardTemplate
            // leaves PrintCardContentTemplate, PrintCardHeaderTemplate and the print row templates
            // as they were.
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardContentTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardContentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardContentTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardContentTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardContentTemplateProperty); }
            set { SetSource(CardView.PrintCardContentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardHeaderTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardHeaderTemplate
        {
            // PrintCardHeaderTemplate has no print selector member in this class, so the print
            // header is set only through this template and its _Source twin.
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardHeaderTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardHeaderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardHeaderTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardHeaderTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardHeaderTemplateProperty); }
            set { SetSource(CardView.PrintCardHeaderTemplateProperty, value); }
        }
        /// <summary>
        /// PrintCardMargin is separate from CardMargin: setting one does not touch the other's key,
        /// so screen and print margins can differ.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "PrintCardMargin")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Thickness PrintCardMargin
        {
            get { return GetValue<System.Windows.Thickness>(CardView.PrintCardMarginProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardMarginProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardMargin")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardMargin_Source
        {
            get { return GetSource_(CardView.PrintCardMarginProperty); }
            set { SetSource(CardView.PrintCardMarginProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardRowIndentTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardRowIndentTemplate
        {
            // PrintCardRowIndentTemplate is also a DataTemplate, not a size, so the indent is
            // given as a template rather than as a number.
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardRowIndentTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardRowIndentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardRowIndentTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardRowIndentTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardRowIndentTemplateProperty); }
            set { SetSource(CardView.PrintCardRowIndentTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardRowTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardRowTemplate
        {
            // Likewise, this class has no selector for the print row template, unlike
            // CardRowTemplate on screen.
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardRowTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardRowTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardRowTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardRowTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardRowTemplateProperty); }
            set { SetSource(CardView.PrintCardRowTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardTemplate
        {
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardTemplateProperty); }
            set { SetSource(CardView.PrintCardTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardViewItemTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.DataTemplate PrintCardViewItemTemplate
        {
            // PrintCardViewItemTemplate is a DataTemplate like the other print templates. Its
            // accessors follow the same pattern: a key-only write and a key-plus-type read.
            get { return GetValue<System.Windows.DataTemplate>(CardView.PrintCardViewItemTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintCardViewItemTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintCardViewItemTemplate")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintCardViewItemTemplate_Source
        {
            get { return GetSource_(CardView.PrintCardViewItemTemplateProperty); }
            set { SetSource(CardView.PrintCardViewItemTemplateProperty, value); }
        }
        /// <summary>
        /// PrintMaximumCardColumns gets the same unchecked int handling as MaxCardCountInRow: a
        /// zero or negative column count is forwarded to SetValue as given.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "PrintMaximumCardColumns")]
        [System.ComponentModel.Category("Appearance Print")]
        public int PrintMaximumCardColumns
        {
            get { return GetValue<int>(CardView.PrintMaximumCardColumnsProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintMaximumCardColumnsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintMaximumCardColumns")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintMaximumCardColumns_Source
        {
            get { return GetSource_(CardView.PrintMaximumCardColumnsProperty); }
            set { SetSource(CardView.PrintMaximumCardColumnsProperty, value); }
        }
        /// <summary>
        /// This Style key belongs to the print set and is independent of the on-screen
        /// SeparatorTemplate and SeparatorThickness members.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "PrintTotalSummarySeparatorStyle")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Style PrintTotalSummarySeparatorStyle
        {
            get { return GetValue<System.Windows.Style>(CardView.PrintTotalSummarySeparatorStyleProperty, typeof(CardView)); }
            set { SetValue(CardView.PrintTotalSummarySeparatorStyleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "PrintTotalSummarySeparatorStyle")]
        [System.ComponentModel.Category("Appearance Print")]
        public System.Windows.Markup.MarkupExtension PrintTotalSummarySeparatorStyle_Source
        {
            get { return GetSource_(CardView.PrintTotalSummarySeparatorStyleProperty); }
            set { SetSource(CardView.PrintTotalSummarySeparatorStyleProperty, value); }
        }
        /// <summary>
        /// ScrollMode is the only pair in the Options View category, and its value type is the Grid
        /// ScrollMode enum.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "ScrollMode")]
        [System.ComponentModel.Category("Options View")]
        public DevExpress.Xpf.Grid.ScrollMode ScrollMode
        {
            get { return GetValue<DevExpress.Xpf.Grid.ScrollMode>(CardView.ScrollModeProperty, typeof(CardView)); }
            set { SetValue(CardView.ScrollModeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "ScrollMode")]
        [System.ComponentModel.Category("Options View")]
        public System.Windows.Markup.MarkupExtension ScrollMode_Source
        {
            get { return GetSource_(CardView.ScrollModeProperty); }
            set { SetSource(CardView.ScrollModeProperty, value); }
        }
        /// <summary>
        /// SeparatorTemplate and SeparatorThickness sit under Options Card, not Appearance, even
        /// though one holds a DataTemplate. The category only affects grouping in a property grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "SeparatorTemplate")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.DataTemplate SeparatorTemplate
        {
            get { return GetValue<System.Windows.DataTemplate>(CardView.SeparatorTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.SeparatorTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "SeparatorTemplate")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension SeparatorTemplate_Source
        {
            get { return GetSource_(CardView.SeparatorTemplateProperty); }
            set { SetSource(CardView.SeparatorTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "SeparatorThickness")]
        [System.ComponentModel.Category("Options Card")]
        public double SeparatorThickness
        {
            // SeparatorThickness is a single double, not a Thickness, so it carries one size
            // rather than four edges. As with the other doubles, any value is passed on unchecked.
            get { return GetValue<double>(CardView.SeparatorThicknessProperty, typeof(CardView)); }
            set { SetValue(CardView.SeparatorThicknessProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "SeparatorThickness")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension SeparatorThickness_Source
        {
            get { return GetSource_(CardView.SeparatorThicknessProperty); }
            set { SetSource(CardView.SeparatorThicknessProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "ShowCardExpandButton")]
        [System.ComponentModel.Category("Options Card")]
        public bool ShowCardExpandButton
        {
            // ShowCardExpandButton is typed bool, not bool?, so callers of this getter always
            // receive true or false and cannot observe an unset state through it.
            get { return GetValue<bool>(CardView.ShowCardExpandButtonProperty, typeof(CardView)); }
            set { SetValue(CardView.ShowCardExpandButtonProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "ShowCardExpandButton")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension ShowCardExpandButton_Source
        {
            get { return GetSource_(CardView.ShowCardExpandButtonProperty); }
            set { SetSource(CardView.ShowCardExpandButtonProperty, value); }
        }
        /// <summary>
        /// The value type is nullable UseCardLightweightTemplates, so null is a legal assignment
        /// and is passed to SetValue like any other value. The getter's return type also admits
        /// null, so readers must handle it, for example with ?? or HasValue.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "UseLightweightTemplates")]
        [System.ComponentModel.Category("Options Card")]
        public DevExpress.Xpf.Grid.UseCardLightweightTemplates? UseLightweightTemplates
        {
            // GetValue is asked for the nullable type itself, UseCardLightweightTemplates?, so the
            // getter's declared result can be null rather than a default enum member.
            get { return GetValue<DevExpress.Xpf.Grid.UseCardLightweightTemplates?>(CardView.UseLightweightTemplatesProperty, typeof(CardView)); }
            set { SetValue(CardView.UseLightweightTemplatesProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "UseLightweightTemplates")]
        [System.ComponentModel.Category("Options Card")]
        public System.Windows.Markup.MarkupExtension UseLightweightTemplates_Source
        {
            get { return GetSource_(CardView.UseLightweightTemplatesProperty); }
            // The _Source twin is an untyped MarkupExtension, so the nullable distinction above
            // does not apply to it; GetSource_ yields the extension object, not an enum.
            set { SetSource(CardView.UseLightweightTemplatesProperty, value); }
        }
        /// <summary>
        /// VerticalFocusedGroupRowBorderTemplate is the third ControlTemplate member, in the same
        /// Appearance category as the focused card and cell border templates.
        /// </summary>
        [DXTypedStyleDescription(typeof(CardView), "VerticalFocusedGroupRowBorderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Controls.ControlTemplate VerticalFocusedGroupRowBorderTemplate
        {
            get { return GetValue<System.Windows.Controls.ControlTemplate>(CardView.VerticalFocusedGroupRowBorderTemplateProperty, typeof(CardView)); }
            set { SetValue(CardView.VerticalFocusedGroupRowBorderTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(CardView), "VerticalFocusedGroupRowBorderTemplate")]
        [System.ComponentModel.Category("Appearance ")]
        public System.Windows.Markup.MarkupExtension VerticalFocusedGroupRowBorderTemplate_Source
        {
            get { return GetSource_(CardView.VerticalFocusedGroupRowBorderTemplateProperty); }
            set { SetSource(CardView.VerticalFocusedGroupRowBorderTemplateProperty, value); }
        }

#pragma warning restore 0169, 1591, 3008, 3009        
    }
}
