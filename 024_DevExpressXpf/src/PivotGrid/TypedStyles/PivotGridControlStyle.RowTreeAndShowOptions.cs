/*
 * Exposes PivotGridControl's print, brush, template, row-tree, scrolling, selection and show/hide
 * settings as strongly typed CLR properties on a style object, so they can be set from XAML or a
 * property designer. Most settings come as a pair: a typed property that reads through GetValue<T>
 * and writes through SetValue, and a MarkupExtension twin ending in _Source that reads through
 * GetSource_ and writes through SetSource. Both members of a pair pass the same PivotGridControl
 * dependency property as their key. The attributes on each member give a designer category and
 * name the matching PivotGridControl property.
 */
namespace DevExpress.Xpf.PivotGrid.TypedStyles {
    using System.Windows;
    using System.Windows.Markup;
    using System.ComponentModel;
    using System.Windows.Media;
    using System.Windows.Controls;
    using System.Windows.Controls.TypedStyles;
    using DevExpress.Xpf.TypedStyles;
    using DevExpress.Xpf.PivotGrid.Printing;

    
    public partial class PivotGridControlStyle : ControlStyle {
        
        /// <summary>
        /// CategoryAttribute from System.ComponentModel groups members in a property grid by this
        /// exact string, so a new print setting should reuse the spelling "Print Options" to land
        /// in the same group. The _Source members are typed as MarkupExtension, which lets XAML
        /// assign a Binding, StaticResource or DynamicResource instead of a literal value.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintInsertPageBreaks")]
        public MarkupExtension PrintInsertPageBreaks_Source{
            // GetSource_ takes only the dependency property, while the typed getters also pass
            // typeof(PivotGridControl); the getter returns whatever GetSource_ yields for this
            // key, with no conversion here.
            get { return GetSource_(PivotGridControl.PrintInsertPageBreaksProperty); }
            // The value goes to SetSource unchecked; the key must stay the same dependency
            // property the typed twin uses, otherwise the two members of the pair would address
            // different settings.
            set{ SetSource(PivotGridControl.PrintInsertPageBreaksProperty, value); }
        }
        
        /// <summary>
        /// The description names the control property, not the CLR member, which is why the typed
        /// member and its _Source twin below carry the same "PrintLayoutMode" string.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintLayoutMode")]
        public PrintLayoutMode PrintLayoutMode{
            // The type argument fixes the getter's static return type; when editing, keep it equal
            // to the type of the property declared here, since the compiler cannot relate it to
            // the dependency property's registered value type.
            get { return this.GetValue<PrintLayoutMode>(PivotGridControl.PrintLayoutModeProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintLayoutModeProperty, value); }
        }
        
        /// <summary>
        /// Same key and same description string as the typed PrintLayoutMode above; only the read
        /// and write route differs.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintLayoutMode")]
        public MarkupExtension PrintLayoutMode_Source{
            get { return GetSource_(PivotGridControl.PrintLayoutModeProperty); }
            set{ SetSource(PivotGridControl.PrintLayoutModeProperty, value); }
        }
        
        /// <summary>
        /// Typed as a plain bool, so the typed getter can only report true or false; a binding or
        /// resource reference for this setting has to go through PrintRowHeaders_Source.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintRowHeaders")]
        public bool PrintRowHeaders{
            // GetValue<bool> returns a non-nullable bool, so any "not set" state is not visible
            // through this getter.
            get { return this.GetValue<bool>(PivotGridControl.PrintRowHeadersProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintRowHeadersProperty, value); }
        }
        
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintRowHeaders")]
        public MarkupExtension PrintRowHeaders_Source{
            get { return GetSource_(PivotGridControl.PrintRowHeadersProperty); }
            set{ SetSource(PivotGridControl.PrintRowHeadersProperty, value); }
        }
        
