/*
 * Redbox counterpart to the component label helper, with a one-member enum whose label is the same
 * Applications string.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade;
using System;
using System.Collections.Concurrent;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade.Redbox {
    public static class RedboxModuleVersions {
        public enum ComponentId {
            Applications
        }

        public static string ToLocalizedString(this ComponentId value) {
            switch (value) {
                case ComponentId.Applications:
                    return FirmwareUpgradeResources.ComponentId_Applications;
                default:
                    // Reached only for values other than Applications, such as (ComponentId)1.
                    throw new NotSupportedException();
            }
        }
    }
}
