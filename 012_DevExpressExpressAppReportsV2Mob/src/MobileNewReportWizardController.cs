/*
 * Removes every IReportDataV2 type from the types the New action offers, so new report data
 * objects cannot be created from it. It does this through the CollectDescendantTypes event of the
 * base class's newObjectController.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.Persistent.Base.Reports;
using DevExpress.Persistent.Base.ReportsV2;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.ReportsV2.Mobile {
    public class MobileNewReportWizardController : NewReportWizardController {
        protected override void OnActivated() {
            base.OnActivated();
            if(newObjectController != null) {
                // The handler runs each time the New action collects types, so every rebuild of
                // the list is filtered.
                newObjectController.CollectDescendantTypes += NewObjectViewController_CollectDescendantTypes;
                if(newObjectController.Active) {
                    // The New action's items may already be built before this handler is attached,
                    // so the action is rebuilt once to apply the filter now.
                    newObjectController.UpdateNewObjectAction();
                }
            }
        }
        protected override void OnDeactivated() {
            if(newObjectController != null) {
                newObjectController.CollectDescendantTypes -= NewObjectViewController_CollectDescendantTypes;
            }
            // Unsubscribes before the base deactivation, while newObjectController is still the
            // instance that was subscribed to.
            base.OnDeactivated();
        }
        private void NewObjectViewController_CollectDescendantTypes(object sender, CollectTypesEventArgs e) {
            CustomizeList(e.Types);
        }
        /// <summary>
        /// Matches the types first and removes them in a second pass, because removing from a
        /// collection while enumerating it throws. Subtypes of IReportDataV2 are removed too.
        /// </summary>
        private void CustomizeList(ICollection<Type> types) {
            List<Type> typesToRemove = new List<Type>();
            foreach(Type type in types) {
                if(typeof(IReportDataV2).IsAssignableFrom(type)) {
                    typesToRemove.Add(type);
                }
            }
            foreach(Type type in typesToRemove) {
                types.Remove(type);
            }
        }
    }
}