        /// <summary>
        /// Follows the same pattern as the other print flags: one bool member and one _Source
        /// member keyed on PrintUnusedFilterFieldsProperty.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintUnusedFilterFields")]
        public bool PrintUnusedFilterFields{
            // Reads with the owner type typeof(PivotGridControl), like every typed getter in this
            // class.
            get { return this.GetValue<bool>(PivotGridControl.PrintUnusedFilterFieldsProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintUnusedFilterFieldsProperty, value); }
        }
        
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintUnusedFilterFields")]
        public MarkupExtension PrintUnusedFilterFields_Source{
            get { return GetSource_(PivotGridControl.PrintUnusedFilterFieldsProperty); }
            set{ SetSource(PivotGridControl.PrintUnusedFilterFieldsProperty, value); }
        }
    
        
        /// <summary>
        /// Although the name starts with Print, this member is grouped under "Brushes"; the
        /// designer groups by the category string, not by the property name.
        /// </summary>
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueBackground")]
        public Brush PrintValueBackground{
            // Brush is a reference type from System.Windows.Media, so the getter returns a
            // reference to whatever brush object the style holds rather than a copy.
            get { return this.GetValue<Brush>(PivotGridControl.PrintValueBackgroundProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintValueBackgroundProperty, value); }
        }
        
        /// <summary>
        /// The twin lets a brush come from a resource dictionary through a markup extension instead
        /// of a literal brush.
        /// </summary>
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueBackground")]
        public MarkupExtension PrintValueBackground_Source{
            get { return GetSource_(PivotGridControl.PrintValueBackgroundProperty); }
            set{ SetSource(PivotGridControl.PrintValueBackgroundProperty, value); }
        }
        
        /// <summary>
        /// The foreground brush pairs with PrintValueBackground above; each keeps its own
        /// dependency property key.
        /// </summary>
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueForeground")]
        public Brush PrintValueForeground{
            get { return this.GetValue<Brush>(PivotGridControl.PrintValueForegroundProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintValueForegroundProperty, value); }
        }
        
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueForeground")]
        public MarkupExtension PrintValueForeground_Source{
            get { return GetSource_(PivotGridControl.PrintValueForegroundProperty); }
            set{ SetSource(PivotGridControl.PrintValueForegroundProperty, value); }
        }
        
        /// <summary>
        /// The PrintValueTotal* background and foreground members mirror the PrintValue* pair
        /// above, with separate keys, so setting one pair leaves the other unchanged.
        /// </summary>
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalBackground")]
        public Brush PrintValueTotalBackground{
            get { return this.GetValue<Brush>(PivotGridControl.PrintValueTotalBackgroundProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintValueTotalBackgroundProperty, value); }
        }
        
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalBackground")]
        public MarkupExtension PrintValueTotalBackground_Source{
            get { return GetSource_(PivotGridControl.PrintValueTotalBackgroundProperty); }
            set{ SetSource(PivotGridControl.PrintValueTotalBackgroundProperty, value); }
        }
        
        /// <summary>
        /// Completes the four brush settings: two backgrounds and two foregrounds, each with a
        /// _Source twin.
        /// </summary>
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalForeground")]
        public Brush PrintValueTotalForeground{
            get { return this.GetValue<Brush>(PivotGridControl.PrintValueTotalForegroundProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintValueTotalForegroundProperty, value); }
        }
        
