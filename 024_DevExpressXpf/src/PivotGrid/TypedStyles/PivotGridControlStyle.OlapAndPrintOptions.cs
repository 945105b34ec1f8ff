/*
 * Exposes PivotGridControl dependency properties as strongly typed CLR properties on a style
 * object. They cover OLAP data options, prefiltering, conditional-format collections, print
 * brushes, print templates and print layout flags. Each typed property is a pass-through: its
 * getter calls GetValue<T> with the control's dependency property field and
 * typeof(PivotGridControl), and its setter hands the value to SetValue under that same field. The
 * companion _Source properties take a MarkupExtension instead and route it through GetSource_ and
 * SetSource, again keyed by that field. No field is declared here, and no call order is imposed; a
 * value property and its _Source twin are linked only by the dependency property key they share.
 */
using System.Windows;
using System.Windows.Controls.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.Core.ConditionalFormatting;
using DevExpress.Xpf.PivotGrid;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel;
namespace DevExpress.Xpf.PivotGrid.TypedStyles {
    public partial class PivotGridControlStyle : ControlStyle {
        /// <summary>
        /// Markup-extension entry point for MergeColumnFieldValuesProperty. A XAML setter such as
        /// MergeColumnFieldValues_Source="{StaticResource Key}" arrives here as a MarkupExtension
        /// and is passed unchanged to SetSource. Reading the property back goes through GetSource_
        /// on the same key.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MergeColumnFieldValues")]
        [Category("Print Options")]
        public MarkupExtension MergeColumnFieldValues_Source { get { return GetSource_(PivotGridControl.MergeColumnFieldValuesProperty); } set { SetSource(PivotGridControl.MergeColumnFieldValuesProperty, value); } }
        /// <summary>
        /// The GetValue&lt;bool&gt; call fixes the type the style reads back under
        /// MergeRowFieldValuesProperty. Assigning true traces straight to
        /// SetValue(PivotGridControl.MergeRowFieldValuesProperty, true). The Print Options category
        /// groups this flag with the other print flags in a designer property grid.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MergeRowFieldValues")]
        [Category("Print Options")]
        public bool MergeRowFieldValues { get { return this.GetValue<bool>(PivotGridControl.MergeRowFieldValuesProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.MergeRowFieldValuesProperty, value); } }
        /// <summary>
        /// Shares both the dependency property and the description name "MergeRowFieldValues" with
        /// the bool property above. Designer tooling therefore shows one description for both the
        /// plain value and the markup-extension form, and both forms address
        /// MergeRowFieldValuesProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MergeRowFieldValues")]
        [Category("Print Options")]
        public MarkupExtension MergeRowFieldValues_Source { get { return GetSource_(PivotGridControl.MergeRowFieldValuesProperty); } set { SetSource(PivotGridControl.MergeRowFieldValuesProperty, value); } }
        /// <summary>
        /// The integer passes straight through, so setting 5 calls
        /// SetValue(PivotGridControl.MRUFilterListCountProperty, 5). This wrapper makes no range
        /// check, so a zero or negative count reaches SetValue unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MRUFilterListCount")]
        [Category("Behavior Options")]
        public int MRUFilterListCount { get { return this.GetValue<int>(PivotGridControl.MRUFilterListCountProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.MRUFilterListCountProperty, value); } }
        /// <summary>
        /// Lets the count come from a markup extension, such as a Binding to a view-model number,
        /// instead of a literal. SetSource receives the extension object itself, not a number it
        /// would later produce.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "MRUFilterListCount")]
        [Category("Behavior Options")]
        public MarkupExtension MRUFilterListCount_Source { get { return GetSource_(PivotGridControl.MRUFilterListCountProperty); } set { SetSource(PivotGridControl.MRUFilterListCountProperty, value); } }
        /// <summary>
        /// The connection string goes to SetValue exactly as given. Null or an empty string is
        /// forwarded unchanged, because the wrapper does no validation, trimming or parsing.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapConnectionString")]
        [Category("Data")]
        public string OlapConnectionString { get { return this.GetValue<string>(PivotGridControl.OlapConnectionStringProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.OlapConnectionStringProperty, value); } }
        /// <summary>
        /// With this form, a resource lookup or Binding can supply the connection string instead of
        /// a literal in the style. The extension is stored through SetSource under
        /// OlapConnectionStringProperty, the key the string property above also writes.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapConnectionString")]
        [Category("Data")]
        public MarkupExtension OlapConnectionString_Source { get { return GetSource_(PivotGridControl.OlapConnectionStringProperty); } set { SetSource(PivotGridControl.OlapConnectionStringProperty, value); } }
        /// <summary>
        /// The property and its type share the name OlapDataProvider. Inside the getter, the
        /// generic argument of GetValue&lt;OlapDataProvider&gt; resolves to the type, as C# permits
        /// for a member named after its own type.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDataProvider")]
        [Category("Data")]
        public OlapDataProvider OlapDataProvider { get { return this.GetValue<OlapDataProvider>(PivotGridControl.OlapDataProviderProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.OlapDataProviderProperty, value); } }
        /// <summary>
        /// Markup-extension twin of OlapDataProvider, keyed by OlapDataProviderProperty. A
        /// StaticResource or Binding can pick the provider value instead of a literal enum-style
        /// entry in the style.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDataProvider")]
        [Category("Data")]
        public MarkupExtension OlapDataProvider_Source { get { return GetSource_(PivotGridControl.OlapDataProviderProperty); } set { SetSource(PivotGridControl.OlapDataProviderProperty, value); } }
        /// <summary>
        /// Relays a PivotDefaultMemberFields value to OlapDefaultMemberFieldsProperty through the
        /// same GetValue/SetValue pair every typed property here uses. typeof(PivotGridControl) is
        /// passed as the owner-type argument.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDefaultMemberFields")]
        [Category("Data")]
        public PivotDefaultMemberFields OlapDefaultMemberFields { get { return this.GetValue<PivotDefaultMemberFields>(PivotGridControl.OlapDefaultMemberFieldsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.OlapDefaultMemberFieldsProperty, value); } }
        /// <summary>
        /// Extension form of OlapDefaultMemberFields. GetSource_ and SetSource are called with
        /// OlapDefaultMemberFieldsProperty, so this form and the typed property address one
        /// dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapDefaultMemberFields")]
        [Category("Data")]
        public MarkupExtension OlapDefaultMemberFields_Source { get { return GetSource_(PivotGridControl.OlapDefaultMemberFieldsProperty); } set { SetSource(PivotGridControl.OlapDefaultMemberFieldsProperty, value); } }
        /// <summary>
        /// A plain bool flag under the Data category. Assigning false traces to
        /// SetValue(PivotGridControl.OlapFilterByUniqueNameProperty, false), with no other logic
        /// run in this wrapper.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapFilterByUniqueName")]
        [Category("Data")]
        public bool OlapFilterByUniqueName { get { return this.GetValue<bool>(PivotGridControl.OlapFilterByUniqueNameProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.OlapFilterByUniqueNameProperty, value); } }
        /// <summary>
        /// Accepts a MarkupExtension for OlapFilterByUniqueNameProperty, so the flag can be bound
        /// or pulled from a resource instead of written as True or False in XAML.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapFilterByUniqueName")]
        [Category("Data")]
        public MarkupExtension OlapFilterByUniqueName_Source { get { return GetSource_(PivotGridControl.OlapFilterByUniqueNameProperty); } set { SetSource(PivotGridControl.OlapFilterByUniqueNameProperty, value); } }
        /// <summary>
        /// A bool forwarded to OlapServerDefinedDrillDownColumnsProperty. The getter reads it back
        /// with GetValue&lt;bool&gt; and the PivotGridControl owner type, like the other flags in
        /// this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapServerDefinedDrillDownColumns")]
        [Category("Data")]
        public bool OlapServerDefinedDrillDownColumns { get { return this.GetValue<bool>(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty, value); } }
        /// <summary>
        /// Markup-extension form for OlapServerDefinedDrillDownColumnsProperty. Its description
        /// attribute repeats the typed property's name, so both entries carry the same designer
        /// text.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "OlapServerDefinedDrillDownColumns")]
        [Category("Data")]
        public MarkupExtension OlapServerDefinedDrillDownColumns_Source { get { return GetSource_(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty); } set { SetSource(PivotGridControl.OlapServerDefinedDrillDownColumnsProperty, value); } }
        /// <summary>
        /// Assigning replaces the whole FormatInfoCollection under
        /// PredefinedColorScaleFormatsProperty in one SetValue call. The wrapper offers no per-item
        /// add or remove; item changes act on the collection object the getter returns.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedColorScaleFormats")]
        [Category("Conditional Formatting")]
        public FormatInfoCollection PredefinedColorScaleFormats { get { return this.GetValue<FormatInfoCollection>(PivotGridControl.PredefinedColorScaleFormatsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PredefinedColorScaleFormatsProperty, value); } }
        /// <summary>
        /// Lets a resource or Binding supply the whole color-scale collection through SetSource.
        /// This suits a format list that several styles reuse.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedColorScaleFormats")]
        [Category("Conditional Formatting")]
        public MarkupExtension PredefinedColorScaleFormats_Source { get { return GetSource_(PivotGridControl.PredefinedColorScaleFormatsProperty); } set { SetSource(PivotGridControl.PredefinedColorScaleFormatsProperty, value); } }
        /// <summary>
        /// Same collection pattern as the color-scale formats, but keyed by
        /// PredefinedDataBarFormatsProperty. The two collections are separate dependency
        /// properties, and setting one does not touch the other here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedDataBarFormats")]
        [Category("Conditional Formatting")]
        public FormatInfoCollection PredefinedDataBarFormats { get { return this.GetValue<FormatInfoCollection>(PivotGridControl.PredefinedDataBarFormatsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PredefinedDataBarFormatsProperty, value); } }
        /// <summary>
        /// Extension form for PredefinedDataBarFormatsProperty, read back via GetSource_.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedDataBarFormats")]
        [Category("Conditional Formatting")]
        public MarkupExtension PredefinedDataBarFormats_Source { get { return GetSource_(PivotGridControl.PredefinedDataBarFormatsProperty); } set { SetSource(PivotGridControl.PredefinedDataBarFormatsProperty, value); } }
        /// <summary>
        /// A general FormatInfoCollection under PredefinedFormatsProperty, kept apart from the
        /// color-scale, data-bar and icon-set collections. This wrapper neither merges nor checks
        /// it against those three.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedFormats")]
        [Category("Conditional Formatting")]
        public FormatInfoCollection PredefinedFormats { get { return this.GetValue<FormatInfoCollection>(PivotGridControl.PredefinedFormatsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PredefinedFormatsProperty, value); } }
        /// <summary>
        /// Extension form for PredefinedFormatsProperty. A shared resource holding the collection
        /// can be referenced here instead of declaring the items inline.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedFormats")]
        [Category("Conditional Formatting")]
        public MarkupExtension PredefinedFormats_Source { get { return GetSource_(PivotGridControl.PredefinedFormatsProperty); } set { SetSource(PivotGridControl.PredefinedFormatsProperty, value); } }
        /// <summary>
        /// FormatInfoCollection for icon sets, forwarded whole to PredefinedIconSetFormatsProperty
        /// through SetValue and read back typed through GetValue&lt;FormatInfoCollection&gt;.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedIconSetFormats")]
        [Category("Conditional Formatting")]
        public FormatInfoCollection PredefinedIconSetFormats { get { return this.GetValue<FormatInfoCollection>(PivotGridControl.PredefinedIconSetFormatsProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PredefinedIconSetFormatsProperty, value); } }
        /// <summary>
        /// Extension form for PredefinedIconSetFormatsProperty; the MarkupExtension goes to
        /// SetSource unchanged.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PredefinedIconSetFormats")]
        [Category("Conditional Formatting")]
        public MarkupExtension PredefinedIconSetFormats_Source { get { return GetSource_(PivotGridControl.PredefinedIconSetFormatsProperty); } set { SetSource(PivotGridControl.PredefinedIconSetFormatsProperty, value); } }
        /// <summary>
        /// Browsable(false) hides this CriteriaOperator property from designer property grids, but
        /// it stays usable from code and XAML. The getter and setter still go through
        /// PrefilterCriteriaProperty like the rest of this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterCriteria")]
        [Category("Data")]
        [Browsable(false)]
        public DevExpress.Data.Filtering.CriteriaOperator PrefilterCriteria { get { return this.GetValue<DevExpress.Data.Filtering.CriteriaOperator>(PivotGridControl.PrefilterCriteriaProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrefilterCriteriaProperty, value); } }
        /// <summary>
        /// Also marked Browsable(false), so the markup-extension form is hidden alongside the typed
        /// PrefilterCriteria. Both are keyed by PrefilterCriteriaProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterCriteria")]
        [Category("Data")]
        [Browsable(false)]
        public MarkupExtension PrefilterCriteria_Source { get { return GetSource_(PivotGridControl.PrefilterCriteriaProperty); } set { SetSource(PivotGridControl.PrefilterCriteriaProperty, value); } }
        /// <summary>
        /// Unlike PrefilterCriteria, this text form of the prefilter stays visible in designers. It
        /// writes only to PrefilterStringProperty; this wrapper neither parses the text nor touches
        /// PrefilterCriteriaProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterString")]
        [Category("Data")]
        public string PrefilterString { get { return this.GetValue<string>(PivotGridControl.PrefilterStringProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrefilterStringProperty, value); } }
        /// <summary>
        /// Extension form for PrefilterStringProperty, so the filter text can be bound, for example
        /// to a string a view model builds at run time.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrefilterString")]
        [Category("Data")]
        public MarkupExtension PrefilterString_Source { get { return GetSource_(PivotGridControl.PrefilterStringProperty); } set { SetSource(PivotGridControl.PrefilterStringProperty, value); } }
        /// <summary>
        /// The property is typed to the abstract System.Windows.Media.Brush base, so any subclass
        /// is accepted, for example a SolidColorBrush or a LinearGradientBrush. The setter hands it
        /// to PrintCellBackgroundProperty. The Brushes category groups the four print brushes.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellBackground")]
        [Category("Brushes")]
        public System.Windows.Media.Brush PrintCellBackground { get { return this.GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintCellBackgroundProperty, value); } }
        /// <summary>
        /// Lets PrintCellBackground come from a brush resource, so one brush definition can be
        /// shared through StaticResource or DynamicResource.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellBackground")]
        [Category("Brushes")]
        public MarkupExtension PrintCellBackground_Source { get { return GetSource_(PivotGridControl.PrintCellBackgroundProperty); } set { SetSource(PivotGridControl.PrintCellBackgroundProperty, value); } }
        /// <summary>
        /// Foreground brush for printed cells, forwarded to PrintCellForegroundProperty. This
        /// property is independent of the background brush above, so each can be set without the
        /// other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellForeground")]
        [Category("Brushes")]
        public System.Windows.Media.Brush PrintCellForeground { get { return this.GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintCellForegroundProperty, value); } }
        /// <summary>
        /// Extension form for PrintCellForegroundProperty, read back through GetSource_.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellForeground")]
        [Category("Brushes")]
        public MarkupExtension PrintCellForeground_Source { get { return GetSource_(PivotGridControl.PrintCellForegroundProperty); } set { SetSource(PivotGridControl.PrintCellForegroundProperty, value); } }
        /// <summary>
        /// Brush for printed total cells, kept as its own key, PrintCellTotalBackgroundProperty,
        /// apart from the ordinary cell background. Totals and regular cells can therefore be
        /// colored separately.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalBackground")]
        [Category("Brushes")]
        public System.Windows.Media.Brush PrintCellTotalBackground { get { return this.GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellTotalBackgroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintCellTotalBackgroundProperty, value); } }
        /// <summary>
        /// Extension form for PrintCellTotalBackgroundProperty; a brush resource reference passes
        /// to SetSource unevaluated.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalBackground")]
        [Category("Brushes")]
        public MarkupExtension PrintCellTotalBackground_Source { get { return GetSource_(PivotGridControl.PrintCellTotalBackgroundProperty); } set { SetSource(PivotGridControl.PrintCellTotalBackgroundProperty, value); } }
        /// <summary>
        /// Foreground brush for printed total cells under PrintCellTotalForegroundProperty. It
        /// completes the set of four print brushes: cell and total, background and foreground.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalForeground")]
        [Category("Brushes")]
        public System.Windows.Media.Brush PrintCellTotalForeground { get { return this.GetValue<System.Windows.Media.Brush>(PivotGridControl.PrintCellTotalForegroundProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintCellTotalForegroundProperty, value); } }
        /// <summary>
        /// Extension form for PrintCellTotalForegroundProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintCellTotalForeground")]
        [Category("Brushes")]
        public MarkupExtension PrintCellTotalForeground_Source { get { return GetSource_(PivotGridControl.PrintCellTotalForegroundProperty); } set { SetSource(PivotGridControl.PrintCellTotalForegroundProperty, value); } }
        /// <summary>
        /// A bool print flag. Setting false calls
        /// SetValue(PivotGridControl.PrintColumnHeadersProperty, false), and the getter returns
        /// whatever GetValue&lt;bool&gt; yields for that key.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintColumnHeaders")]
        [Category("Print Options")]
        public bool PrintColumnHeaders { get { return this.GetValue<bool>(PivotGridControl.PrintColumnHeadersProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintColumnHeadersProperty, value); } }
        /// <summary>
        /// Extension form for PrintColumnHeadersProperty, so the flag can follow a bound setting
        /// instead of a fixed value.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintColumnHeaders")]
        [Category("Print Options")]
        public MarkupExtension PrintColumnHeaders_Source { get { return GetSource_(PivotGridControl.PrintColumnHeadersProperty); } set { SetSource(PivotGridControl.PrintColumnHeadersProperty, value); } }
        /// <summary>
        /// A bool print flag forwarded to PrintDataHeadersProperty. It sits beside the column and
        /// filter header flags, but each is a separate dependency property.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintDataHeaders")]
        [Category("Print Options")]
        public bool PrintDataHeaders { get { return this.GetValue<bool>(PivotGridControl.PrintDataHeadersProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintDataHeadersProperty, value); } }
        /// <summary>
        /// Extension form for PrintDataHeadersProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintDataHeaders")]
        [Category("Print Options")]
        public MarkupExtension PrintDataHeaders_Source { get { return GetSource_(PivotGridControl.PrintDataHeadersProperty); } set { SetSource(PivotGridControl.PrintDataHeadersProperty, value); } }
        /// <summary>
        /// DataTemplate for printed KPI field cells under PrintFieldCellKpiTemplateProperty. The
        /// template and its selector below are separate keys, and this wrapper does not choose
        /// between them.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplate")]
        [Category("Print Templates")]
        public System.Windows.DataTemplate PrintFieldCellKpiTemplate { get { return this.GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldCellKpiTemplateProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldCellKpiTemplateProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldCellKpiTemplateProperty, typically a StaticResource naming
        /// a DataTemplate defined elsewhere in resources.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplate")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldCellKpiTemplate_Source { get { return GetSource_(PivotGridControl.PrintFieldCellKpiTemplateProperty); } set { SetSource(PivotGridControl.PrintFieldCellKpiTemplateProperty, value); } }
        /// <summary>
        /// Any System.Windows.Controls.DataTemplateSelector subclass can be assigned here. It is
        /// stored under PrintFieldCellKpiTemplateSelectorProperty, apart from the fixed KPI
        /// template.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplateSelector")]
        [Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldCellKpiTemplateSelector { get { return this.GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldCellKpiTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellKpiTemplateSelector")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldCellKpiTemplateSelector_Source { get { return GetSource_(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty); } set { SetSource(PivotGridControl.PrintFieldCellKpiTemplateSelectorProperty, value); } }
        /// <summary>
        /// DataTemplate for printed field cells, forwarded to PrintFieldCellTemplateProperty. It is
        /// distinct from the KPI cell template, so plain and KPI cells can be templated
        /// independently.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplate")]
        [Category("Print Templates")]
        public System.Windows.DataTemplate PrintFieldCellTemplate { get { return this.GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldCellTemplateProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldCellTemplateProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldCellTemplateProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplate")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldCellTemplate_Source { get { return GetSource_(PivotGridControl.PrintFieldCellTemplateProperty); } set { SetSource(PivotGridControl.PrintFieldCellTemplateProperty, value); } }
        /// <summary>
        /// Selector counterpart of PrintFieldCellTemplate, stored under
        /// PrintFieldCellTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplateSelector")]
        [Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldCellTemplateSelector { get { return this.GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldCellTemplateSelectorProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldCellTemplateSelectorProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldCellTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldCellTemplateSelector")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldCellTemplateSelector_Source { get { return GetSource_(PivotGridControl.PrintFieldCellTemplateSelectorProperty); } set { SetSource(PivotGridControl.PrintFieldCellTemplateSelectorProperty, value); } }
        /// <summary>
        /// DataTemplate for printed field headers under PrintFieldHeaderTemplateProperty. It
        /// belongs to the Print Templates category with the other template and selector pairs.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplate")]
        [Category("Print Templates")]
        public System.Windows.DataTemplate PrintFieldHeaderTemplate { get { return this.GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldHeaderTemplateProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldHeaderTemplateProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldHeaderTemplateProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplate")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldHeaderTemplate_Source { get { return GetSource_(PivotGridControl.PrintFieldHeaderTemplateProperty); } set { SetSource(PivotGridControl.PrintFieldHeaderTemplateProperty, value); } }
        /// <summary>
        /// Selector counterpart for printed field headers, forwarded to
        /// PrintFieldHeaderTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplateSelector")]
        [Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldHeaderTemplateSelector { get { return this.GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldHeaderTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldHeaderTemplateSelector")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldHeaderTemplateSelector_Source { get { return GetSource_(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty); } set { SetSource(PivotGridControl.PrintFieldHeaderTemplateSelectorProperty, value); } }
        /// <summary>
        /// DataTemplate for printed field values under PrintFieldValueTemplateProperty. This is the
        /// last template and selector pair in the class, following the pattern of the pairs above.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplate")]
        [Category("Print Templates")]
        public System.Windows.DataTemplate PrintFieldValueTemplate { get { return this.GetValue<System.Windows.DataTemplate>(PivotGridControl.PrintFieldValueTemplateProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldValueTemplateProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldValueTemplateProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplate")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldValueTemplate_Source { get { return GetSource_(PivotGridControl.PrintFieldValueTemplateProperty); } set { SetSource(PivotGridControl.PrintFieldValueTemplateProperty, value); } }
        /// <summary>
        /// Selector counterpart for printed field values, stored under
        /// PrintFieldValueTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplateSelector")]
        [Category("Print Templates")]
        public System.Windows.Controls.DataTemplateSelector PrintFieldValueTemplateSelector { get { return this.GetValue<System.Windows.Controls.DataTemplateSelector>(PivotGridControl.PrintFieldValueTemplateSelectorProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFieldValueTemplateSelectorProperty, value); } }
        /// <summary>
        /// Extension form for PrintFieldValueTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFieldValueTemplateSelector")]
        [Category("Print Templates")]
        public MarkupExtension PrintFieldValueTemplateSelector_Source { get { return GetSource_(PivotGridControl.PrintFieldValueTemplateSelectorProperty); } set { SetSource(PivotGridControl.PrintFieldValueTemplateSelectorProperty, value); } }
        /// <summary>
        /// A bool print flag forwarded to PrintFilterHeadersProperty, read back through
        /// GetValue&lt;bool&gt;.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFilterHeaders")]
        [Category("Print Options")]
        public bool PrintFilterHeaders { get { return this.GetValue<bool>(PivotGridControl.PrintFilterHeadersProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintFilterHeadersProperty, value); } }
        /// <summary>
        /// Extension form for PrintFilterHeadersProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintFilterHeaders")]
        [Category("Print Options")]
        public MarkupExtension PrintFilterHeaders_Source { get { return GetSource_(PivotGridControl.PrintFilterHeadersProperty); } set { SetSource(PivotGridControl.PrintFilterHeadersProperty, value); } }
        /// <summary>
        /// A bool print flag under PrintHeadersOnEveryPageProperty. Like every print flag here, it
        /// is a direct pass-through with no dependency on the other header flags.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHeadersOnEveryPage")]
        [Category("Print Options")]
        public bool PrintHeadersOnEveryPage { get { return this.GetValue<bool>(PivotGridControl.PrintHeadersOnEveryPageProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintHeadersOnEveryPageProperty, value); } }
        /// <summary>
        /// Extension form for PrintHeadersOnEveryPageProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHeadersOnEveryPage")]
        [Category("Print Options")]
        public MarkupExtension PrintHeadersOnEveryPage_Source { get { return GetSource_(PivotGridControl.PrintHeadersOnEveryPageProperty); } set { SetSource(PivotGridControl.PrintHeadersOnEveryPageProperty, value); } }
        /// <summary>
        /// A bool print flag forwarded to PrintHorzLinesProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHorzLines")]
        [Category("Print Options")]
        public bool PrintHorzLines { get { return this.GetValue<bool>(PivotGridControl.PrintHorzLinesProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintHorzLinesProperty, value); } }
        /// <summary>
        /// Extension form for PrintHorzLinesProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintHorzLines")]
        [Category("Print Options")]
        public MarkupExtension PrintHorzLines_Source { get { return GetSource_(PivotGridControl.PrintHorzLinesProperty); } set { SetSource(PivotGridControl.PrintHorzLinesProperty, value); } }
        /// <summary>
        /// A bool print flag forwarded to PrintInsertPageBreaksProperty, using the same
        /// GetValue&lt;bool&gt; and SetValue pass-through as the other Print Options flags.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintInsertPageBreaks")]
        [Category("Print Options")]
        public bool PrintInsertPageBreaks { get { return this.GetValue<bool>(PivotGridControl.PrintInsertPageBreaksProperty, typeof(PivotGridControl)); } set { SetValue(PivotGridControl.PrintInsertPageBreaksProperty, value); } }
    }
}
