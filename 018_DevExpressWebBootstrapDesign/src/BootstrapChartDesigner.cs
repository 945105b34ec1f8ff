/*
 * Provides the design-time side of the Bootstrap chart controls: control designers, smart-tag
 * action lists, the collection editor dialog and the property editor that opens it. When a chart's
 * design view is created, the designer subscribes to the widget's design-mode event. It then
 * answers with a placeholder built from two checks: whether the chart has series and a data
 * source, and whether the web.config resources section lists both required resource types. Action
 * lists expose a few chart properties by name and forward every read and write through the
 * designer, which also raises PropertyChanged. The editor dialog lists series, value axes and
 * client-side events, using collection owners that define which series types can be added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Web.UI.Design.WebControls;
using System.Windows.Forms;
using DevExpress.Web.Design;
using DevExpress.Web.WebClientUIControl.Internal;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Bootstrap.Design;

namespace DevExpress.Web.Bootstrap.Design {
    /// <summary>
    /// Designer for the Bootstrap callback panel. It turns theming off, adds the Bootstrap assembly
    /// reference, registers the ASPxWebControl tag prefix, uses the Bootstrap web.config manager
    /// and hands component-change notifications to BootstrapDesignerHelper.
    /// </summary>
    public class BootstrapCallbackPanelDesigner : ASPxPanelBaseDesigner {
        public override bool IsThemableControl() {
            return false;
        }
        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }
        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }
        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }
        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
    }
    /// <summary>
    /// Shared base for data-bound Bootstrap client widgets. Each subclass supplies the design-mode
    /// info that decides what placeholder the design surface shows.
    /// </summary>
    public abstract class BootstrapWebUIDataControlDesigner : ASPxDataWebControlDesigner {
        /// <summary>
        /// Both of these resource types must be registered before the widget counts as configured;
        /// see HasResourcesConfigSection.
        /// </summary>
        static ResourcesType[] resourceTypes = new ResourcesType[] { ResourcesType.ThirdParty, ResourcesType.DevExtreme };
        protected abstract ClientControlsDesignModeInfo CreateClientControlsDesignModeInfo();

        public override bool IsThemableControl() {
            return false;
        }
        /// <summary>
        /// Returns true when either source lists every type in resourceTypes. That source is the
        /// project's web.config, read through a new WebConfigManager, or the runtime
        /// ConfigurationSettings.Resources. Except(...).Any() is false only when nothing required
        /// is missing. For example, if web.config lists only ThirdParty, Except leaves
        /// {DevExtreme}, so the first test fails and the runtime settings decide. Extra or
        /// duplicate entries do not matter, and a null list simply fails its own test.
        /// </summary>
        public virtual bool HasResourcesConfigSection() {
            WebConfigManager webConfigManager = new WebConfigManager(DesignerHost); ;
            IEnumerable<ResourcesType> resourcesSectionParameters = webConfigManager.GetResourcesSectionParametersFromWebConfig();
            return (resourcesSectionParameters != null && !resourceTypes.Except(resourcesSectionParameters).Any()) ||
                (DevExpress.Web.Internal.ConfigurationSettings.Resources != null && !resourceTypes.Except(DevExpress.Web.Internal.ConfigurationSettings.Resources).Any());
        }
        /// <summary>
        /// Default for widgets that need no particular properties; chart designers override this to
        /// check series and data.
        /// </summary>
        public virtual bool AreNecessaryPropertiesSet() {
            return true;
        }
        /// <summary>
        /// The handler is attached only when the view control is a BootstrapWebClientUIWidget.
        /// Other controls keep the placeholder the base designer gives them, and each newly created
        /// view control gets its own subscription.
        /// </summary>
        protected override System.Web.UI.Control CreateViewControl() {
            System.Web.UI.Control control = base.CreateViewControl();
            var browserExtControl = control as BootstrapWebClientUIWidget;
            if(browserExtControl != null) {
                browserExtControl.CreateDesignModeControl += new EventHandler<DesignModeControlEventArgs>(OnWebControlCreateDesignModeControl);
            }
            return control;
        }
        /// <summary>
        /// Builds the info again on every request, so the placeholder reflects the current property
        /// and web.config state rather than a cached one.
        /// </summary>
        void OnWebControlCreateDesignModeControl(object sender, DesignModeControlEventArgs e) {
            ClientControlsDesignModeInfo bec = CreateClientControlsDesignModeInfo();
            e.DesignModeControl = new ClientControlsDesignModeControl(bec, Control);
        }
    }
    /// <summary>
    /// Common designer for Cartesian, pie and polar charts. It adds the collection editor dialog,
    /// the property checks for the placeholder and smart-tag proxies for the title and data source
    /// URL.
    /// </summary>
    public class BootstrapChartDesignerBase : BootstrapWebUIDataControlDesigner {
        public BootstrapChartBase ChartBase {
            // A direct cast, so this throws if the designer is attached to a component that is not
            // a BootstrapChartBase.
            get { return (BootstrapChartBase)Component; }
        }
        public override void Initialize(System.ComponentModel.IComponent component) {
            base.Initialize(component);
            AboutDialogHelper.ShowTrialAbout(Component.Site);
        }
        /// <summary>
        /// Opens the editor dialog built by BootstrapChartCommonFormDesigner, which starts from the
        /// series, value axis and client-side event pages.
        /// </summary>
        public override void RunDesigner() {
            ShowDialog(new DevExpress.Web.Design.WrapperEditorForm(new BootstrapChartCommonFormDesigner(ChartBase, DesignerHost)));
        }
        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }
        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }
        public override bool HasClientSideEvents() {
            return true;
        }
        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }
        public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }
        /// <summary>
        /// Requires chart settings and a data source together. Chart settings means at least one
        /// series or at least one property collected for the common series settings. A data source
        /// means a DataSourceID, a DataSourceUrl or a DataSource object. For example, two series
        /// with only DataSourceUrl set returns true, while series without any data source returns
        /// false.
        /// </summary>
        public override bool AreNecessaryPropertiesSet() {
            bool isChartSettingsSet = ChartBase.SeriesCollection.Count > 0 || ChartBase.SettingsCommonSeries.JsonCollector.PropertiesCount > 0;
            bool dataResourceSet =
                !String.IsNullOrEmpty(ChartBase.DataSourceID) || !string.IsNullOrEmpty(ChartBase.DataSourceUrl) || ChartBase.DataSource != null;
            // Both flags are computed before the collector is reset, so the reset, which runs on
            // every call, cannot change this call's result.
            ChartBase.SettingsCommonSeries.JsonCollector.ResetPropertiesInfo();
            return isChartSettingsSet && dataResourceSet;
        }
        /// <summary>
        /// Smart-tag proxy: the setter writes to the chart, then reports the change under the same
        /// name so the designer persists it.
        /// </summary>
        protected internal string TitleText {
            get { return ChartBase.TitleText; }
            set {
                ChartBase.TitleText = value;
                PropertyChanged("TitleText");
            }
        }
        protected internal string DataSourceUrl {
            get { return ChartBase.DataSourceUrl; }
            set {
                ChartBase.DataSourceUrl = value;
                PropertyChanged("DataSourceUrl");
            }
        }
        /// <summary>
        /// Both arguments are negated: they say what is missing (settings or data, and resource
        /// registration), not what is present.
        /// </summary>
        protected override ClientControlsDesignModeInfo CreateClientControlsDesignModeInfo() {
            return BootstrapChartDesignModeInfoGenerator.GenerateChartInfo(!AreNecessaryPropertiesSet(), !HasResourcesConfigSection());
        }
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapChartDesignerActionsListBase(this);
        }
    }
    /// <summary>
    /// Adds Rotated and UseAggregation proxies and swaps in the action list that shows them.
    /// </summary>
    public class BootstrapChartDesigner : BootstrapChartDesignerBase {
        public BootstrapChart Chart {
            get { return (BootstrapChart)ChartBase; }
        }
        protected internal bool Rotated {
            get { return Chart.Rotated; }
            set {
                Chart.Rotated = value;
                PropertyChanged("Rotated");
            }
        }
        protected internal bool UseAggregation {
            get { return Chart.UseAggregation; }
            set {
                Chart.UseAggregation = value;
                PropertyChanged("UseAggregation");
            }
        }
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapChartDesignerActionsList(this);
        }
    }
    /// <summary>
    /// Designer for the pie chart; its proxies cover diameter, start angle and pie type, and its
    /// placeholder comes from the pie-specific generator.
    /// </summary>
    public class BootstrapPieChartDesigner : BootstrapChartDesignerBase {
        public BootstrapPieChart Chart {
            get { return (BootstrapPieChart)ChartBase; }
        }
        protected internal decimal Diameter {
            get { return Chart.Diameter; }
            set {
                Chart.Diameter = value;
                PropertyChanged("Diameter");
            }
        }
        protected internal decimal StartAngle {
            get { return Chart.StartAngle; }
            set {
                Chart.StartAngle = value;
                PropertyChanged("StartAngle");
            }
        }
        protected internal PieChartType Type {
            get { return Chart.Type; }
            set {
                Chart.Type = value;
                PropertyChanged("Type");
            }
        }
        protected override ClientControlsDesignModeInfo CreateClientControlsDesignModeInfo() {
            return BootstrapChartDesignModeInfoGenerator.GeneratePieChartInfo(!AreNecessaryPropertiesSet(), !HasResourcesConfigSection());
        }
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapPieChartDesignerActionsList(this);
        }
    }
    /// <summary>
    /// Designer for the polar chart; it adds only the UseSpiderWeb proxy and a polar-specific
    /// placeholder.
    /// </summary>
    public class BootstrapPolarChartDesigner : BootstrapChartDesignerBase {
        public BootstrapPolarChart Chart {
            get { return (BootstrapPolarChart)ChartBase; }
        }
        protected internal bool UseSpiderWeb {
            get { return Chart.UseSpiderWeb; }
            set {
                Chart.UseSpiderWeb = value;
                PropertyChanged("UseSpiderWeb");
            }
        }
        protected override ClientControlsDesignModeInfo CreateClientControlsDesignModeInfo() {
            return BootstrapChartDesignModeInfoGenerator.GeneratePolarChartInfo(!AreNecessaryPropertiesSet(), !HasResourcesConfigSection());
        }
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapPolarChartDesignerActionsList(this);
        }
    }
    /// <summary>
    /// Smart-tag list shared by every chart designer. Its public properties are the targets that
    /// the DesignerActionPropertyItem entries name, so each item's name must match a property on
    /// this class or on a subclass.
    /// </summary>
    public class BootstrapChartDesignerActionsListBase : ASPxWebControlDesignerActionList {
        /// <summary>
        /// Holds the owning designer; subclasses reassign it and cast it to their own designer
        /// type, and the constructor parameter types make those casts succeed.
        /// </summary>
        protected BootstrapChartDesignerBase fDesigner;
        public BootstrapChartDesignerActionsListBase(BootstrapChartDesignerBase designer)
            : base(designer) {
            this.fDesigner = designer;
        }
        protected BootstrapChartDesignerBase ChartDesignerBase {
            get { return fDesigner; }
        }
        /// <summary>
        /// Takes the base items first, then appends the two items shared by all charts. Subclasses
        /// call this and append their own items after it.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems() {
            DesignerActionItemCollection actionItems = base.GetSortedActionItems();
            actionItems.Add(new DesignerActionPropertyItem("DataSourceUrl", "Data Source Url", "Data"));
            actionItems.Add(new DesignerActionPropertyItem("TitleText", "Title Text", "Misc"));
            return actionItems;
        }
        /// <summary>
        /// The URL editor attributes give the smart-tag field a URL picker instead of plain text
        /// entry.
        /// </summary>
        [System.ComponentModel.Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor)), System.Web.UI.UrlProperty]
        public string DataSourceUrl {
            get { return ChartDesignerBase.DataSourceUrl; }
            set { ChartDesignerBase.DataSourceUrl = value; }
        }
        public string TitleText {
            get { return ChartDesignerBase.TitleText; }
            set { ChartDesignerBase.TitleText = value; }
        }
    }
    /// <summary>
    /// Smart-tag list for the Cartesian chart, which adds the Rotated and UseAggregation toggles.
    /// </summary>
    public class BootstrapChartDesignerActionsList : BootstrapChartDesignerActionsListBase {
        public BootstrapChartDesignerActionsList(BootstrapChartDesigner designer)
            : base(designer) {
            this.fDesigner = designer;
        }
        protected BootstrapChartDesigner ChartDesigner {
            get { return (BootstrapChartDesigner)fDesigner; }
        }
        public bool Rotated {
            get { return ChartDesigner.Rotated; }
            set { ChartDesigner.Rotated = value; }
        }
        public bool UseAggregation {
            get { return ChartDesigner.UseAggregation; }
            set { ChartDesigner.UseAggregation = value; }
        }
        /// <summary>
        /// Appends Rotated and UseAggregation after the shared Data Source Url and Title Text
        /// items.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems() {
            DesignerActionItemCollection actionItems = base.GetSortedActionItems();
            actionItems.Add(new DesignerActionPropertyItem("Rotated", "Rotated", "Layout"));
            actionItems.Add(new DesignerActionPropertyItem("UseAggregation", "Use Aggregation", "Settings"));
            return actionItems;
        }
    }
    /// <summary>
    /// Smart-tag list for the pie chart; each of its three properties passes through the pie
    /// designer, which raises PropertyChanged.
    /// </summary>
    public class BootstrapPieChartDesignerActionsList : BootstrapChartDesignerActionsListBase {
        public BootstrapPieChartDesignerActionsList(BootstrapPieChartDesigner designer)
            : base(designer) {
            this.fDesigner = designer;
        }
        protected BootstrapPieChartDesigner PieChartDesigner {
            get { return (BootstrapPieChartDesigner)fDesigner; }
        }
        public decimal Diameter {
            get { return PieChartDesigner.Diameter; }
            set { PieChartDesigner.Diameter = value; }
        }
        public decimal StartAngle {
            get { return PieChartDesigner.StartAngle; }
            set { PieChartDesigner.StartAngle = value; }
        }
        public PieChartType Type {
            get { return PieChartDesigner.Type; }
            set { PieChartDesigner.Type = value; }
        }
        public override DesignerActionItemCollection GetSortedActionItems() {
            DesignerActionItemCollection actionItems = base.GetSortedActionItems();
            actionItems.Add(new DesignerActionPropertyItem("Diameter", "Diameter", "Appearance"));
            actionItems.Add(new DesignerActionPropertyItem("StartAngle", "Start Angle", "Appearance"));
            actionItems.Add(new DesignerActionPropertyItem("Type", "Type", "Settings"));
            return actionItems;
        }
    }
    /// <summary>
    /// Smart-tag list for the polar chart, with a single extra UseSpiderWeb toggle.
    /// </summary>
    public class BootstrapPolarChartDesignerActionsList : BootstrapChartDesignerActionsListBase {
        public BootstrapPolarChartDesignerActionsList(BootstrapPolarChartDesigner designer)
            : base(designer) {
            fDesigner = designer;
        }
        protected BootstrapPolarChartDesigner PolarChartDesigner {
            get { return (BootstrapPolarChartDesigner)fDesigner; }
        }
        public bool UseSpiderWeb {
            get { return PolarChartDesigner.UseSpiderWeb; }
            set { PolarChartDesigner.UseSpiderWeb = value; }
        }
        public override DesignerActionItemCollection GetSortedActionItems() {
            DesignerActionItemCollection actionItems = base.GetSortedActionItems();
            actionItems.Add(new DesignerActionPropertyItem("UseSpiderWeb", "Use Spider Web", "Appearance"));
            return actionItems;
        }
    }
    /// <summary>
    /// Editor dialog content for any chart. The main group is filled according to the chart's
    /// runtime type, and Chart casts the control passed to the base constructor.
    /// </summary>
    public class BootstrapChartCommonFormDesigner : CommonFormDesigner {
        public BootstrapChartCommonFormDesigner(BootstrapChartBase chart, IServiceProvider provider)
            : base(chart, provider) { }

        BootstrapChartBase Chart { get { return (BootstrapChartBase)Control; } }

        /// <summary>
        /// The pages are added in this order: series, value axes, then client-side events.
        /// </summary>
        protected override void CreateMainGroupItems() {
            AddSeriesItem();
            AddValueAxesItem();
            CreateClientSideEventsItem();
        }
        /// <summary>
        /// Picks the series collection owner by runtime type, and the first matching check wins. A
        /// chart that is none of the three types gets no series page.
        /// </summary>
        protected void AddSeriesItem() {
            if (Chart is BootstrapChart) {
                MainGroup.Add(CreateDesignerItem(new BootstrapChartSeriesItemOwner(Chart as BootstrapChart, Provider), typeof(ItemsEditorFrame), 7));
            } else if (Chart is BootstrapPolarChart) {
                MainGroup.Add(CreateDesignerItem(new BootstrapPolarChartSeriesItemOwner(Chart as BootstrapPolarChart, Provider), typeof(ItemsEditorFrame), 7));
            } else if (Chart is BootstrapPieChart) {
                MainGroup.Add(CreateDesignerItem(new BootstrapPieChartSeriesItemOwner(Chart as BootstrapPieChart, Provider), typeof(ItemsEditorFrame), 7));
            }
        }
        /// <summary>
        /// Only Cartesian charts have a value-axis collection, so pie and polar charts get no axes
        /// page.
        /// </summary>
        protected void AddValueAxesItem() {
            if (Chart is BootstrapChart) {
                MainGroup.Add(CreateDesignerItem(new BootstrapChartValueAxesItemOwner(Chart as BootstrapChart, Provider), typeof(ItemsEditorFrame), 8));
            }
        }
    }
    /// <summary>
    /// Editor owner for the value-axis collection. It allows only the one BootstrapChartValueAxis
    /// item type and is captioned "Value Axes".
    /// </summary>
    public class BootstrapChartValueAxesItemOwner : FlatCollectionItemsOwner<BootstrapChartValueAxis> {
        public BootstrapChartValueAxesItemOwner(BootstrapChart chart, IServiceProvider provider)
            : base(chart, provider, chart.ValueAxisCollection, "Value Axes") {
        }
    }
    /// <summary>
    /// Editor owner for Cartesian series. It offers one entry per series type registered in
    /// FillItemTypes and creates the plain BootstrapChartSeries when no type is chosen.
    /// </summary>
    public class BootstrapChartSeriesItemOwner : ItemsEditorOwner {
        public BootstrapChartSeriesItemOwner(BootstrapChart chart, IServiceProvider provider)
            : base(chart, "Series Collection", provider, chart.SeriesCollection) {
        }
        /// <summary>
        /// Lets the range selector's editor reuse this owner on the series collection of its inner
        /// chart.
        /// </summary>
        public BootstrapChartSeriesItemOwner(BootstrapRangeSelector rangeSelector, IServiceProvider provider)
            : base(rangeSelector, "Series Collection", provider, rangeSelector.Chart.SeriesCollection) {
        }
        public override Type GetDefaultItemType() {
            return typeof(BootstrapChartSeries);
        }
        /// <summary>
        /// Each call pairs a series type with the caption shown in the editor's add menu. A new
        /// series type must be registered here to become selectable.
        /// </summary>
        protected override void FillItemTypes() {
            AddItemType(typeof(BootstrapChartSeries), "Common Series");
            AddItemType(typeof(BootstrapChartAreaSeries), "Area Series");
            AddItemType(typeof(BootstrapChartBarSeries), "Bar Series");
            AddItemType(typeof(BootstrapChartBubbleSeries), "Bubble Series");
            AddItemType(typeof(BootstrapChartCandleStickSeries), "Candle Stick Series");
            AddItemType(typeof(BootstrapChartFullStackedAreaSeries), "Full Stacked Area Series");
            AddItemType(typeof(BootstrapChartFullStackedBarSeries), "Full Stacked Bar Series");
            AddItemType(typeof(BootstrapChartFullStackedLineSeries), "Full Stacked Line Series");
            AddItemType(typeof(BootstrapChartFullStackedSplineAreaSeries), "Full Stacked Spline Area Series");
            AddItemType(typeof(BootstrapChartFullStackedSplineSeries), "Full Stacked Spline Series");
            AddItemType(typeof(BootstrapChartLineSeries), "Line Series");
            AddItemType(typeof(BootstrapChartRangeAreaSeries), "Range Area Series");
            AddItemType(typeof(BootstrapChartRangeBarSeries), "Range Bar Series");
            AddItemType(typeof(BootstrapChartScatterSeries), "Scatter Series");
            AddItemType(typeof(BootstrapChartSplineAreaSeries), "Spline Area Series");
            AddItemType(typeof(BootstrapChartSplineSeries), "Spline Series");
            AddItemType(typeof(BootstrapChartStackedAreaSeries), "Stacked Area Series");
            AddItemType(typeof(BootstrapChartStackedBarSeries), "Stacked Bar Series");
            AddItemType(typeof(BootstrapChartStackedLineSeries), "Stacked Line Series");
            AddItemType(typeof(BootstrapChartStackedSplineAreaSeries), "Stacked Spline Area Series");
            AddItemType(typeof(BootstrapChartStackedSplineSeries), "Stacked Spline Series");
            AddItemType(typeof(BootstrapChartStepAreaSeries), "Step Area Series");
            AddItemType(typeof(BootstrapChartStepLineSeries), "Step Line Series");
            AddItemType(typeof(BootstrapChartStockSeries), "Stock Series");
        }
        /// <summary>
        /// Refuses a submenu entry for the plain common series type and defers every other type to
        /// the base rule.
        /// </summary>
        protected override bool CanCreateSubmenuItem(DesignEditorDescriptorItem parentMenuItem, IDesignTimeColumnAndEditorItem designTimeItem, bool isToolbar) {
            if (designTimeItem.ColumnType == typeof(BootstrapChartSeries))
                return false;
            return base.CanCreateSubmenuItem(parentMenuItem, designTimeItem, isToolbar);
        }
        /// <summary>
        /// The toolbar offers creating and adding items; the context menu below offers Group
        /// instead, and neither list has every action.
        /// </summary>
        protected override List<DesignEditorMenuRootItemActionType> GetToolbarActionTypes() {
            return new List<DesignEditorMenuRootItemActionType>() {
                DesignEditorMenuRootItemActionType.NewItem,
                DesignEditorMenuRootItemActionType.AddItem,
                DesignEditorMenuRootItemActionType.RemoveItem,
                DesignEditorMenuRootItemActionType.MoveUp,
                DesignEditorMenuRootItemActionType.MoveDown,
                DesignEditorMenuRootItemActionType.ClearAll
            };
        }
        protected override List<DesignEditorMenuRootItemActionType> GetContextMenuActionTypes() {
            return new List<DesignEditorMenuRootItemActionType>() {
                DesignEditorMenuRootItemActionType.RemoveItem,
                DesignEditorMenuRootItemActionType.ClearAll,
                DesignEditorMenuRootItemActionType.MoveUp,
                DesignEditorMenuRootItemActionType.MoveDown,
                DesignEditorMenuRootItemActionType.Group,
            };
        }
    }
    /// <summary>
    /// Polar counterpart of BootstrapChartSeriesItemOwner: same menus and defaults, with the
    /// smaller set of polar series types.
    /// </summary>
    public class BootstrapPolarChartSeriesItemOwner : ItemsEditorOwner {
        public BootstrapPolarChartSeriesItemOwner(BootstrapPolarChart chart, IServiceProvider provider)
            : base(chart, "Series Collection", provider, chart.SeriesCollection) {
        }
        public override Type GetDefaultItemType() {
            return typeof(BootstrapPolarChartSeries);
        }
        protected override void FillItemTypes() {
            AddItemType(typeof(BootstrapPolarChartSeries), "Common Series");
            AddItemType(typeof(BootstrapPolarChartAreaSeries), "Area Series");
            AddItemType(typeof(BootstrapPolarChartBarSeries), "Bar Series");
            AddItemType(typeof(BootstrapPolarChartLineSeries), "Line Series");
            AddItemType(typeof(BootstrapPolarChartScatterSeries), "Scatter Series");
            AddItemType(typeof(BootstrapPolarChartStackedBarSeries), "Stacked Bar Series");
        }
        protected override bool CanCreateSubmenuItem(DesignEditorDescriptorItem parentMenuItem, IDesignTimeColumnAndEditorItem designTimeItem, bool isToolbar) {
            if (designTimeItem.ColumnType == typeof(BootstrapPolarChartSeries))
                return false;
            return base.CanCreateSubmenuItem(parentMenuItem, designTimeItem, isToolbar);
        }
        protected override List<DesignEditorMenuRootItemActionType> GetToolbarActionTypes() {
            return new List<DesignEditorMenuRootItemActionType>() {
                DesignEditorMenuRootItemActionType.NewItem,
                DesignEditorMenuRootItemActionType.AddItem,
                DesignEditorMenuRootItemActionType.RemoveItem,
                DesignEditorMenuRootItemActionType.MoveUp,
                DesignEditorMenuRootItemActionType.MoveDown,
                DesignEditorMenuRootItemActionType.ClearAll
            };
        }
        protected override List<DesignEditorMenuRootItemActionType> GetContextMenuActionTypes() {
            return new List<DesignEditorMenuRootItemActionType>() {
                DesignEditorMenuRootItemActionType.RemoveItem,
                DesignEditorMenuRootItemActionType.ClearAll,
                DesignEditorMenuRootItemActionType.MoveUp,
                DesignEditorMenuRootItemActionType.MoveDown,
                DesignEditorMenuRootItemActionType.Group,
            };
        }
    }
    /// <summary>
    /// Pie series use a flat single-type owner, so the editor has no per-type add menu for them.
    /// </summary>
    public class BootstrapPieChartSeriesItemOwner : FlatCollectionItemsOwner<BootstrapPieChartSeries> {
        public BootstrapPieChartSeriesItemOwner(BootstrapPieChart chart, IServiceProvider provider)
            : base(chart, provider, chart.SeriesCollection, "Series Collection") {
        }
    }
    /// <summary>
    /// Property editor that opens the chart collection dialog from the property grid.
    /// </summary>
    public class BootstrapChartItemsCommonEditor : TypeEditorBase {
        public override System.Windows.Forms.Form CreateEditorForm(object component, System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object propertyValue) {
            // Needs a context with a PropertyDescriptor, because the descriptor's ComponentType
            // helps choose which form designer to build.
            object designer = CreateFormDesigner(component, context.PropertyDescriptor.ComponentType, provider);
            // The window title is the active designer item's caption followed by " Editor", so a
            // caption of "X" gives "X Editor".
            return new WrapperEditorForm(designer, false) { Text = String.Format("{0} Editor", ((CommonFormDesigner)designer).GetActiveDesignerItem().Caption) };
        }

        /// <summary>
        /// Uses the range selector form designer when the component is a BootstrapRangeSelector or
        /// the property belongs to BootstrapRangeSelectorChart. Otherwise it treats the component
        /// as a chart base.
        /// </summary>
        protected virtual object CreateFormDesigner(object component, Type componentType, IServiceProvider provider) {
            if (component is BootstrapRangeSelector || componentType.Equals(typeof(BootstrapRangeSelectorChart)))
                return new BootstrapRangeSelectorCommonFormDesigner((BootstrapRangeSelector)component, provider);
            else
                return new BootstrapChartCommonFormDesigner((BootstrapChartBase)component, provider);
        }
    }
}