        [Category("Brushes")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintValueTotalForeground")]
        public MarkupExtension PrintValueTotalForeground_Source{
            get { return GetSource_(PivotGridControl.PrintValueTotalForegroundProperty); }
            set{ SetSource(PivotGridControl.PrintValueTotalForegroundProperty, value); }
        }
        
        /// <summary>
        /// PrintVertLines returns to the "Print Options" category after the brush block, so member
        /// order in this class does not decide grouping.
        /// </summary>
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintVertLines")]
        public bool PrintVertLines{
            // The same bool read path as PrintRowHeaders, keyed on PrintVertLinesProperty.
            get { return this.GetValue<bool>(PivotGridControl.PrintVertLinesProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.PrintVertLinesProperty, value); }
        }
        
        [Category("Print Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "PrintVertLines")]
        public MarkupExtension PrintVertLines_Source{
            get { return GetSource_(PivotGridControl.PrintVertLinesProperty); }
            set{ SetSource(PivotGridControl.PrintVertLinesProperty, value); }
        }
        
        /// <summary>
        /// ControlTemplate comes from System.Windows.Controls; the member only stores and returns
        /// the template object and does not apply it itself.
        /// </summary>
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ResizingIndicatorTemplate")]
        public ControlTemplate ResizingIndicatorTemplate{
            // The getter yields the stored template through GetValue<ControlTemplate> with the
            // usual owner type argument.
            get { return this.GetValue<ControlTemplate>(PivotGridControl.ResizingIndicatorTemplateProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ResizingIndicatorTemplateProperty, value); }
        }
        
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ResizingIndicatorTemplate")]
        public MarkupExtension ResizingIndicatorTemplate_Source{
            get { return GetSource_(PivotGridControl.ResizingIndicatorTemplateProperty); }
            set{ SetSource(PivotGridControl.ResizingIndicatorTemplateProperty, value); }
        }
    
        
        /// <summary>
        /// VerticalAlignment is the WPF enum from System.Windows with the values Top, Center,
        /// Bottom and Stretch.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowFieldValuesAlignment")]
        public VerticalAlignment RowFieldValuesAlignment{
            // Reads the enum with GetValue<VerticalAlignment>; the type argument must stay
            // VerticalAlignment and not HorizontalAlignment, or the cast target would differ from
            // the property's type.
            get { return this.GetValue<VerticalAlignment>(PivotGridControl.RowFieldValuesAlignmentProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowFieldValuesAlignmentProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowFieldValuesAlignment")]
        public MarkupExtension RowFieldValuesAlignment_Source{
            get { return GetSource_(PivotGridControl.RowFieldValuesAlignmentProperty); }
            set{ SetSource(PivotGridControl.RowFieldValuesAlignmentProperty, value); }
        }
        
        /// <summary>
        /// The setter does no range check, so any double, including zero, negative values or NaN,
        /// is handed unchanged to SetValue.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsHeightFactor")]
        public double RowTotalsHeightFactor{
            get { return this.GetValue<double>(PivotGridControl.RowTotalsHeightFactorProperty, typeof(PivotGridControl)); }
            // A factor such as 1.5 is passed through unchanged; any interpretation of the number
            // happens outside this class.
            set{ SetValue(PivotGridControl.RowTotalsHeightFactorProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsHeightFactor")]
        public MarkupExtension RowTotalsHeightFactor_Source{
            get { return GetSource_(PivotGridControl.RowTotalsHeightFactorProperty); }
            set{ SetSource(PivotGridControl.RowTotalsHeightFactorProperty, value); }
        }
        
        /// <summary>
        /// FieldRowTotalsLocation is a distinct enum type used only by this pair in this class.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsLocation")]
        public FieldRowTotalsLocation RowTotalsLocation{
            get { return this.GetValue<FieldRowTotalsLocation>(PivotGridControl.RowTotalsLocationProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTotalsLocationProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTotalsLocation")]
        public MarkupExtension RowTotalsLocation_Source{
            get { return GetSource_(PivotGridControl.RowTotalsLocationProperty); }
            set{ SetSource(PivotGridControl.RowTotalsLocationProperty, value); }
        }
        
        /// <summary>
        /// RowTreeHeight, RowTreeWidth and RowTreeOffset are int, while RowTreeMinHeight and
        /// RowTreeMinWidth are double. Copying a minimum into a size in code needs an explicit cast
        /// that truncates toward zero, so 120.7 becomes 120; the other direction widens implicitly.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeHeight")]
        public int RowTreeHeight{
            // Returns an int through GetValue<int>; the type argument must stay int to match the
            // property's declared type.
            get { return this.GetValue<int>(PivotGridControl.RowTreeHeightProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTreeHeightProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeHeight")]
        public MarkupExtension RowTreeHeight_Source{
            get { return GetSource_(PivotGridControl.RowTreeHeightProperty); }
            set{ SetSource(PivotGridControl.RowTreeHeightProperty, value); }
        }
        
        /// <summary>
        /// Double-typed, unlike RowTreeHeight, so fractional values such as 40.5 survive unchanged.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinHeight")]
        public double RowTreeMinHeight{
            get { return this.GetValue<double>(PivotGridControl.RowTreeMinHeightProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTreeMinHeightProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinHeight")]
        public MarkupExtension RowTreeMinHeight_Source{
            get { return GetSource_(PivotGridControl.RowTreeMinHeightProperty); }
            set{ SetSource(PivotGridControl.RowTreeMinHeightProperty, value); }
        }
        
        /// <summary>
        /// Double-typed like RowTreeMinHeight, keyed on RowTreeMinWidthProperty.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinWidth")]
        public double RowTreeMinWidth{
            get { return this.GetValue<double>(PivotGridControl.RowTreeMinWidthProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTreeMinWidthProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeMinWidth")]
        public MarkupExtension RowTreeMinWidth_Source{
            get { return GetSource_(PivotGridControl.RowTreeMinWidthProperty); }
            set{ SetSource(PivotGridControl.RowTreeMinWidthProperty, value); }
        }
        
        /// <summary>
        /// Int-typed; negative offsets are not rejected by this setter.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeOffset")]
        public int RowTreeOffset{
            get { return this.GetValue<int>(PivotGridControl.RowTreeOffsetProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTreeOffsetProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeOffset")]
        public MarkupExtension RowTreeOffset_Source{
            get { return GetSource_(PivotGridControl.RowTreeOffsetProperty); }
            set{ SetSource(PivotGridControl.RowTreeOffsetProperty, value); }
        }
        
        /// <summary>
        /// Int-typed like RowTreeHeight; the paired RowTreeMinWidth is double.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeWidth")]
        public int RowTreeWidth{
            get { return this.GetValue<int>(PivotGridControl.RowTreeWidthProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.RowTreeWidthProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "RowTreeWidth")]
        public MarkupExtension RowTreeWidth_Source{
            get { return GetSource_(PivotGridControl.RowTreeWidthProperty); }
            set{ SetSource(PivotGridControl.RowTreeWidthProperty, value); }
        }
        
        /// <summary>
        /// The enum type is written fully qualified as DevExpress.Xpf.PivotGrid.ScrollingMode in
        /// both the return type and the type argument, which pins it to that namespace even though
        /// the property has the same simple name.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollingMode")]
        public DevExpress.Xpf.PivotGrid.ScrollingMode ScrollingMode{
            // C# allows a member to share the name of its own type, so the qualified name in the
            // type argument refers to the enum and not to this property.
            get { return this.GetValue<DevExpress.Xpf.PivotGrid.ScrollingMode>(PivotGridControl.ScrollingModeProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ScrollingModeProperty, value); }
        }
        
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollingMode")]
        public MarkupExtension ScrollingMode_Source{
            get { return GetSource_(PivotGridControl.ScrollingModeProperty); }
            set{ SetSource(PivotGridControl.ScrollingModeProperty, value); }
        }
        
        /// <summary>
        /// A second template setting under "Templates"; like ResizingIndicatorTemplate it is stored
        /// and returned as given.
        /// </summary>
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollViewerTemplate")]
        public ControlTemplate ScrollViewerTemplate{
            get { return this.GetValue<ControlTemplate>(PivotGridControl.ScrollViewerTemplateProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ScrollViewerTemplateProperty, value); }
        }
        
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ScrollViewerTemplate")]
        public MarkupExtension ScrollViewerTemplate_Source{
            get { return GetSource_(PivotGridControl.ScrollViewerTemplateProperty); }
            set{ SetSource(PivotGridControl.ScrollViewerTemplateProperty, value); }
        }
    
        
        /// <summary>
        /// System.Drawing.Rectangle is the GDI+ integer struct with X, Y, Width and Height, not
        /// WPF's double-based System.Windows.Rect. For example, new Rectangle(1, 2, 3, 4) has Right
        /// = 1 + 3 = 4 and Bottom = 2 + 4 = 6.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "Selection")]
        public System.Drawing.Rectangle Selection{
            // Rectangle is a value type, so the getter returns a copy; changing a field of the
            // returned struct does not write back, and the whole rectangle must be assigned
            // through the setter.
            get { return this.GetValue<System.Drawing.Rectangle>(PivotGridControl.SelectionProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.SelectionProperty, value); }
        }
        
        /// <summary>
        /// Grouped under "Layout" with ScrollingMode, and keyed on SelectionProperty like the typed
        /// member.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "Selection")]
        public MarkupExtension Selection_Source{
            get { return GetSource_(PivotGridControl.SelectionProperty); }
            set{ SetSource(PivotGridControl.SelectionProperty, value); }
        }
        
        /// <summary>
        /// The type is qualified as DevExpress.Xpf.PivotGrid.SelectMode for the same reason as
        /// ScrollingMode: the property carries the same simple name.
        /// </summary>
        [Category("Behavior Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "SelectMode")]
        public DevExpress.Xpf.PivotGrid.SelectMode SelectMode{
            get { return this.GetValue<DevExpress.Xpf.PivotGrid.SelectMode>(PivotGridControl.SelectModeProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.SelectModeProperty, value); }
        }
        
        [Category("Behavior Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "SelectMode")]
        public MarkupExtension SelectMode_Source{
            get { return GetSource_(PivotGridControl.SelectModeProperty); }
            set{ SetSource(PivotGridControl.SelectModeProperty, value); }
        }
        
        /// <summary>
        /// The only "Appearance" pair in this class; it is still a plain bool with a _Source twin.
        /// </summary>
        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowBorder")]
        public bool ShowBorder{
            get { return this.GetValue<bool>(PivotGridControl.ShowBorderProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowBorderProperty, value); }
        }
        
        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowBorder")]
        public MarkupExtension ShowBorder_Source{
            get { return GetSource_(PivotGridControl.ShowBorderProperty); }
            set{ SetSource(PivotGridControl.ShowBorderProperty, value); }
        }
        
        /// <summary>
        /// The Show* flags below are all bool pairs under "View Options", except ShowLoadingPanel,
        /// ShowOnlyAvailableFilterItems and ShowPrefilterPanelMode, which use other categories.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotalHeader")]
        public bool ShowColumnGrandTotalHeader{
            get { return this.GetValue<bool>(PivotGridControl.ShowColumnGrandTotalHeaderProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowColumnGrandTotalHeaderProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotalHeader")]
        public MarkupExtension ShowColumnGrandTotalHeader_Source{
            get { return GetSource_(PivotGridControl.ShowColumnGrandTotalHeaderProperty); }
            set{ SetSource(PivotGridControl.ShowColumnGrandTotalHeaderProperty, value); }
        }
        
        /// <summary>
        /// Keyed on ShowColumnGrandTotalsProperty, separate from
        /// ShowColumnGrandTotalHeaderProperty, so the two flags are set independently.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotals")]
        public bool ShowColumnGrandTotals{
            get { return this.GetValue<bool>(PivotGridControl.ShowColumnGrandTotalsProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowColumnGrandTotalsProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnGrandTotals")]
        public MarkupExtension ShowColumnGrandTotals_Source{
            get { return GetSource_(PivotGridControl.ShowColumnGrandTotalsProperty); }
            set{ SetSource(PivotGridControl.ShowColumnGrandTotalsProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnHeaders")]
        public bool ShowColumnHeaders{
            get { return this.GetValue<bool>(PivotGridControl.ShowColumnHeadersProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowColumnHeadersProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnHeaders")]
        public MarkupExtension ShowColumnHeaders_Source{
            get { return GetSource_(PivotGridControl.ShowColumnHeadersProperty); }
            set{ SetSource(PivotGridControl.ShowColumnHeadersProperty, value); }
        }
        
        /// <summary>
        /// ShowColumnTotals has its own key, distinct from the grand-total flags above.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnTotals")]
        public bool ShowColumnTotals{
            get { return this.GetValue<bool>(PivotGridControl.ShowColumnTotalsProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowColumnTotalsProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowColumnTotals")]
        public MarkupExtension ShowColumnTotals_Source{
            get { return GetSource_(PivotGridControl.ShowColumnTotalsProperty); }
            set{ SetSource(PivotGridControl.ShowColumnTotalsProperty, value); }
        }
        
        /// <summary>
        /// Same bool pattern; the attribute string must match the PivotGridControl property name
        /// exactly.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowCustomTotalsForSingleValues")]
        public bool ShowCustomTotalsForSingleValues{
            get { return this.GetValue<bool>(PivotGridControl.ShowCustomTotalsForSingleValuesProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowCustomTotalsForSingleValuesProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowCustomTotalsForSingleValues")]
        public MarkupExtension ShowCustomTotalsForSingleValues_Source{
            get { return GetSource_(PivotGridControl.ShowCustomTotalsForSingleValuesProperty); }
            set{ SetSource(PivotGridControl.ShowCustomTotalsForSingleValuesProperty, value); }
        }
        
        /// <summary>
        /// Keyed on ShowDataHeadersProperty; ShowColumnHeaders and ShowFilterHeaders each use their
        /// own key.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowDataHeaders")]
        public bool ShowDataHeaders{
            get { return this.GetValue<bool>(PivotGridControl.ShowDataHeadersProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowDataHeadersProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowDataHeaders")]
        public MarkupExtension ShowDataHeaders_Source{
            get { return GetSource_(PivotGridControl.ShowDataHeadersProperty); }
            set{ SetSource(PivotGridControl.ShowDataHeadersProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowFilterHeaders")]
        public bool ShowFilterHeaders{
            get { return this.GetValue<bool>(PivotGridControl.ShowFilterHeadersProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowFilterHeadersProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowFilterHeaders")]
        public MarkupExtension ShowFilterHeaders_Source{
            get { return GetSource_(PivotGridControl.ShowFilterHeadersProperty); }
            set{ SetSource(PivotGridControl.ShowFilterHeadersProperty, value); }
        }
        
        /// <summary>
        /// Pairs by name with ShowCustomTotalsForSingleValues above, but reads and writes a
        /// separate dependency property.
        /// </summary>
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowGrandTotalsForSingleValues")]
        public bool ShowGrandTotalsForSingleValues{
            get { return this.GetValue<bool>(PivotGridControl.ShowGrandTotalsForSingleValuesProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowGrandTotalsForSingleValuesProperty, value); }
        }
        
        [Category("View Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowGrandTotalsForSingleValues")]
        public MarkupExtension ShowGrandTotalsForSingleValues_Source{
            get { return GetSource_(PivotGridControl.ShowGrandTotalsForSingleValuesProperty); }
            set{ SetSource(PivotGridControl.ShowGrandTotalsForSingleValuesProperty, value); }
        }
        
        /// <summary>
        /// Grouped under "Behavior Options" with SelectMode rather than with the other Show* flags.
        /// </summary>
        [Category("Behavior Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowLoadingPanel")]
        public bool ShowLoadingPanel{
            get { return this.GetValue<bool>(PivotGridControl.ShowLoadingPanelProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowLoadingPanelProperty, value); }
        }
        
        [Category("Behavior Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowLoadingPanel")]
        public MarkupExtension ShowLoadingPanel_Source{
            get { return GetSource_(PivotGridControl.ShowLoadingPanelProperty); }
            set{ SetSource(PivotGridControl.ShowLoadingPanelProperty, value); }
        }
        
        /// <summary>
        /// The only member pair in the "Filter Popup Options" category in this class.
        /// </summary>
        [Category("Filter Popup Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowOnlyAvailableFilterItems")]
        public bool ShowOnlyAvailableFilterItems{
            get { return this.GetValue<bool>(PivotGridControl.ShowOnlyAvailableFilterItemsProperty, typeof(PivotGridControl)); }
            set{ SetValue(PivotGridControl.ShowOnlyAvailableFilterItemsProperty, value); }
        }
        
        [Category("Filter Popup Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowOnlyAvailableFilterItems")]
        public MarkupExtension ShowOnlyAvailableFilterItems_Source{
            get { return GetSource_(PivotGridControl.ShowOnlyAvailableFilterItemsProperty); }
            set{ SetSource(PivotGridControl.ShowOnlyAvailableFilterItemsProperty, value); }
        }
        
        /// <summary>
        /// The one setting in this class body with no _Source companion, so in this class it can
        /// only be assigned a literal enum value. Its type shares the property's name, which C#
        /// allows because the return type position is looked up as a type.
        /// </summary>
        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ShowPrefilterPanelMode")]
        public ShowPrefilterPanelMode ShowPrefilterPanelMode{
            // Reads through GetValue<ShowPrefilterPanelMode> with the owner type
            // typeof(PivotGridControl), like every other typed getter here.
            get { return this.GetValue<ShowPrefilterPanelMode>(PivotGridControl.ShowPrefilterPanelModeProperty, typeof(PivotGridControl)); }
            // Writes through SetValue with no check, keyed on ShowPrefilterPanelModeProperty.
            set{ SetValue(PivotGridControl.ShowPrefilterPanelModeProperty, value); }
        }
    }
}
