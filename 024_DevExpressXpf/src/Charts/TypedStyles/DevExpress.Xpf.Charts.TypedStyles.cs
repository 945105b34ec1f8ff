/*
 * Wraps the dependency properties of 3D chart series, point sources and point presentations as
 * strongly typed CLR properties for use in styles and triggers. Each Style class names its target
 * element type through GetTargetType, and each property accessor forwards to the inherited
 * GetValue or SetValue with the dependency property field. Every Style property has a twin
 * suffixed _Source that passes a MarkupExtension to SetSource for the same field, so a binding or
 * resource reference can stand in for a literal. Each TriggerExtension mirrors a Style with typed
 * accessors only, sometimes adding properties the Style lacks.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.TypedStyles;
using System.ComponentModel.Design.Serialization;
using System.Windows.Markup;
using System.Collections.Generic;
using System.Collections;

namespace DevExpress.Xpf.Charts.TypedStyles {
    /// <summary>
    /// Style wrapper for the matrix point adapter. It adds the three data inputs (values plus X and
    /// Y arguments) on top of the members inherited from SeriesPoint3DSourceBaseStyle. Each input
    /// is exposed twice, as a typed value and as a markup-extension source, and both forms write
    /// the same dependency property.
    /// </summary>
    public class SeriesPoint3DMatrixAdapterStyle : SeriesPoint3DSourceBaseStyle {
        /// <summary>
        /// Overridden in every Style class in this namespace, each returning the concrete chart
        /// element it styles. A new wrapper that inherits a base style but skips this override
        /// reports the base class's target type instead.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter);
        }
        #region Values
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "Values")]
        [Category("Data")]
        public System.Collections.Generic.IEnumerable<double> Values {
            // The owner type passed to GetValue is the class that declares ValuesProperty. It is
            // passed alongside the field, so the read is keyed on that declaring class even when a
            // derived wrapper targets a subclass.
            get { return GetValue<System.Collections.Generic.IEnumerable<double>>(SeriesPoint3DMatrixAdapter.ValuesProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.ValuesProperty, value); }
        }
        /// <summary>
        /// Shares its description attribute and category with Values, so both forms name the same
        /// target property. Setting the value or the source writes the same dependency property,
        /// which means whichever is set last is what SetValue or SetSource leaves stored for
        /// ValuesProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "Values")]
        [Category("Data")]
        public MarkupExtension Values_Source {
            // Reads through GetSource_ rather than GetValue, so the getter returns the markup
            // extension given for the property and not the value it resolves to. Setting Values
            // and then reading Values_Source does not route through this getter's typed
            // counterpart.
            get { return GetSource_(SeriesPoint3DMatrixAdapter.ValuesProperty); }
            set { SetSource(SeriesPoint3DMatrixAdapter.ValuesProperty, value); }
        }
        #endregion Values
        #region XArguments
        /// <summary>
        /// Unlike Values, which is typed as IEnumerable of double, the argument sequences are
        /// non-generic IEnumerable. Any enumerable of any element type type-checks here, and the
        /// wrapper itself applies no check on what the items are.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "XArguments")]
        [Category("Data")]
        public System.Collections.IEnumerable XArguments {
            get { return GetValue<System.Collections.IEnumerable>(SeriesPoint3DMatrixAdapter.XArgumentsProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.XArgumentsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "XArguments")]
        [Category("Data")]
        public MarkupExtension XArguments_Source {
            get { return GetSource_(SeriesPoint3DMatrixAdapter.XArgumentsProperty); }
            set { SetSource(SeriesPoint3DMatrixAdapter.XArgumentsProperty, value); }
        }
        #endregion XArguments
        #region YArguments
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "YArguments")]
        [Category("Data")]
        public System.Collections.IEnumerable YArguments {
            get { return GetValue<System.Collections.IEnumerable>(SeriesPoint3DMatrixAdapter.YArgumentsProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.YArgumentsProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "YArguments")]
        [Category("Data")]
        public MarkupExtension YArguments_Source {
            get { return GetSource_(SeriesPoint3DMatrixAdapter.YArgumentsProperty); }
            set { SetSource(SeriesPoint3DMatrixAdapter.YArgumentsProperty, value); }
        }
        #endregion YArguments
    }
    /// <summary>
    /// Trigger counterpart of the matrix adapter style. It carries the same three data properties
    /// but no _Source twins, so each condition compares a literal value. It also adds
    /// IsCorrectDimension, which the style does not expose, so a trigger can test that property
    /// while this style wrapper cannot set it.
    /// </summary>
    public class SeriesPoint3DMatrixAdapterTriggerExtension : SeriesPoint3DSourceBaseTriggerExtension {
        #region Values
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "Values")]
        [Category("Data")]
        public System.Collections.Generic.IEnumerable<double> Values {
            get { return GetValue<System.Collections.Generic.IEnumerable<double>>(SeriesPoint3DMatrixAdapter.ValuesProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.ValuesProperty, value); }
        }
        #endregion Values
        #region XArguments
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "XArguments")]
        [Category("Data")]
        public System.Collections.IEnumerable XArguments {
            get { return GetValue<System.Collections.IEnumerable>(SeriesPoint3DMatrixAdapter.XArgumentsProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.XArgumentsProperty, value); }
        }
        #endregion XArguments
        #region YArguments
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "YArguments")]
        [Category("Data")]
        public System.Collections.IEnumerable YArguments {
            get { return GetValue<System.Collections.IEnumerable>(SeriesPoint3DMatrixAdapter.YArgumentsProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.YArgumentsProperty, value); }
        }
        #endregion YArguments
        #region IsCorrectDimension
        /// <summary>
        /// Present only on the trigger extension. Its getter reads a plain bool through GetValue,
        /// so a trigger condition on it compares true or false with no null state.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter), "IsCorrectDimension")]
        [Category("Data")]
        public bool IsCorrectDimension {
            get { return GetValue<bool>(SeriesPoint3DMatrixAdapter.IsCorrectDimensionProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DMatrixAdapter)); }
            set { SetValue(SeriesPoint3DMatrixAdapter.IsCorrectDimensionProperty, value); }
        }
        #endregion IsCorrectDimension
    }
    /// <summary>
    /// Style wrapper for the shared 3D series base. It is inherited unchanged by
    /// Series3DTemplateStyle, which only retargets it. The fifteen properties cover legend,
    /// crosshair, label, view, visibility and scale settings, each paired with a _Source form keyed
    /// on the same Series3DBase dependency property.
    /// </summary>
    public class Series3DBaseStyle : Chart3DNonVisualElementStyle {
        /// <summary>
        /// Returns the abstract-looking base type. Subclasses such as Series3DTemplateStyle
        /// override this again, while every inherited accessor below keeps reading and writing the
        /// Series3DBase property fields.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.Series3DBase);
        }
        #region CheckableInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckableInLegend")]
        [Category("Legend")]
        public bool CheckableInLegend {
            get { return GetValue<bool>(Series3DBase.CheckableInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CheckableInLegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckableInLegend")]
        [Category("Legend")]
        public MarkupExtension CheckableInLegend_Source {
            get { return GetSource_(Series3DBase.CheckableInLegendProperty); }
            set { SetSource(Series3DBase.CheckableInLegendProperty, value); }
        }
        #endregion CheckableInLegend
        #region CheckedInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckedInLegend")]
        [Category("Legend")]
        public bool CheckedInLegend {
            get { return GetValue<bool>(Series3DBase.CheckedInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CheckedInLegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckedInLegend")]
        [Category("Legend")]
        public MarkupExtension CheckedInLegend_Source {
            get { return GetSource_(Series3DBase.CheckedInLegendProperty); }
            set { SetSource(Series3DBase.CheckedInLegendProperty, value); }
        }
        #endregion CheckedInLegend
        #region CrosshairEnabled
        /// <summary>
        /// Typed as Nullable of bool rather than bool, so the wrapper carries three states. Null is
        /// a distinct value that GetValue can return and SetValue can store, separate from false.
        /// The same holds for CrosshairLabelVisibility and ShowInLegend.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairEnabled")]
        [Category("Crosshair")]
        public Nullable<bool> CrosshairEnabled {
            get { return GetValue<Nullable<bool>>(Series3DBase.CrosshairEnabledProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairEnabledProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairEnabled")]
        [Category("Crosshair")]
        public MarkupExtension CrosshairEnabled_Source {
            get { return GetSource_(Series3DBase.CrosshairEnabledProperty); }
            set { SetSource(Series3DBase.CrosshairEnabledProperty, value); }
        }
        #endregion CrosshairEnabled
        #region CrosshairLabelPattern
        /// <summary>
        /// A string wrapper with no validation of its own. Whatever text is assigned, null
        /// included, goes straight to SetValue, and any check on the pattern's format is left to
        /// the dependency property itself.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelPattern")]
        [Category("Crosshair")]
        public string CrosshairLabelPattern {
            get { return GetValue<string>(Series3DBase.CrosshairLabelPatternProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelPatternProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelPattern")]
        [Category("Crosshair")]
        public MarkupExtension CrosshairLabelPattern_Source {
            get { return GetSource_(Series3DBase.CrosshairLabelPatternProperty); }
            set { SetSource(Series3DBase.CrosshairLabelPatternProperty, value); }
        }
        #endregion CrosshairLabelPattern
        #region CrosshairLabelTemplate
        /// <summary>
        /// Holds a WPF DataTemplate object. Because the style stores the instance through SetValue,
        /// every element receiving this style is handed that same template reference.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelTemplate")]
        [Category("Crosshair")]
        public System.Windows.DataTemplate CrosshairLabelTemplate {
            get { return GetValue<System.Windows.DataTemplate>(Series3DBase.CrosshairLabelTemplateProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelTemplateProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelTemplate")]
        [Category("Crosshair")]
        public MarkupExtension CrosshairLabelTemplate_Source {
            get { return GetSource_(Series3DBase.CrosshairLabelTemplateProperty); }
            set { SetSource(Series3DBase.CrosshairLabelTemplateProperty, value); }
        }
        #endregion CrosshairLabelTemplate
        #region CrosshairLabelVisibility
        /// <summary>
        /// Despite its name this is Nullable of bool, not the WPF Visibility enum. Values such as
        /// Collapsed do not fit this wrapper, and only true, false or null can be assigned.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelVisibility")]
        [Category("Crosshair")]
        public Nullable<bool> CrosshairLabelVisibility {
            get { return GetValue<Nullable<bool>>(Series3DBase.CrosshairLabelVisibilityProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelVisibilityProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelVisibility")]
        [Category("Crosshair")]
        public MarkupExtension CrosshairLabelVisibility_Source {
            get { return GetSource_(Series3DBase.CrosshairLabelVisibilityProperty); }
            set { SetSource(Series3DBase.CrosshairLabelVisibilityProperty, value); }
        }
        #endregion CrosshairLabelVisibility
        #region Label
        /// <summary>
        /// Holds a SeriesLabel object. ActualLabel, a different dependency property, is exposed
        /// only on the trigger extension, so styles write Label while triggers may inspect either
        /// one.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Label")]
        [Category("Presentation")]
        public DevExpress.Xpf.Charts.SeriesLabel Label {
            get { return GetValue<SeriesLabel>(Series3DBase.LabelProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LabelProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Label")]
        [Category("Presentation")]
        public MarkupExtension Label_Source {
            get { return GetSource_(Series3DBase.LabelProperty); }
            set { SetSource(Series3DBase.LabelProperty, value); }
        }
        #endregion Label
        #region LabelsVisibility
        /// <summary>
        /// Plain bool, unlike the nullable crosshair flags above. It has no third state, so a style
        /// can only set labels shown or hidden.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LabelsVisibility")]
        [Category("Presentation")]
        public bool LabelsVisibility {
            get { return GetValue<bool>(Series3DBase.LabelsVisibilityProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LabelsVisibilityProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LabelsVisibility")]
        [Category("Presentation")]
        public MarkupExtension LabelsVisibility_Source {
            get { return GetSource_(Series3DBase.LabelsVisibilityProperty); }
            set { SetSource(Series3DBase.LabelsVisibilityProperty, value); }
        }
        #endregion LabelsVisibility
        #region Legend
        /// <summary>
        /// A Legend instance held by the series property. As with other reference-typed wrappers
        /// here, the style stores the object itself, so every styled series receives the same
        /// Legend instance.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Legend")]
        [Category("Legend")]
        public DevExpress.Xpf.Charts.Legend Legend {
            get { return GetValue<Legend>(Series3DBase.LegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Legend")]
        [Category("Legend")]
        public MarkupExtension Legend_Source {
            get { return GetSource_(Series3DBase.LegendProperty); }
            set { SetSource(Series3DBase.LegendProperty, value); }
        }
        #endregion Legend
        #region LegendTextPattern
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LegendTextPattern")]
        [Category("Legend")]
        public string LegendTextPattern {
            get { return GetValue<string>(Series3DBase.LegendTextPatternProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LegendTextPatternProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LegendTextPattern")]
        [Category("Legend")]
        public MarkupExtension LegendTextPattern_Source {
            get { return GetSource_(Series3DBase.LegendTextPatternProperty); }
            set { SetSource(Series3DBase.LegendTextPatternProperty, value); }
        }
        #endregion LegendTextPattern
        #region ShowInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "ShowInLegend")]
        [Category("Legend")]
        public Nullable<bool> ShowInLegend {
            get { return GetValue<Nullable<bool>>(Series3DBase.ShowInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.ShowInLegendProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "ShowInLegend")]
        [Category("Legend")]
        public MarkupExtension ShowInLegend_Source {
            get { return GetSource_(Series3DBase.ShowInLegendProperty); }
            set { SetSource(Series3DBase.ShowInLegendProperty, value); }
        }
        #endregion ShowInLegend
        #region View
        /// <summary>
        /// Typed as Series3DViewBase, so any derived view type fits this property. The wrapper
        /// passes the assigned instance to SetValue without inspecting or narrowing its concrete
        /// type.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "View")]
        [Category("Presentation")]
        public DevExpress.Xpf.Charts.Series3DViewBase View {
            get { return GetValue<Series3DViewBase>(Series3DBase.ViewProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.ViewProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "View")]
        [Category("Presentation")]
        public MarkupExtension View_Source {
            get { return GetSource_(Series3DBase.ViewProperty); }
            set { SetSource(Series3DBase.ViewProperty, value); }
        }
        #endregion View
        #region Visible
        /// <summary>
        /// Filed under the Behavior category along with the two scale types, while the label
        /// settings are filed under Presentation. The Category attribute only groups the property
        /// in designers and property grids.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Visible")]
        [Category("Behavior")]
        public bool Visible {
            get { return GetValue<bool>(Series3DBase.VisibleProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.VisibleProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Visible")]
        [Category("Behavior")]
        public MarkupExtension Visible_Source {
            get { return GetSource_(Series3DBase.VisibleProperty); }
            set { SetSource(Series3DBase.VisibleProperty, value); }
        }
        #endregion Visible
        #region XArgumentScaleType
        /// <summary>
        /// ScaleType is an enum, so the getter's GetValue of ScaleType returns an enum member. X
        /// and Y scales are separate dependency properties and can be set independently.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "XArgumentScaleType")]
        [Category("Behavior")]
        public DevExpress.Xpf.Charts.ScaleType XArgumentScaleType {
            get { return GetValue<ScaleType>(Series3DBase.XArgumentScaleTypeProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.XArgumentScaleTypeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "XArgumentScaleType")]
        [Category("Behavior")]
        public MarkupExtension XArgumentScaleType_Source {
            get { return GetSource_(Series3DBase.XArgumentScaleTypeProperty); }
            set { SetSource(Series3DBase.XArgumentScaleTypeProperty, value); }
        }
        #endregion XArgumentScaleType
        #region YArgumentScaleType
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "YArgumentScaleType")]
        [Category("Behavior")]
        public DevExpress.Xpf.Charts.ScaleType YArgumentScaleType {
            get { return GetValue<ScaleType>(Series3DBase.YArgumentScaleTypeProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.YArgumentScaleTypeProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "YArgumentScaleType")]
        [Category("Behavior")]
        public MarkupExtension YArgumentScaleType_Source {
            get { return GetSource_(Series3DBase.YArgumentScaleTypeProperty); }
            set { SetSource(Series3DBase.YArgumentScaleTypeProperty, value); }
        }
        #endregion YArgumentScaleType
    }
    /// <summary>
    /// Trigger counterpart of Series3DBaseStyle, with the same fifteen typed properties and no
    /// _Source twins. It adds ActualLabel, so a condition may test that property even though the
    /// style does not expose it. Series3DTemplateTriggerExtension inherits all of these unchanged.
    /// </summary>
    public class Series3DBaseTriggerExtension : Chart3DNonVisualElementTriggerExtension {
        #region CheckableInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckableInLegend")]
        [Category("Legend")]
        public bool CheckableInLegend {
            get { return GetValue<bool>(Series3DBase.CheckableInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CheckableInLegendProperty, value); }
        }
        #endregion CheckableInLegend
        #region CheckedInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CheckedInLegend")]
        [Category("Legend")]
        public bool CheckedInLegend {
            get { return GetValue<bool>(Series3DBase.CheckedInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CheckedInLegendProperty, value); }
        }
        #endregion CheckedInLegend
        #region CrosshairEnabled
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairEnabled")]
        [Category("Crosshair")]
        public Nullable<bool> CrosshairEnabled {
            get { return GetValue<Nullable<bool>>(Series3DBase.CrosshairEnabledProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairEnabledProperty, value); }
        }
        #endregion CrosshairEnabled
        #region CrosshairLabelPattern
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelPattern")]
        [Category("Crosshair")]
        public string CrosshairLabelPattern {
            get { return GetValue<string>(Series3DBase.CrosshairLabelPatternProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelPatternProperty, value); }
        }
        #endregion CrosshairLabelPattern
        #region CrosshairLabelTemplate
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelTemplate")]
        [Category("Crosshair")]
        public System.Windows.DataTemplate CrosshairLabelTemplate {
            get { return GetValue<System.Windows.DataTemplate>(Series3DBase.CrosshairLabelTemplateProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelTemplateProperty, value); }
        }
        #endregion CrosshairLabelTemplate
        #region CrosshairLabelVisibility
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "CrosshairLabelVisibility")]
        [Category("Crosshair")]
        public Nullable<bool> CrosshairLabelVisibility {
            get { return GetValue<Nullable<bool>>(Series3DBase.CrosshairLabelVisibilityProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.CrosshairLabelVisibilityProperty, value); }
        }
        #endregion CrosshairLabelVisibility
        #region Label
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Label")]
        [Category("Presentation")]
        public DevExpress.Xpf.Charts.SeriesLabel Label {
            get { return GetValue<SeriesLabel>(Series3DBase.LabelProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LabelProperty, value); }
        }
        #endregion Label
        #region LabelsVisibility
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LabelsVisibility")]
        [Category("Presentation")]
        public bool LabelsVisibility {
            get { return GetValue<bool>(Series3DBase.LabelsVisibilityProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LabelsVisibilityProperty, value); }
        }
        #endregion LabelsVisibility
        #region Legend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Legend")]
        [Category("Legend")]
        public DevExpress.Xpf.Charts.Legend Legend {
            get { return GetValue<Legend>(Series3DBase.LegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LegendProperty, value); }
        }
        #endregion Legend
        #region LegendTextPattern
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "LegendTextPattern")]
        [Category("Legend")]
        public string LegendTextPattern {
            get { return GetValue<string>(Series3DBase.LegendTextPatternProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.LegendTextPatternProperty, value); }
        }
        #endregion LegendTextPattern
        #region ShowInLegend
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "ShowInLegend")]
        [Category("Legend")]
        public Nullable<bool> ShowInLegend {
            get { return GetValue<Nullable<bool>>(Series3DBase.ShowInLegendProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.ShowInLegendProperty, value); }
        }
        #endregion ShowInLegend
        #region View
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "View")]
        [Category("Presentation")]
        public DevExpress.Xpf.Charts.Series3DViewBase View {
            get { return GetValue<Series3DViewBase>(Series3DBase.ViewProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.ViewProperty, value); }
        }
        #endregion View
        #region Visible
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "Visible")]
        [Category("Behavior")]
        public bool Visible {
            get { return GetValue<bool>(Series3DBase.VisibleProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.VisibleProperty, value); }
        }
        #endregion Visible
        #region XArgumentScaleType
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "XArgumentScaleType")]
        [Category("Behavior")]
        public DevExpress.Xpf.Charts.ScaleType XArgumentScaleType {
            get { return GetValue<ScaleType>(Series3DBase.XArgumentScaleTypeProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.XArgumentScaleTypeProperty, value); }
        }
        #endregion XArgumentScaleType
        #region YArgumentScaleType
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "YArgumentScaleType")]
        [Category("Behavior")]
        public DevExpress.Xpf.Charts.ScaleType YArgumentScaleType {
            get { return GetValue<ScaleType>(Series3DBase.YArgumentScaleTypeProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.YArgumentScaleTypeProperty, value); }
        }
        #endregion YArgumentScaleType
        #region ActualLabel
        /// <summary>
        /// Marked Browsable false, so property grids hide it, unlike every other Series3DBase
        /// wrapper in this class. It reads ActualLabelProperty, a field separate from
        /// LabelProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DBase), "ActualLabel")]
        [Browsable(false)]
        public DevExpress.Xpf.Charts.SeriesLabel ActualLabel {
            get { return GetValue<SeriesLabel>(Series3DBase.ActualLabelProperty, typeof(DevExpress.Xpf.Charts.Series3DBase)); }
            set { SetValue(Series3DBase.ActualLabelProperty, value); }
        }
        #endregion ActualLabel
    }
    /// <summary>
    /// Retargets the series base style to the template type without adding properties. Every
    /// accessor it inherits still passes Series3DBase fields, which a Series3DTemplate target
    /// accepts only as a Series3DBase subclass.
    /// </summary>
    public class Series3DTemplateStyle : Series3DBaseStyle {
        /// <summary>
        /// This override is the only difference from Series3DBaseStyle. Removing it would make the
        /// style report Series3DBase as its target.
        /// </summary>
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.Series3DTemplate);
        }
    }
    /// <summary>
    /// Adds nothing to Series3DBaseTriggerExtension. It exists as a separate type alongside
    /// Series3DTemplateStyle, and unlike the style it has no GetTargetType override to change.
    /// </summary>
    public class Series3DTemplateTriggerExtension : Series3DBaseTriggerExtension {
    }
    /// <summary>
    /// Declares no storage-specific properties, only a target type, so styling through it is
    /// limited to what SeriesPoint3DSourceBaseStyle provides. The Points collection is reachable
    /// only from the trigger extension below.
    /// </summary>
    public class SeriesPoint3DStorageStyle : SeriesPoint3DSourceBaseStyle {
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.SeriesPoint3DStorage);
        }
    }
    /// <summary>
    /// Exposes Points for trigger conditions although the matching style does not. A condition on
    /// it compares against a SeriesPoint3DCollection instance, which is a reference value, not the
    /// collection's contents.
    /// </summary>
    public class SeriesPoint3DStorageTriggerExtension : SeriesPoint3DSourceBaseTriggerExtension {
        #region Points
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPoint3DStorage), "Points")]
        [Category("Elements")]
        public DevExpress.Xpf.Charts.SeriesPoint3DCollection Points {
            get { return GetValue<SeriesPoint3DCollection>(SeriesPoint3DStorage.PointsProperty, typeof(DevExpress.Xpf.Charts.SeriesPoint3DStorage)); }
            set { SetValue(SeriesPoint3DStorage.PointsProperty, value); }
        }
        #endregion Points
    }
    /// <summary>
    /// Like the point storage style, it only sets the target type. Series3DStorage's Series
    /// collection is not styleable through this wrapper and is declared only on the trigger
    /// extension.
    /// </summary>
    public class Series3DStorageStyle : Series3DSourceBaseStyle {
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.Series3DStorage);
        }
    }
    /// <summary>
    /// Adds the Series collection as a trigger property typed Series3DCollection, compared as a
    /// single object value like Points above.
    /// </summary>
    public class Series3DStorageTriggerExtension : Series3DSourceBaseTriggerExtension {
        #region Series
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series3DStorage), "Series")]
        [Category("Elements")]
        public DevExpress.Xpf.Charts.Series3DCollection Series {
            get { return GetValue<Series3DCollection>(Series3DStorage.SeriesProperty, typeof(DevExpress.Xpf.Charts.Series3DStorage)); }
            set { SetValue(Series3DStorage.SeriesProperty, value); }
        }
        #endregion Series
    }
    /// <summary>
    /// Derives from the WPF PanelStyle wrapper rather than a chart base style, so the presentation
    /// element is styled as a panel and also inherits whatever members PanelStyle exposes. It adds
    /// two hidden properties for the point's model and item.
    /// </summary>
    public class SeriesPointItemPresentationStyle : System.Windows.Controls.TypedStyles.PanelStyle {
        protected override System.Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation);
        }
        #region Model
        /// <summary>
        /// Hidden both from property grids through Browsable false and from IntelliSense through
        /// EditorBrowsable Never. The property stays public, however, and remains settable from
        /// code and markup.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation), "Model")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DevExpress.Xpf.Charts.PointModel Model {
            get { return GetValue<PointModel>(SeriesPointItemPresentation.ModelProperty, typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation)); }
            set { SetValue(SeriesPointItemPresentation.ModelProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation), "Model")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MarkupExtension Model_Source {
            get { return GetSource_(SeriesPointItemPresentation.ModelProperty); }
            set { SetSource(SeriesPointItemPresentation.ModelProperty, value); }
        }
        #endregion Model
        #region PointItem
        /// <summary>
        /// Carries the same pair of hiding attributes as Model. The typed value and its _Source
        /// twin below share SeriesPointItemPresentation.PointItemProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation), "PointItem")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DevExpress.Xpf.Charts.SeriesPointItem PointItem {
            get { return GetValue<SeriesPointItem>(SeriesPointItemPresentation.PointItemProperty, typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation)); }
            set { SetValue(SeriesPointItemPresentation.PointItemProperty, value); }
        }
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.SeriesPointItemPresentation), "PointItem")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MarkupExtension PointItem_Source {
            // As with the other _Source getters, this returns the stored markup extension through
            // GetSource_, not the SeriesPointItem it resolves to.
            get { return GetSource_(SeriesPointItemPresentation.PointItemProperty); }
            set { SetSource(SeriesPointItemPresentation.PointItemProperty, value); }
        }
        #endregion PointItem
    }
}
