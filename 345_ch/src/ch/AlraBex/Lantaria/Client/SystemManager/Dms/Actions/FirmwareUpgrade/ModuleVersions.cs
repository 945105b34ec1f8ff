using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.FirmwareUpgrade {
    public static class ModuleVersions {
        /// <summary>
        /// Matching is exact and case-sensitive against the member names. A numeric string that
        /// equals a defined member value also passes, because Enum.IsDefined accepts it. When the
        /// method returns false, componentId is set to null.
        /// </summary>
        public static bool TryConvertToModuleVersion(string componentIdIdentifier, out ComponentId? componentId) {
            // Throws ArgumentNullException when the identifier is null, instead of returning
            // false.
            if (Enum.IsDefined(typeof(ComponentId), componentIdIdentifier)) {
                componentId = (ComponentId)Enum.Parse(typeof(ComponentId), componentIdIdentifier);
                return true;
            }
            else {
                componentId = null;
                return false;
            }
        }

        /// <summary>
        /// Only the Applications component is shown to the user. The other components are still
        /// parsed and can be localized, but are not displayed.
        /// </summary>
        public static bool IsDisplayed(this ComponentId value) {
            return value == ComponentId.Applications;
        }

        /// <summary>
        /// Every named member needs its own case here; adding a member without a case makes this
        /// method throw for it.
        /// </summary>
        public static string ToLocalizedString(this ComponentId value) {
            switch (value) {
                case ComponentId.Applications:
                    return FirmwareUpgradeResources.ComponentId_Applications;
                case ComponentId.MacAddress:
                    return FirmwareUpgradeResources.ComponentId_MacAddress;
                case ComponentId.ModuleSerialNumber:
                    return FirmwareUpgradeResources.ComponentId_ModuleSerialNumber;
                case ComponentId.ModuleHardwarePnr:
                    return FirmwareUpgradeResources.ComponentId_ModuleHardwarePnr;
                case ComponentId.ModuleFinishedGoodPnr:
                    return FirmwareUpgradeResources.ComponentId_ModuleFinishedGoodPnr;
                case ComponentId.BaseSerialNumber:
                    return FirmwareUpgradeResources.ComponentId_BaseSerialNumber;
                case ComponentId.BaseHardwarePnr:
                    return FirmwareUpgradeResources.ComponentId_BaseHardwarePnr;
                case ComponentId.BaseFinishedGoodPnr:
                    return FirmwareUpgradeResources.ComponentId_BaseFinishedGoodPnr;
                case ComponentId.PsuBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_PsuBoardIntVer;
                case ComponentId.InterfaceBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_InterfaceBoardIntVer;
                case ComponentId.DigitalBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_DigitalBoardIntVer;
                case ComponentId.InterconnectBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_InterconnectBoardIntVer;
                case ComponentId.BaseBoardIntVer:
                    return FirmwareUpgradeResources.ComponentId_BaseBoardIntVer;
                default:
                    throw new NotSupportedException("The value of the enum member is invalid.");
            }
        }
    }
}
