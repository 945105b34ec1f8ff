/*
 * Builds the editor form for the Bootstrap range selector. Its main group holds a chart series
 * editor and then a client-side events item.
 */
using System;
using System.ComponentModel.Design;
using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.Design.Internal;

namespace DevExpress.Web.Bootstrap.Design {
    public class BootstrapRangeSelectorCommonFormDesigner : CommonFormDesigner {
        public BootstrapRangeSelectorCommonFormDesigner(BootstrapRangeSelector rangeSelector, IServiceProvider provider)
            : base(rangeSelector, provider) { }

        BootstrapRangeSelector RangeSelector {
            get { return Control as BootstrapRangeSelector; }
        }

        #region Protected members
        protected override void CreateMainGroupItems() {
            AddSeriesItem();
            CreateClientSideEventsItem();
        }

        protected void AddSeriesItem() {
            // The series item edits the range selector's series through an ItemsEditorFrame, with
            // image index 7.
            MainGroup.Add(CreateDesignerItem(new BootstrapChartSeriesItemOwner(RangeSelector, Provider), typeof(ItemsEditorFrame), 7));
        } 
        #endregion
    }
}
