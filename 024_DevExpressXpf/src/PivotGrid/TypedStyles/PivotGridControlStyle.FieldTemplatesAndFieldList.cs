/*
 * Exposes a set of PivotGridControl dependency properties as strongly typed members of a style
 * object, so XAML or code can set them without naming the dependency property. Every property
 * comes as a pair keyed by the same PivotGridControl dependency property identifier. The typed
 * member reads through GetValue<T> and writes through SetValue. The _Source member, of type
 * MarkupExtension, reads through GetSource_ and writes through SetSource. All four helpers belong
 * to the ControlStyle base, so no member here keeps state of its own; the Category and Browsable
 * attributes group or hide members in property browsers, and no getter or setter reads them.
 */
using System.Collections.Generic;
using DevExpress.Xpf.TypedStyles;
using System.Windows.Markup;
using DevExpress.Xpf.ComponentModel.Reflection;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.TypedStyles;
using System.ComponentModel;

namespace DevExpress.Xpf.PivotGrid.TypedStyles {
    public partial class PivotGridControlStyle : ControlStyle {
        /// <summary>
        /// DeferredUpdates is reached here in its MarkupExtension form. Because the member's type
        /// is MarkupExtension, XAML can assign it, for example, a Binding or a resource extension
        /// rather than a literal value.
        /// </summary>
        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "DeferredUpdates")]
        public MarkupExtension DeferredUpdates_Source {
            // The getter calls GetSource_, with a trailing underscore, while the setter calls
            // SetSource. Both pass the same property key, and every _Source member in this class
            // follows this same call pattern.
            get { return GetSource_(PivotGridControl.DeferredUpdatesProperty); }
            set { SetSource(PivotGridControl.DeferredUpdatesProperty, value); }
        }

        /// <summary>
        /// Attribute order differs from pair to pair: Category sometimes comes first,
        /// DXTypedStyleDescription at other times. The getters and setters never depend on that
        /// order.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrawFocusedCellRect")]
        [Category("View Options")]
        public bool DrawFocusedCellRect {
            // The owner type typeof(PivotGridControl) is passed only on reads. Every setter in
            // this class passes just the key and the value, so a new member keeps that same split.
            get { return GetValue<bool>(PivotGridControl.DrawFocusedCellRectProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrawFocusedCellRectProperty, value); }
        }

        /// <summary>
        /// The description string repeats the typed member's name. For every pair in this file, the
        /// string equals the member name without its _Source suffix, which is how the two halves of
        /// a pair line up.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrawFocusedCellRect")]
        [Category("View Options")]
        public MarkupExtension DrawFocusedCellRect_Source {
            // The getter and setter use DrawFocusedCellRectProperty, the same key as the bool
            // member above. A value set through either member is therefore stored under one
            // dependency property.
            get { return GetSource_(PivotGridControl.DrawFocusedCellRectProperty); }
            set { SetSource(PivotGridControl.DrawFocusedCellRectProperty, value); }
        }

        /// <summary>
        /// The type argument to GetValue is IEnumerable&lt;string&gt;, matching the declared type.
        /// Any sequence of strings, such as an array or a List&lt;string&gt;, can be assigned,
        /// since both implement that interface.
        /// </summary>
        [Category("Data Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownCustomColumns")]
        public IEnumerable<string> DrillDownCustomColumns {
            // The getter returns the stored sequence typed as IEnumerable<string>. Callers that
            // need a count or an index must enumerate it themselves, because the interface offers
            // neither.
            get { return GetValue<IEnumerable<string>>(PivotGridControl.DrillDownCustomColumnsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrillDownCustomColumnsProperty, value); }
        }

        /// <summary>
        /// This is the markup-extension counterpart of DrillDownCustomColumns. It lets a binding or
        /// a resource supply the column name sequence.
        /// </summary>
        [Category("Data Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownCustomColumns")]
        public MarkupExtension DrillDownCustomColumns_Source {
            get { return GetSource_(PivotGridControl.DrillDownCustomColumnsProperty); }
            set { SetSource(PivotGridControl.DrillDownCustomColumnsProperty, value); }
        }

        /// <summary>
        /// DrillDownMaxRowCount is an int. Its setter applies no range check of its own, so a zero
        /// or negative value is handed to SetValue unchanged.
        /// </summary>
        [Category("Data Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownMaxRowCount")]
        public int DrillDownMaxRowCount {
            // GetValue<int> must be given the int type argument because the getter returns a
            // non-nullable int. A different type argument would not match the declared return
            // type.
            get { return GetValue<int>(PivotGridControl.DrillDownMaxRowCountProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.DrillDownMaxRowCountProperty, value); }
        }

        /// <summary>
        /// This pairs with DrillDownMaxRowCount through DrillDownMaxRowCountProperty. Assigning a
        /// markup extension here targets the same property the int member reads.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "DrillDownMaxRowCount")]
        [Category("Data Options")]
        public MarkupExtension DrillDownMaxRowCount_Source {
            get { return GetSource_(PivotGridControl.DrillDownMaxRowCountProperty); }
            set { SetSource(PivotGridControl.DrillDownMaxRowCountProperty, value); }
        }

        /// <summary>
        /// ErrorPanelStyle takes a System.Windows.Style, listed under the "Data" category. Whatever
        /// Style object is assigned is passed straight to SetValue with ErrorPanelStyleProperty.
        /// </summary>
        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelStyle")]
        public Style ErrorPanelStyle {
            get { return GetValue<Style>(PivotGridControl.ErrorPanelStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ErrorPanelStyleProperty, value); }
        }

        /// <summary>
        /// This is the markup-extension form of ErrorPanelStyle, useful when the Style comes from a
        /// resource lookup rather than being built inline.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelStyle")]
        [Category("Data")]
        public MarkupExtension ErrorPanelStyle_Source {
            get { return GetSource_(PivotGridControl.ErrorPanelStyleProperty); }
            set { SetSource(PivotGridControl.ErrorPanelStyleProperty, value); }
        }

        /// <summary>
        /// ErrorPanelText is a plain string. The setter passes null or an empty string through like
        /// any other value, since this member does not test them.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelText")]
        [Category("Data")]
        public string ErrorPanelText {
            get { return GetValue<string>(PivotGridControl.ErrorPanelTextProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ErrorPanelTextProperty, value); }
        }

        /// <summary>
        /// This is the _Source twin of ErrorPanelText. It shares ErrorPanelTextProperty, so the
        /// text can be bound instead of given as a literal.
        /// </summary>
        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ErrorPanelText")]
        public MarkupExtension ErrorPanelText_Source {
            get { return GetSource_(PivotGridControl.ErrorPanelTextProperty); }
            set { SetSource(PivotGridControl.ErrorPanelTextProperty, value); }
        }

        /// <summary>
        /// Browsable(false) hides this member from property browsers. The type is written as
        /// Xpf.Core.IColumnChooserState, a partly qualified name that C# resolves by searching
        /// outward from the enclosing namespaces until it reaches DevExpress.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListState")]
        [Browsable(false)]
        public Xpf.Core.IColumnChooserState ExcelFieldListState {
            // The getter's type argument repeats the same partly qualified interface name.
            // Changing the namespace qualifier therefore means changing the property type and both
            // generic arguments together.
            get { return GetValue<Xpf.Core.IColumnChooserState>(PivotGridControl.ExcelFieldListStateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ExcelFieldListStateProperty, value); }
        }

        /// <summary>
        /// This is hidden like its typed twin, so both halves of the ExcelFieldListState pair stay
        /// out of property browsers.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListState")]
        [Browsable(false)]
        public MarkupExtension ExcelFieldListState_Source {
            get { return GetSource_(PivotGridControl.ExcelFieldListStateProperty); }
            set { SetSource(PivotGridControl.ExcelFieldListStateProperty, value); }
        }

        /// <summary>
        /// Unlike the other template members in this class, which are all DataTemplate, this one is
        /// a ControlTemplate. A DataTemplate cannot be assigned to it, because the two types are
        /// unrelated.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListTemplate")]
        [Category("Templates")]
        public ControlTemplate ExcelFieldListTemplate {
            // GetValue<ControlTemplate> keeps the same type as the declaration, and
            // ExcelFieldListTemplateProperty is the key used by both members of the pair.
            get { return GetValue<ControlTemplate>(PivotGridControl.ExcelFieldListTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.ExcelFieldListTemplateProperty, value); }
        }

        /// <summary>
        /// This is the markup-extension form of ExcelFieldListTemplate, typically pointing at a
        /// ControlTemplate resource.
        /// </summary>
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "ExcelFieldListTemplate")]
        public MarkupExtension ExcelFieldListTemplate_Source {
            get { return GetSource_(PivotGridControl.ExcelFieldListTemplateProperty); }
            set { SetSource(PivotGridControl.ExcelFieldListTemplateProperty, value); }
        }

        /// <summary>
        /// FieldCellKpiTemplate and FieldCellKpiTemplateSelector are stored under two separate
        /// keys. This class sets each independently and does not relate one to the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplate")]
        [Category("Templates")]
        public DataTemplate FieldCellKpiTemplate {
            // The getter returns a DataTemplate read with the owner type, in the same shape as the
            // other template getters.
            get { return GetValue<DataTemplate>(PivotGridControl.FieldCellKpiTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellKpiTemplateProperty, value); }
        }

        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplate")]
        public MarkupExtension FieldCellKpiTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldCellKpiTemplateProperty); }
            set { SetSource(PivotGridControl.FieldCellKpiTemplateProperty, value); }
        }

        /// <summary>
        /// The selector type is System.Windows.Controls.DataTemplateSelector, so any subclass of it
        /// can be assigned here.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplateSelector")]
        [Category("Templates")]
        public DataTemplateSelector FieldCellKpiTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldCellKpiTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellKpiTemplateSelectorProperty, value); }
        }

        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellKpiTemplateSelector")]
        public MarkupExtension FieldCellKpiTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldCellKpiTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldCellKpiTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldCellTemplate follows the same template-plus-selector arrangement as the KPI cell
        /// pair above, keyed by FieldCellTemplateProperty and FieldCellTemplateSelectorProperty.
        /// </summary>
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplate")]
        public DataTemplate FieldCellTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldCellTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellTemplateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplate")]
        [Category("Templates")]
        public MarkupExtension FieldCellTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldCellTemplateProperty); }
            set { SetSource(PivotGridControl.FieldCellTemplateProperty, value); }
        }

        /// <summary>
        /// This is the selector counterpart of FieldCellTemplate. Setting it does not clear
        /// FieldCellTemplate, because the two members write different keys.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplateSelector")]
        [Category("Templates")]
        public DataTemplateSelector FieldCellTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldCellTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldCellTemplateSelectorProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldCellTemplateSelector")]
        [Category("Templates")]
        public MarkupExtension FieldCellTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldCellTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldCellTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldGeneratorStyle is a Style under the "Data" category. It opens a group of three
        /// generator members (style, template and selector), each with its own key and _Source
        /// twin.
        /// </summary>
        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorStyle")]
        public Style FieldGeneratorStyle {
            get { return GetValue<Style>(PivotGridControl.FieldGeneratorStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorStyleProperty, value); }
        }

        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorStyle")]
        public MarkupExtension FieldGeneratorStyle_Source {
            get { return GetSource_(PivotGridControl.FieldGeneratorStyleProperty); }
            set { SetSource(PivotGridControl.FieldGeneratorStyleProperty, value); }
        }

        /// <summary>
        /// FieldGeneratorTemplate is a DataTemplate filed under "Data" rather than "Templates",
        /// unlike most template members in this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplate")]
        [Category("Data")]
        public DataTemplate FieldGeneratorTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldGeneratorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorTemplateProperty, value); }
        }

        [Category("Data")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplate")]
        public MarkupExtension FieldGeneratorTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldGeneratorTemplateProperty); }
            set { SetSource(PivotGridControl.FieldGeneratorTemplateProperty, value); }
        }

        /// <summary>
        /// This is the selector for the generator group, also under "Data". It is read and written
        /// through FieldGeneratorTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplateSelector")]
        [Category("Data")]
        public DataTemplateSelector FieldGeneratorTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldGeneratorTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldGeneratorTemplateSelectorProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldGeneratorTemplateSelector")]
        [Category("Data")]
        public MarkupExtension FieldGeneratorTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldGeneratorTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldGeneratorTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldHeaderContentStyle is the only member in this class filed under "Appearance". It is
        /// a Style, as ErrorPanelStyle and FieldGeneratorStyle are.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderContentStyle")]
        [Category("Appearance")]
        public Style FieldHeaderContentStyle {
            get { return GetValue<Style>(PivotGridControl.FieldHeaderContentStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderContentStyleProperty, value); }
        }

        [Category("Appearance")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderContentStyle")]
        public MarkupExtension FieldHeaderContentStyle_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderContentStyleProperty); }
            set { SetSource(PivotGridControl.FieldHeaderContentStyleProperty, value); }
        }

        /// <summary>
        /// FieldHeaderDragIndicatorTemplate is a lone DataTemplate with no selector counterpart in
        /// this class.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorTemplate")]
        [Category("Templates")]
        public DataTemplate FieldHeaderDragIndicatorTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty, value); }
        }

        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderDragIndicatorTemplate")]
        public MarkupExtension FieldHeaderDragIndicatorTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty); }
            set { SetSource(PivotGridControl.FieldHeaderDragIndicatorTemplateProperty, value); }
        }

        /// <summary>
        /// FieldHeaderListTemplate and the selector below form one of three header
        /// template/selector pairs here, with the plain header and tree-view pairs being the other
        /// two. Each pair uses its own keys.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplate")]
        [Category("Templates")]
        public DataTemplate FieldHeaderListTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldHeaderListTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderListTemplateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplate")]
        [Category("Templates")]
        public MarkupExtension FieldHeaderListTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderListTemplateProperty); }
            set { SetSource(PivotGridControl.FieldHeaderListTemplateProperty, value); }
        }

        /// <summary>
        /// This is the selector for the list header variant, keyed by
        /// FieldHeaderListTemplateSelectorProperty rather than the plain header's selector key.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplateSelector")]
        [Category("Templates")]
        public DataTemplateSelector FieldHeaderListTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldHeaderListTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderListTemplateSelectorProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderListTemplateSelector")]
        [Category("Templates")]
        public MarkupExtension FieldHeaderListTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderListTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldHeaderListTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldHeaderTemplate is the plain header variant. Its key, FieldHeaderTemplateProperty,
        /// is distinct from the list and tree-view header keys.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplate")]
        [Category("Templates")]
        public DataTemplate FieldHeaderTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldHeaderTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTemplateProperty, value); }
        }

        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplate")]
        public MarkupExtension FieldHeaderTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderTemplateProperty); }
            set { SetSource(PivotGridControl.FieldHeaderTemplateProperty, value); }
        }

        /// <summary>
        /// This is the plain header selector. Assigning it affects only
        /// FieldHeaderTemplateSelectorProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplateSelector")]
        [Category("Templates")]
        public DataTemplateSelector FieldHeaderTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldHeaderTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTemplateSelectorProperty, value); }
        }

        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTemplateSelector")]
        public MarkupExtension FieldHeaderTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldHeaderTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldHeaderTreeViewTemplate is the tree-view header variant, a DataTemplate read and
        /// written under FieldHeaderTreeViewTemplateProperty.
        /// </summary>
        [Category("Templates")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplate")]
        public DataTemplate FieldHeaderTreeViewTemplate {
            get { return GetValue<DataTemplate>(PivotGridControl.FieldHeaderTreeViewTemplateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTreeViewTemplateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplate")]
        [Category("Templates")]
        public MarkupExtension FieldHeaderTreeViewTemplate_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderTreeViewTemplateProperty); }
            set { SetSource(PivotGridControl.FieldHeaderTreeViewTemplateProperty, value); }
        }

        /// <summary>
        /// This is the tree-view header selector and the last of the three header selector members.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplateSelector")]
        [Category("Templates")]
        public DataTemplateSelector FieldHeaderTreeViewTemplateSelector {
            get { return GetValue<DataTemplateSelector>(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeaderTreeViewTemplateSelector")]
        [Category("Templates")]
        public MarkupExtension FieldHeaderTreeViewTemplateSelector_Source {
            get { return GetSource_(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty); }
            set { SetSource(PivotGridControl.FieldHeaderTreeViewTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// FieldHeight is a double under "Layout". Its setter adds no check, so zero, negative, NaN
        /// or infinity values reach SetValue as given.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeight")]
        public double FieldHeight {
            get { return GetValue<double>(PivotGridControl.FieldHeightProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldHeightProperty, value); }
        }

        /// <summary>
        /// This is the markup-extension twin of FieldHeight, letting the height come from a binding
        /// or a resource.
        /// </summary>
        [Category("Layout")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldHeight")]
        public MarkupExtension FieldHeight_Source {
            get { return GetSource_(PivotGridControl.FieldHeightProperty); }
            set { SetSource(PivotGridControl.FieldHeightProperty, value); }
        }

        /// <summary>
        /// The member is named FieldListAllowedLayouts and so is its type. C# allows this because,
        /// in a type context, the name resolves to the type, so the declaration and the GetValue
        /// type argument both refer to the type.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListAllowedLayouts")]
        [Category("Customization Options")]
        public FieldListAllowedLayouts FieldListAllowedLayouts {
            get { return GetValue<FieldListAllowedLayouts>(PivotGridControl.FieldListAllowedLayoutsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListAllowedLayoutsProperty, value); }
        }

        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListAllowedLayouts")]
        public MarkupExtension FieldListAllowedLayouts_Source {
            get { return GetSource_(PivotGridControl.FieldListAllowedLayoutsProperty); }
            set { SetSource(PivotGridControl.FieldListAllowedLayoutsProperty, value); }
        }

        /// <summary>
        /// FieldListFactory takes an IColumnChooserFactory and is hidden from property browsers. It
        /// uses the same partly qualified Xpf.Core namespace as the state members.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListFactory")]
        [Browsable(false)]
        public Xpf.Core.IColumnChooserFactory FieldListFactory {
            get { return GetValue<Xpf.Core.IColumnChooserFactory>(PivotGridControl.FieldListFactoryProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListFactoryProperty, value); }
        }

        /// <summary>
        /// This is the hidden _Source twin of FieldListFactory, sharing FieldListFactoryProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListFactory")]
        [Browsable(false)]
        public MarkupExtension FieldListFactory_Source {
            get { return GetSource_(PivotGridControl.FieldListFactoryProperty); }
            set { SetSource(PivotGridControl.FieldListFactoryProperty, value); }
        }

        /// <summary>
        /// FieldListIncludeVisibleFields is a bool under "View Options". It reads through
        /// GetValue&lt;bool&gt; with the owner type, as DrawFocusedCellRect does.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListIncludeVisibleFields")]
        [Category("View Options")]
        public bool FieldListIncludeVisibleFields {
            get { return GetValue<bool>(PivotGridControl.FieldListIncludeVisibleFieldsProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListIncludeVisibleFieldsProperty, value); }
        }

        /// <summary>
        /// This is the markup-extension form of FieldListIncludeVisibleFields.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListIncludeVisibleFields")]
        [Category("View Options")]
        public MarkupExtension FieldListIncludeVisibleFields_Source {
            get { return GetSource_(PivotGridControl.FieldListIncludeVisibleFieldsProperty); }
            set { SetSource(PivotGridControl.FieldListIncludeVisibleFieldsProperty, value); }
        }

        /// <summary>
        /// The member and its type share the name FieldListLayout. This is resolved the same way as
        /// for FieldListAllowedLayouts, and the two are stored under separate keys.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListLayout")]
        [Category("Customization Options")]
        public FieldListLayout FieldListLayout {
            get { return GetValue<FieldListLayout>(PivotGridControl.FieldListLayoutProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListLayoutProperty, value); }
        }

        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListLayout")]
        public MarkupExtension FieldListLayout_Source {
            get { return GetSource_(PivotGridControl.FieldListLayoutProperty); }
            set { SetSource(PivotGridControl.FieldListLayoutProperty, value); }
        }

        /// <summary>
        /// FieldListSplitterX is a double with no range check in its setter, so any double passes
        /// through to FieldListSplitterXProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterX")]
        [Category("Customization Options")]
        public double FieldListSplitterX {
            get { return GetValue<double>(PivotGridControl.FieldListSplitterXProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListSplitterXProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterX")]
        [Category("Customization Options")]
        public MarkupExtension FieldListSplitterX_Source {
            get { return GetSource_(PivotGridControl.FieldListSplitterXProperty); }
            set { SetSource(PivotGridControl.FieldListSplitterXProperty, value); }
        }

        /// <summary>
        /// FieldListSplitterY mirrors FieldListSplitterX but is stored under its own key,
        /// FieldListSplitterYProperty. Setting one leaves the other unchanged.
        /// </summary>
        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterY")]
        public double FieldListSplitterY {
            get { return GetValue<double>(PivotGridControl.FieldListSplitterYProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListSplitterYProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListSplitterY")]
        [Category("Customization Options")]
        public MarkupExtension FieldListSplitterY_Source {
            get { return GetSource_(PivotGridControl.FieldListSplitterYProperty); }
            set { SetSource(PivotGridControl.FieldListSplitterYProperty, value); }
        }

        /// <summary>
        /// FieldListState has the same IColumnChooserState type as ExcelFieldListState, but it uses
        /// FieldListStateProperty. The two states are stored apart, and assigning one does not
        /// touch the other.
        /// </summary>
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListState")]
        [Browsable(false)]
        public Xpf.Core.IColumnChooserState FieldListState {
            get { return GetValue<Xpf.Core.IColumnChooserState>(PivotGridControl.FieldListStateProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListStateProperty, value); }
        }

        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListState")]
        [Browsable(false)]
        public MarkupExtension FieldListState_Source {
            get { return GetSource_(PivotGridControl.FieldListStateProperty); }
            set { SetSource(PivotGridControl.FieldListStateProperty, value); }
        }

        /// <summary>
        /// The member type FieldListStyle shares the member's name and is a separate type from
        /// System.Windows.Style. A WPF Style cannot be assigned to it unless that type accepts one.
        /// </summary>
        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListStyle")]
        public FieldListStyle FieldListStyle {
            get { return GetValue<FieldListStyle>(PivotGridControl.FieldListStyleProperty, typeof(PivotGridControl)); }
            set { SetValue(PivotGridControl.FieldListStyleProperty, value); }
        }

        /// <summary>
        /// This is the final _Source member, keyed by FieldListStyleProperty like its typed twin.
        /// </summary>
        [Category("Customization Options")]
        [DXTypedStyleDescription(typeof(PivotGridControl), "FieldListStyle")]
        public MarkupExtension FieldListStyle_Source {
            get { return GetSource_(PivotGridControl.FieldListStyleProperty); }
            set { SetSource(PivotGridControl.FieldListStyleProperty, value); }
        }
    }
}
