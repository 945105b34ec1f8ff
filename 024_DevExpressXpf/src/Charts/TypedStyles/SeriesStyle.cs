namespace DevExpress.Xpf.Charts.TypedStyles {
    using System;
    using System.Windows.Markup;
    using System.ComponentModel;
    using System.Windows;
    using DevExpress.Data.Filtering;
    using DevExpress.Xpf.TypedStyles;
    /// <summary>
    /// Strongly typed style for chart series. Each Series dependency property is exposed as a pair
    /// of members. The plain member takes a literal value through GetValue and SetValue. The member
    /// ending in _Source takes a MarkupExtension, such as a binding or a resource reference,
    /// through GetSource_ and SetSource. Both members of a pair use the same Series property key,
    /// so they describe one setting. When a pair is added or renamed, its DXTypedStyleDescription
    /// name, category and browsability attributes must match on both members.
    /// </summary>
    public class SeriesStyle : DevExpress.Xpf.Charts.TypedStyles.ChartElementStyle {
        /// <summary>
        /// GetTargetType returns the Series type, so values set on this style apply to Series
        /// objects and to types derived from Series. Every property below reads and writes a
        /// dependency property declared on Series, so changing the target type here would make
        /// those property keys mismatch the target.
        /// </summary>
        protected override Type GetTargetType() {
            return typeof(DevExpress.Xpf.Charts.Series);
        }

        /// <summary>
        /// Gets or sets whether the series animation should start automatically.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "AnimationAutoStartMode")]
        [Category("Animation")]
        public AnimationAutoStartMode AnimationAutoStartMode { get => GetValue<AnimationAutoStartMode>(Series.AnimationAutoStartModeProperty, typeof(Series)); set => SetValue(Series.AnimationAutoStartModeProperty, value); }

        /// <summary>
        /// The MarkupExtension form of AnimationAutoStartMode. It is keyed on the same
        /// AnimationAutoStartModeProperty as the typed member above, so markup can supply the start
        /// mode from a binding or a resource instead of a literal enum value.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "AnimationAutoStartMode")]
        [Category("Animation")]
        public MarkupExtension AnimationAutoStartMode_Source { get => GetSource_(Series.AnimationAutoStartModeProperty); set => SetSource(Series.AnimationAutoStartModeProperty, value); }

        /// <summary>
        /// Gets or sets the name of the data source data field, which contains the argument scale points of a series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ArgumentDataMember")]
        [Category("Data")]
        public string ArgumentDataMember { get => GetValue<string>(Series.ArgumentDataMemberProperty, typeof(Series)); set => SetValue(Series.ArgumentDataMemberProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ArgumentDataMember. It shares ArgumentDataMemberProperty
        /// with the string member, so the field name can come from a binding rather than a fixed
        /// string.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ArgumentDataMember")]
        [Category("Data")]
        public MarkupExtension ArgumentDataMember_Source { get => GetSource_(Series.ArgumentDataMemberProperty); set => SetSource(Series.ArgumentDataMemberProperty, value); }

        /// <summary>
        /// Gets or sets the type of scale used by the series' argument axis.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ArgumentScaleType")]
        [Category("Behavior")]
        public ScaleType ArgumentScaleType { get => GetValue<ScaleType>(Series.ArgumentScaleTypeProperty, typeof(Series)); set => SetValue(Series.ArgumentScaleTypeProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ArgumentScaleType. It uses the same
        /// ArgumentScaleTypeProperty key as the ScaleType member above.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ArgumentScaleType")]
        [Category("Behavior")]
        public MarkupExtension ArgumentScaleType_Source { get => GetSource_(Series.ArgumentScaleTypeProperty); set => SetSource(Series.ArgumentScaleTypeProperty, value); }

        /// <summary>
        /// Gets or sets a value indicating whether it is possible to specify the series visibility in a legend by checking/unchecking a legend item.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "CheckableInLegend")]
        [Category("Behavior")]
        public bool CheckableInLegend { get => GetValue<bool>(Series.CheckableInLegendProperty, typeof(Series)); set => SetValue(Series.CheckableInLegendProperty, value); }

        /// <summary>
        /// The MarkupExtension form of CheckableInLegend. It is keyed on CheckableInLegendProperty,
        /// like the bool member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "CheckableInLegend")]
        [Category("Behavior")]
        public MarkupExtension CheckableInLegend_Source { get => GetSource_(Series.CheckableInLegendProperty); set => SetSource(Series.CheckableInLegendProperty, value); }

        /// <summary>
        /// Gets or sets a value indicating whether the series is checked in the legend.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "CheckedInLegend")]
        [Category("Behavior")]
        public bool CheckedInLegend { get => GetValue<bool>(Series.CheckedInLegendProperty, typeof(Series)); set => SetValue(Series.CheckedInLegendProperty, value); }

        /// <summary>
        /// The MarkupExtension form of CheckedInLegend. It uses the same CheckedInLegendProperty
        /// key, so a binding here drives the same legend check state as the bool member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "CheckedInLegend")]
        [Category("Behavior")]
        public MarkupExtension CheckedInLegend_Source { get => GetSource_(Series.CheckedInLegendProperty); set => SetSource(Series.CheckedInLegendProperty, value); }

        /// <summary>
        /// Gets or sets the name of the data source data field, which contains points' colors.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ColorDataMember")]
        [Category("Data")]
        public string ColorDataMember { get => GetValue<string>(Series.ColorDataMemberProperty, typeof(Series)); set => SetValue(Series.ColorDataMemberProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ColorDataMember. It shares ColorDataMemberProperty with the
        /// string member above.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ColorDataMember")]
        [Category("Data")]
        public MarkupExtension ColorDataMember_Source { get => GetSource_(Series.ColorDataMemberProperty); set => SetSource(Series.ColorDataMemberProperty, value); }

        /// <summary>
        /// Gets or sets a colorizer, which is used to assign a color to each series point based on its argument and value. This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Colorizer")]
        [Category("Appearance")]
        public ChartColorizerBase Colorizer { get => GetValue<ChartColorizerBase>(Series.ColorizerProperty, typeof(Series)); set => SetValue(Series.ColorizerProperty, value); }

        /// <summary>
        /// The MarkupExtension form of Colorizer. It is keyed on ColorizerProperty, which lets a
        /// colorizer come from a resource or a binding instead of an inline ChartColorizerBase
        /// instance.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Colorizer")]
        [Category("Appearance")]
        public MarkupExtension Colorizer_Source { get => GetSource_(Series.ColorizerProperty); set => SetSource(Series.ColorizerProperty, value); }

        /// <summary>
        /// Gets or sets the conjunction type used to combine the series data filtering conditions.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DataFiltersConjunctionMode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ConjunctionTypes DataFiltersConjunctionMode { get => GetValue<ConjunctionTypes>(Series.DataFiltersConjunctionModeProperty, typeof(Series)); set => SetValue(Series.DataFiltersConjunctionModeProperty, value); }

        /// <summary>
        /// The MarkupExtension form of DataFiltersConjunctionMode. It carries the same
        /// EditorBrowsable Never and Browsable false attributes as its typed twin, so both stay
        /// hidden from IntelliSense and the property grid together.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DataFiltersConjunctionMode")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public MarkupExtension DataFiltersConjunctionMode_Source { get => GetSource_(Series.DataFiltersConjunctionModeProperty); set => SetSource(Series.DataFiltersConjunctionModeProperty, value); }

        /// <summary>
        /// Gets or sets the source of data from which the series data is taken.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DataSource")]
        [Category("Data")]
        public object DataSource { get => GetValue<object>(Series.DataSourceProperty, typeof(Series)); set => SetValue(Series.DataSourceProperty, value); }

        /// <summary>
        /// The MarkupExtension form of DataSource. The typed member is declared as object, so any
        /// value type is accepted there. This member accepts a binding or resource reference for
        /// the same DataSourceProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DataSource")]
        [Category("Data")]
        public MarkupExtension DataSource_Source { get => GetSource_(Series.DataSourceProperty); set => SetSource(Series.DataSourceProperty, value); }

        /// <summary>
        /// Gets or sets a name for a series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DisplayName")]
        [Category("Presentation")]
        public string DisplayName { get => GetValue<string>(Series.DisplayNameProperty, typeof(Series)); set => SetValue(Series.DisplayNameProperty, value); }

        /// <summary>
        /// The MarkupExtension form of DisplayName. It is keyed on DisplayNameProperty, like the
        /// string member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "DisplayName")]
        [Category("Presentation")]
        public MarkupExtension DisplayName_Source { get => GetSource_(Series.DisplayNameProperty); set => SetSource(Series.DisplayNameProperty, value); }

        /// <summary>
        /// Gets or sets the criteria used to filter series data.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "FilterCriteria")]
        [Category("Data")]
        [Browsable(false)]
        public CriteriaOperator FilterCriteria { get => GetValue<CriteriaOperator>(Series.FilterCriteriaProperty, typeof(Series)); set => SetValue(Series.FilterCriteriaProperty, value); }

        /// <summary>
        /// The MarkupExtension form of FilterCriteria. Like the typed CriteriaOperator member, it
        /// is marked Browsable false, so neither appears in the property grid. It shares
        /// FilterCriteriaProperty, which is a separate key from FilterStringProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "FilterCriteria")]
        [Category("Data")]
        [Browsable(false)]
        public MarkupExtension FilterCriteria_Source { get => GetSource_(Series.FilterCriteriaProperty); set => SetSource(Series.FilterCriteriaProperty, value); }

        /// <summary>
        /// Gets or sets a filter string, which is applied to filter series data.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "FilterString")]
        [Category("Data")]
        public string FilterString { get => GetValue<string>(Series.FilterStringProperty, typeof(Series)); set => SetValue(Series.FilterStringProperty, value); }

        /// <summary>
        /// The MarkupExtension form of FilterString. It uses FilterStringProperty, which is
        /// distinct from the FilterCriteriaProperty key used by the criteria pair above.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "FilterString")]
        [Category("Data")]
        public MarkupExtension FilterString_Source { get => GetSource_(Series.FilterStringProperty); set => SetSource(Series.FilterStringProperty, value); }

        /// <summary>
        /// Gets a label that is shared among all series points.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Label")]
        [Category("Elements")]
        public SeriesLabel Label { get => GetValue<SeriesLabel>(Series.LabelProperty, typeof(Series)); set => SetValue(Series.LabelProperty, value); }

        /// <summary>
        /// The MarkupExtension form of Label. It is keyed on LabelProperty and lets a shared
        /// SeriesLabel be supplied from a resource.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Label")]
        [Category("Elements")]
        public MarkupExtension Label_Source { get => GetSource_(Series.LabelProperty); set => SetSource(Series.LabelProperty, value); }

        /// <summary>
        /// Gets or sets whether a label, associated with a series, is displayed.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LabelsVisibility")]
        [Category("Behavior")]
        public bool LabelsVisibility { get => GetValue<bool>(Series.LabelsVisibilityProperty, typeof(Series)); set => SetValue(Series.LabelsVisibilityProperty, value); }

        /// <summary>
        /// The MarkupExtension form of LabelsVisibility. It uses the same LabelsVisibilityProperty
        /// key as the bool member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LabelsVisibility")]
        [Category("Behavior")]
        public MarkupExtension LabelsVisibility_Source { get => GetSource_(Series.LabelsVisibilityProperty); set => SetSource(Series.LabelsVisibilityProperty, value); }

        /// <summary>
        /// Gets or sets a legend, to which series are assigned.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Legend")]
        [Category("Presentation")]
        public object Legend { get => GetValue<object>(Series.LegendProperty, typeof(Series)); set => SetValue(Series.LegendProperty, value); }

        /// <summary>
        /// The MarkupExtension form of Legend. The typed member is object-typed, and this member
        /// binds the same LegendProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Legend")]
        [Category("Presentation")]
        public MarkupExtension Legend_Source { get => GetSource_(Series.LegendProperty); set => SetSource(Series.LegendProperty, value); }

        /// <summary>
        /// Gets or sets an individual legend marker template for the series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendMarkerTemplate")]
        [Category("Presentation")]
        public System.Windows.DataTemplate LegendMarkerTemplate { get => GetValue<System.Windows.DataTemplate>(Series.LegendMarkerTemplateProperty, typeof(Series)); set => SetValue(Series.LegendMarkerTemplateProperty, value); }

        /// <summary>
        /// The MarkupExtension form of LegendMarkerTemplate. It lets the DataTemplate come from a
        /// resource reference for LegendMarkerTemplateProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendMarkerTemplate")]
        [Category("Presentation")]
        public MarkupExtension LegendMarkerTemplate_Source { get => GetSource_(Series.LegendMarkerTemplateProperty); set => SetSource(Series.LegendMarkerTemplateProperty, value); }

        /// <summary>
        /// This property is now obsolete. Use the Series.LegendTextPattern property instead.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendPointOptions")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [System.Obsolete("The Series.LegendPointOptions property is obsolete now. Use the Series.LegendTextPattern property instead.", false)]
        public PointOptions LegendPointOptions { get => GetValue<PointOptions>(Series.LegendPointOptionsProperty, typeof(Series)); set => SetValue(Series.LegendPointOptionsProperty, value); }

        /// <summary>
        /// The MarkupExtension form of LegendPointOptions. It repeats the Obsolete attribute with
        /// error set to false, so using it gives a compiler warning rather than an error, just as
        /// the typed member does. Both members are also hidden from editors.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendPointOptions")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [System.Obsolete("The Series.LegendPointOptions property is obsolete now. Use the Series.LegendTextPattern property instead.", false)]
        public MarkupExtension LegendPointOptions_Source { get => GetSource_(Series.LegendPointOptionsProperty); set => SetSource(Series.LegendPointOptionsProperty, value); }

        /// <summary>
        /// Gets or sets the legend text pattern for the series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendTextPattern")]
        [Category("Presentation")]
        public string LegendTextPattern { get => GetValue<string>(Series.LegendTextPatternProperty, typeof(Series)); set => SetValue(Series.LegendTextPatternProperty, value); }

        /// <summary>
        /// The MarkupExtension form of LegendTextPattern. It is keyed on LegendTextPatternProperty,
        /// the replacement named in the obsolete LegendPointOptions message.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "LegendTextPattern")]
        [Category("Presentation")]
        public MarkupExtension LegendTextPattern_Source { get => GetSource_(Series.LegendTextPatternProperty); set => SetSource(Series.LegendTextPatternProperty, value); }

        /// <summary>
        /// This property is now obsolete. Use the SeriesLabel.TextPattern property instead.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "PointOptions")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [System.Obsolete("The Series.PointOptions property is obsolete now. Use the SeriesLabel.TextPattern property instead.", false)]
        public PointOptions PointOptions { get => GetValue<PointOptions>(Series.PointOptionsProperty, typeof(Series)); set => SetValue(Series.PointOptionsProperty, value); }

        /// <summary>
        /// The MarkupExtension form of PointOptions. It keeps the same non-error Obsolete attribute
        /// and hidden-editor attributes as the typed PointOptions member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "PointOptions")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [System.Obsolete("The Series.PointOptions property is obsolete now. Use the SeriesLabel.TextPattern property instead.", false)]
        public MarkupExtension PointOptions_Source { get => GetSource_(Series.PointOptionsProperty); set => SetSource(Series.PointOptionsProperty, value); }

        /// <summary>
        /// Gets or sets whether the series is displayed within a legend.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ShowInLegend")]
        [Category("Behavior")]
        public bool ShowInLegend { get => GetValue<bool>(Series.ShowInLegendProperty, typeof(Series)); set => SetValue(Series.ShowInLegendProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ShowInLegend. It is keyed on ShowInLegendProperty, like the
        /// bool member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ShowInLegend")]
        [Category("Behavior")]
        public MarkupExtension ShowInLegend_Source { get => GetSource_(Series.ShowInLegendProperty); set => SetSource(Series.ShowInLegendProperty, value); }

        /// <summary>
        /// Gets or sets whether a tooltip, associated with a series, is displayed.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipEnabled")]
        [Category("Behavior")]
        public bool? ToolTipEnabled { get => GetValue<bool?>(Series.ToolTipEnabledProperty, typeof(Series)); set => SetValue(Series.ToolTipEnabledProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipEnabled. The typed member is bool?, so it accepts
        /// null as well as true and false. This member binds the same ToolTipEnabledProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipEnabled")]
        [Category("Behavior")]
        public MarkupExtension ToolTipEnabled_Source { get => GetSource_(Series.ToolTipEnabledProperty); set => SetSource(Series.ToolTipEnabledProperty, value); }

        /// <summary>
        /// Gets or sets the tooltip hint object, that allows the chart to display the tooltips for all points of the series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipHint")]
        [Category("Common")]
        public object ToolTipHint { get => GetValue<object>(Series.ToolTipHintProperty, typeof(Series)); set => SetValue(Series.ToolTipHintProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipHint. It is keyed on ToolTipHintProperty, whose typed
        /// member is object.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipHint")]
        [Category("Common")]
        public MarkupExtension ToolTipHint_Source { get => GetSource_(Series.ToolTipHintProperty); set => SetSource(Series.ToolTipHintProperty, value); }

        /// <summary>
        /// Gets or sets the name of the data source data field, which provides tooltip hints for the series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipHintDataMember")]
        [Category("Data")]
        public string ToolTipHintDataMember { get => GetValue<string>(Series.ToolTipHintDataMemberProperty, typeof(Series)); set => SetValue(Series.ToolTipHintDataMemberProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipHintDataMember. It shares
        /// ToolTipHintDataMemberProperty with the string member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipHintDataMember")]
        [Category("Data")]
        public MarkupExtension ToolTipHintDataMember_Source { get => GetSource_(Series.ToolTipHintDataMemberProperty); set => SetSource(Series.ToolTipHintDataMemberProperty, value); }

        /// <summary>
        /// Gets or sets a point information template for the tooltip associated with series points.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipPointPattern")]
        [Category("Common")]
        public string ToolTipPointPattern { get => GetValue<string>(Series.ToolTipPointPatternProperty, typeof(Series)); set => SetValue(Series.ToolTipPointPatternProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipPointPattern. It uses the same
        /// ToolTipPointPatternProperty key as the string member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipPointPattern")]
        [Category("Common")]
        public MarkupExtension ToolTipPointPattern_Source { get => GetSource_(Series.ToolTipPointPatternProperty); set => SetSource(Series.ToolTipPointPatternProperty, value); }

        /// <summary>
        /// Gets or sets the template used to specify information displayed within the individual tooltips associated with series points.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipPointTemplate")]
        [Category("Common")]
        public System.Windows.DataTemplate ToolTipPointTemplate { get => GetValue<System.Windows.DataTemplate>(Series.ToolTipPointTemplateProperty, typeof(Series)); set => SetValue(Series.ToolTipPointTemplateProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipPointTemplate. It lets the DataTemplate for
        /// ToolTipPointTemplateProperty come from a resource.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipPointTemplate")]
        [Category("Common")]
        public MarkupExtension ToolTipPointTemplate_Source { get => GetSource_(Series.ToolTipPointTemplateProperty); set => SetSource(Series.ToolTipPointTemplateProperty, value); }

        /// <summary>
        /// Gets or sets a series information template for the tooltip associated with a series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipSeriesPattern")]
        [Category("Common")]
        public string ToolTipSeriesPattern { get => GetValue<string>(Series.ToolTipSeriesPatternProperty, typeof(Series)); set => SetValue(Series.ToolTipSeriesPatternProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipSeriesPattern. It is keyed on
        /// ToolTipSeriesPatternProperty.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipSeriesPattern")]
        [Category("Common")]
        public MarkupExtension ToolTipSeriesPattern_Source { get => GetSource_(Series.ToolTipSeriesPatternProperty); set => SetSource(Series.ToolTipSeriesPatternProperty, value); }

        /// <summary>
        /// Gets or sets the template used to specify information displayed within the tooltip associated with series.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipSeriesTemplate")]
        [Category("Common")]
        public System.Windows.DataTemplate ToolTipSeriesTemplate { get => GetValue<System.Windows.DataTemplate>(Series.ToolTipSeriesTemplateProperty, typeof(Series)); set => SetValue(Series.ToolTipSeriesTemplateProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ToolTipSeriesTemplate. It uses the same
        /// ToolTipSeriesTemplateProperty key as the DataTemplate member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ToolTipSeriesTemplate")]
        [Category("Common")]
        public MarkupExtension ToolTipSeriesTemplate_Source { get => GetSource_(Series.ToolTipSeriesTemplateProperty); set => SetSource(Series.ToolTipSeriesTemplateProperty, value); }

        /// <summary>
        /// Gets or sets the name of the data source data field, which contains values, assigned to the series value axis.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ValueDataMember")]
        [Category("Data")]
        public string ValueDataMember { get => GetValue<string>(Series.ValueDataMemberProperty, typeof(Series)); set => SetValue(Series.ValueDataMemberProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ValueDataMember. It shares ValueDataMemberProperty with the
        /// string member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ValueDataMember")]
        [Category("Data")]
        public MarkupExtension ValueDataMember_Source { get => GetSource_(Series.ValueDataMemberProperty); set => SetSource(Series.ValueDataMemberProperty, value); }

        /// <summary>
        /// Gets or sets the type of scale used by the series' value axis.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ValueScaleType")]
        [Category("Behavior")]
        public ScaleType ValueScaleType { get => GetValue<ScaleType>(Series.ValueScaleTypeProperty, typeof(Series)); set => SetValue(Series.ValueScaleTypeProperty, value); }

        /// <summary>
        /// The MarkupExtension form of ValueScaleType. It uses ValueScaleTypeProperty, which is
        /// separate from the ArgumentScaleType key.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "ValueScaleType")]
        [Category("Behavior")]
        public MarkupExtension ValueScaleType_Source { get => GetSource_(Series.ValueScaleTypeProperty); set => SetSource(Series.ValueScaleTypeProperty, value); }

        /// <summary>
        /// Gets or sets the series visibility.
        /// This is a dependency property.
        /// </summary>

        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Visible")]
        [Category("Behavior")]
        public bool Visible { get => GetValue<bool>(Series.VisibleProperty, typeof(Series)); set => SetValue(Series.VisibleProperty, value); }

        /// <summary>
        /// The MarkupExtension form of Visible. It is keyed on VisibleProperty, so a binding here
        /// drives the same visibility as the bool member.
        /// </summary>
        [DXTypedStyleDescription(typeof(DevExpress.Xpf.Charts.Series), "Visible")]
        [Category("Behavior")]
        public MarkupExtension Visible_Source { get => GetSource_(Series.VisibleProperty); set => SetSource(Series.VisibleProperty, value); }
    }
}
