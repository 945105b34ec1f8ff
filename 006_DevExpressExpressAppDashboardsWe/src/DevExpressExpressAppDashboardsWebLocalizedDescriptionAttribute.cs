/*
 * Replaces a DescriptionAttribute's text with a localized string. The constructor stores a
 * resource key as the description. On the first read, that key is looked up in a ResourceManager
 * that all instances share.
 */
using System;
using System.Linq;
using System.Text;
[AttributeUsage(AttributeTargets.All)]
internal class DevExpressExpressAppDashboardsWebLocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute {
	private static System.Resources.ResourceManager rm;
	private bool loaded;
	public DevExpressExpressAppDashboardsWebLocalizedDescriptionAttribute(string name) : base(name) {}
	public override String Description {
	    get {
	        // The loaded flag is per instance, so each attribute does its lookup once. The static
	        // manager is created under a double-checked lock, so concurrent first reads build only
	        // one.
	        if(!loaded) {
	            loaded = true;
	            if(rm == null) {
	                lock(typeof(DevExpressExpressAppDashboardsWebLocalizedDescriptionAttribute)) {
	                    if(rm == null) {
	                        rm = new System.Resources.ResourceManager("DevExpress.ExpressApp.Dashboards.Web.Descriptions", 
							typeof(DevExpressExpressAppDashboardsWebLocalizedDescriptionAttribute).Assembly);
						}
					}
				}
				// Before this assignment, base.Description still returns the constructor's name,
				// which is why it can serve as the lookup key.
				DescriptionValue = rm.GetString(base.Description);
			}
	        return base.Description;
        }
    }
}
