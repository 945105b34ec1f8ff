/*
 * Rewrites the generated mobile app configuration for views of IReportDataV2 types. List views get
 * their pane set to "detail". Detail views get caching disabled and top padding removed, and their
 * components are replaced by the report viewer alone when one is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Model.Core;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class ReportsViewCustomizer {
        public void Customize(MobileApplication mobileApplication, ApplicationConfig appConfig) {
            Dictionary<string, IModelView> viewIdToViewMap = new Dictionary<string, IModelView>();
            foreach(IModelView view in mobileApplication.Model.Views) {
                IModelObjectView objView = view as IModelObjectView;
                if(objView != null && typeof(IReportDataV2).IsAssignableFrom(objView.ModelClass.TypeInfo.Type)) {
                    // Config view ids are the model view id with "$View" appended, so the map is
                    // keyed the same way. Dictionary.Add throws if two model views give the same
                    // key.
                    viewIdToViewMap.Add(objView.Id + "$View", objView);
                }
            }
            // Configs without a matching report view are left unchanged.
            foreach(ViewConfig viewConfig in appConfig.Views) {
                IModelView complexView;
                if(viewIdToViewMap.TryGetValue(viewConfig.Id, out complexView)) {
                    if(complexView is IModelListView) {
                        CustomizeReportsListView(viewConfig);
                    }
                    else if(complexView is IModelDetailView) {
                        CustomizeReportsDetailView(viewConfig);
                    }
                }
            }
        }
        private void CustomizeReportsListView(ViewConfig reportsViewConfig) {
            reportsViewConfig.Pane = "detail";
        }
        /// <summary>
        /// Top padding is removed from stack panels at the top level only, before the components
        /// are replaced.
        /// </summary>
        private void CustomizeReportsDetailView(ViewConfig reportsViewConfig) {
            reportsViewConfig["disableCache"] = true;
            foreach(var component in reportsViewConfig.Components) {
                var stackPanel = component as StackPanel;
                if(stackPanel != null) {
                    if(stackPanel.Style != null) {
                        var paddingTopPropertyName = "paddingTop";
                        if(stackPanel.Style.Keys.Contains(paddingTopPropertyName)) {
                            stackPanel.Style.Remove(paddingTopPropertyName);
                        }
                    }
                }
            }
            // Searches only the second top-level component and assumes at least two exist. If no
            // viewer is found inside it, the components stay as they are.
            ReportViewer reportViewer = FindReportViewer(reportsViewConfig.Components[1] as IComponentsHolder);
            if(reportViewer != null) {
                reportsViewConfig.Components.Clear();
                reportsViewConfig.Components.Add(reportViewer);
            }
        }
        /// <summary>
        /// Depth-first search in component order that returns the first ReportViewer found, or
        /// null.
        /// </summary>
        private ReportViewer FindReportViewer(IComponentsHolder componentsHolder) {
            foreach(Component component in componentsHolder.Components) {
                if(component is ReportViewer) {
                    return component as ReportViewer;
                }
                IComponentsHolder innerComponentsHolder = component as IComponentsHolder;
                if(innerComponentsHolder != null) {
                    ReportViewer reportViewer = FindReportViewer(innerComponentsHolder);
                    if(reportViewer != null) {
                        return reportViewer;
                    }
                }
            }
            return null;
        }
    }
}
