/*
 * Enumerates two designer display modes: a popup or a new tab.
 */
namespace DevExpress.ExpressApp.Dashboards.Web {
    public enum DesignerDisplayMode { Popup, NewTab };
}
