/*
 * Helpers that turn firmware component names into FirmwareComponentId values, turn those values
 * back into localized labels, and decide which components are shown. A name is first converted
 * with TryConvertToModuleVersion. Its label then comes from ToLocalizedString, which reads the
 * shared resource class.
 */
using System;
using ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.GetFirmwareVersion;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    public static class ModuleVersions {
        /// <summary>
        /// The name must match an enum member name exactly, including case: "Applications"
        /// converts, while "applications" returns false with a null component. A null name makes
        /// Enum.IsDefined throw ArgumentNullException rather than return false.
        /// </summary>
        public static bool TryConvertToModuleVersion(string componentIdIdentifier, out FirmwareComponentId? componentId) {
            if (Enum.IsDefined(typeof(FirmwareComponentId), componentIdIdentifier)) {
                // Parse cannot fail here, because IsDefined has just confirmed the name.
                componentId = (FirmwareComponentId)Enum.Parse(typeof(FirmwareComponentId), componentIdIdentifier);
                return true;
            }
            else {
                componentId = null;
                return false;
            }
        }

        public static bool IsDisplayed(this FirmwareComponentId value) {
            // Only Applications counts as displayed; every other component returns false.
            return value == FirmwareComponentId.Applications;
        }

        /// <summary>
        /// Each listed member maps to its own resource string, so the label follows whatever
        /// resource culture is in effect.
        /// </summary>
        public static string ToLocalizedString(this FirmwareComponentId value) {
            switch (value) {
                case FirmwareComponentId.Applications:
                    return FirmwareUpgradeResources.ComponentId_Applications;
                case FirmwareComponentId.MacAddress:
                    return FirmwareUpgradeResources.ComponentId_MacAddress;
                case FirmwareComponentId.ModuleSerialNumber:
                    return FirmwareUpgradeResources.ComponentId_ModuleSerialNumber;
                case FirmwareComponentId.ModuleHardwarePnr:
                    return FirmwareUpgradeResources.ComponentId_ModuleHardwarePnr;
                case FirmwareComponentId.ModuleFinishedGoodPnr:
                    return FirmwareUpgradeResources.ComponentId_ModuleFinishedGoodPnr;
                case FirmwareComponentId.BaseSerialNumber:
                    return FirmwareUpgradeResources.ComponentId_BaseSerialNumber;
                case FirmwareComponentId.BaseHardwarePnr:
                    return FirmwareUpgradeResources.ComponentId_BaseHardwarePnr;
                case FirmwareComponentId.BaseFinishedGoodPnr:
                    return FirmwareUpgradeResources.ComponentId_BaseFinishedGoodPnr;
                case FirmwareComponentId.PsuBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_PsuBoardIntVer;
                case FirmwareComponentId.InterfaceBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_InterfaceBoardIntVer;
                case FirmwareComponentId.DigitalBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_DigitalBoardIntVer;
                case FirmwareComponentId.InterconnectBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_InterconnectBoardIntVer;
                case FirmwareComponentId.BaseBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_BaseBoardIntVer;
                default:
                    // Reached for any value not listed above, for instance an integer cast to
                    // FirmwareComponentId that names no member.
                    throw new NotSupportedException("The value of the enum member is invalid.");
            }
        }
    }
}
