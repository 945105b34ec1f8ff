/*
 * Designs the Bootstrap range selector. RunDesigner opens a form with series and client events.
 * Its design-mode info is built from two flags: whether a scale range or a data source is set, and
 * whether a resources config section exists. Protected internal properties write through to the
 * control and call PropertyChanged. The action list exposes them as smart-tag entries, so every
 * edit from the smart tag reaches the control through the designer. The Bootstrap changes shared
 * with the other designers here also apply.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Web;
using DevExpress.Web.Bootstrap;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;
using DevExpress.Web.Internal;
using DevExpress.Web.WebClientUIControl.Internal;

using System.Web.UI;
using System.Web.UI.Design;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapRangeSelectorDesigner : BootstrapWebUIDataControlDesigner {

        /// <summary>
        /// Casts Component directly, so an InvalidCastException is thrown if the component is not a
        /// BootstrapRangeSelector.
        /// </summary>
        public BootstrapRangeSelector RangeSelector {
            get { return (BootstrapRangeSelector)Component; }
        }

        public override void Initialize(IComponent component) {
            base.Initialize(component);
            DevExpress.Web.Design.AboutDialogHelper.ShowTrialAbout(Component.Site);
        }
        public override void RunDesigner() {
            ShowDialog(new WrapperEditorForm(new BootstrapRangeSelectorCommonFormDesigner(RangeSelector, DesignerHost)));
        }

        public override void EnsureControlReferences() {
            base.EnsureControlReferences();
            EnsureReferences("DevExpress.Web.Bootstrap.v17.2");
        }

        protected override void FillTagTypesToRegister() {
            base.FillTagTypesToRegister();
            AddTypeToPrefixRegister(typeof(ASPxWebControl));
        }

        /// <summary>
        /// Returning true reports that client-side events exist, which matches the events item in
        /// the editor form.
        /// </summary>
        public override bool HasClientSideEvents() {
            return true;
        }

        protected override WebConfigManager CreateWebConfigManager(IServiceProvider serviceProvider) {
            return new BootstrapWebConfigManager(serviceProvider);
        }

        public override void OnComponentChanged(object sender, ComponentChangedEventArgs ce) {
            BootstrapDesignerHelper.OnComponentChanged(this, sender, ce);
        }

        /// <summary>
        /// Returns true when both scale start and end are non-null, whatever the data source is.
        /// Otherwise it needs a DataSourceID, a DataSourceUrl or a DataSource, and empty strings
        /// count as unset. For example, with StartValue 0, EndValue null and no data source, both
        /// flags are false and the result is false. Setting DataSourceUrl to a non-empty string
        /// makes the result true.
        /// </summary>
        public override bool AreNecessaryPropertiesSet() {
            bool isScaleSet = RangeSelector.SettingsScale.StartValue != null && RangeSelector.SettingsScale.EndValue != null;
            bool isDataSourceOrUrlSet = !string.IsNullOrEmpty(RangeSelector.DataSourceID) || !string.IsNullOrEmpty(RangeSelector.DataSourceUrl) || RangeSelector.DataSource != null;

            if (!isScaleSet) {
                return isDataSourceOrUrlSet;
            }
            return true;
        }

        #region Delegating properties

        #region WebClientRangeSelector properties

        /// <summary>
        /// Each delegating property writes the value to the control and then calls PropertyChanged.
        /// The action list's public properties call these.
        /// </summary>
        protected internal string TitleText {
            get { return RangeSelector.TitleText; }
            set {
                RangeSelector.TitleText = value;
                PropertyChanged("TitleText");
            }
        }

        protected internal string DataSourceUrl {
            get { return RangeSelector.DataSourceUrl; }
            set {
                RangeSelector.DataSourceUrl = value;
                PropertyChanged("DataSourceUrl");
            }
        }

        #region SchemeSettings

        /// <summary>
        /// Scale start and end report the change under "SettingsScale", the name of the nested
        /// settings object, rather than under their own names.
        /// </summary>
        protected internal object ScaleStart {
            get { return RangeSelector.SettingsScale.StartValue; }
            set {
                RangeSelector.SettingsScale.StartValue = value;
                PropertyChanged("SettingsScale");
            }
        }

        protected internal object ScaleEnd {
            get { return RangeSelector.SettingsScale.EndValue; }
            set {
                RangeSelector.SettingsScale.EndValue = value;
                PropertyChanged("SettingsScale");
            }
        }

        /// <summary>
        /// The selection bounds live on the control itself, not in SettingsScale, and they report
        /// under their own names.
        /// </summary>
        protected internal object SelectionStart {
            get { return RangeSelector.SelectionStart; }
            set {
                RangeSelector.SelectionStart = value;
                PropertyChanged("SelectionStart");
            }
        }

        protected internal object SelectionEnd {
            get { return RangeSelector.SelectionEnd; }
            set {
                RangeSelector.SelectionEnd = value;
                PropertyChanged("SelectionEnd");
            }
        }

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Both flags are inverted before they are passed. The first is true when the necessary
        /// properties are missing, and the second is true when no resources config section is
        /// found.
        /// </summary>
        protected override ClientControlsDesignModeInfo CreateClientControlsDesignModeInfo() {
            return BootstrapRangeSelectorDesignModeInfoGenerator.GeneratetInfo(
                !AreNecessaryPropertiesSet(), 
                !HasResourcesConfigSection()
            );
        }
        protected override ASPxWebControlDesignerActionList CreateCommonActionList() {
            return new BootstrapRangeSelectorDesignerActionsList(this);
        }
    }

    /// <summary>
    /// Smart-tag action list for the range selector. It appends six property entries and routes
    /// each one through the designer's delegating properties.
    /// </summary>
    public class BootstrapRangeSelectorDesignerActionsList : ASPxWebControlDesignerActionList {
        protected BootstrapRangeSelectorDesigner fDesigner;

        public BootstrapRangeSelectorDesignerActionsList(BootstrapRangeSelectorDesigner designer)
            : base(designer) {
            this.fDesigner = designer;
        }

        protected BootstrapRangeSelectorDesigner RangeSelectorDesigner {
            get { return fDesigner; }
        }

        /// <summary>
        /// Entries go after the base items. The first argument of each entry must name a public
        /// property of this class so the designer action service can bind to it.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems() {
            var items = base.GetSortedActionItems();
            items.Add(new DesignerActionPropertyItem("DataSourceUrl", "Data Source Url", "Data"));
            items.Add(new DesignerActionPropertyItem("TitleText", "Title Text", "Misc"));
            items.Add(new DesignerActionPropertyItem("ScaleStart", "Scale Start Value", "Misc"));
            items.Add(new DesignerActionPropertyItem("ScaleEnd", "Scale End Value", "Misc"));
            items.Add(new DesignerActionPropertyItem("SelectionStart", "Selection Start", "Misc"));
            items.Add(new DesignerActionPropertyItem("SelectionEnd", "Selection End", "Misc"));

            return items;
        }

        #region ASPxRangeSelector properties

        /// <summary>
        /// UrlEditor supplies the URL picker, and the value passes through the designer so
        /// PropertyChanged is raised.
        /// </summary>
        [Editor(typeof(UrlEditor), typeof(UITypeEditor))]
        [UrlProperty]
        public string DataSourceUrl {
            get { return RangeSelectorDesigner.DataSourceUrl; }
            set { RangeSelectorDesigner.DataSourceUrl = value; }
        }

        public string TitleText {
            get { return RangeSelectorDesigner.TitleText; }
            set { RangeSelectorDesigner.TitleText = value; }
        }

        #region SchemeSettings
        /// <summary>
        /// StringToObjectTypeConverter lets an object-typed value be entered as text. The same
        /// converter is used on all four range values.
        /// </summary>
        [TypeConverter(typeof(StringToObjectTypeConverter))]
        public object ScaleStart {
            get { return RangeSelectorDesigner.ScaleStart; }
            set { RangeSelectorDesigner.ScaleStart = value; }
        }

        [TypeConverter(typeof(StringToObjectTypeConverter))]
        public object ScaleEnd {
            get { return RangeSelectorDesigner.ScaleEnd; }
            set { RangeSelectorDesigner.ScaleEnd = value; }
        }

        [TypeConverter(typeof(StringToObjectTypeConverter))]
        public object SelectionStart {
            get { return RangeSelectorDesigner.SelectionStart; }
            set { RangeSelectorDesigner.SelectionStart = value; }
        }

        [TypeConverter(typeof(StringToObjectTypeConverter))]
        public object SelectionEnd {
            get { return RangeSelectorDesigner.SelectionEnd; }
            set { RangeSelectorDesigner.SelectionEnd = value; }
        }
        #endregion
        #endregion
    }
}
