/*
 * Maps each firmware-upgrade ComponentId value to its display text for the MPC4G2 component list.
 * The method is a single switch: every listed value returns one FirmwareUpgradeResources string,
 * and any other value, including a number cast to ComponentId that matches no listed member,
 * throws. There is no state and no required call order, so it can be used from any caller that
 * holds a ComponentId.
 */
using System;

using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.FirmwareUpgrade
{
    /// <summary>
    /// Extension class, so callers write id.ToLocalizedString() on any ComponentId instead of
    /// calling a helper.
    /// </summary>
    public static class ComponentIdExtensions
    {
        /// <summary>
        /// Returns the resource string for the given component; it never returns null for a listed
        /// value because each case returns a resource property directly. Adding a ComponentId
        /// member without a case here makes this method throw for it.
        /// </summary>
        public static String ToLocalizedString(this ComponentId value)
        {
            // Cases are grouped by component family; the order has no effect on the result since
            // each value matches exactly one case.
            switch (value)
            {
                // Running firmware: part number and CRC.
                case ComponentId.Mpc4g2RunningFwPnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2RunningFwPnr;
                case ComponentId.Mpc4g2RunningFwCrc:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2RunningFwCrc;

                // Operational firmware image: part number and CRC.
                case ComponentId.Mpc4g2OperationalFwPnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2OperationalFwPnr;
                case ComponentId.Mpc4g2OperationalFwCrc:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2OperationalFwCrc;

                // Recovery firmware image: part number and CRC.
                case ComponentId.Mpc4g2RecoveryFwPnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2RecoveryFwPnr;
                case ComponentId.Mpc4g2RecoveryFwCrc:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2RecoveryFwCrc;

                // Protection test firmware adds a git hash entry alongside part number and CRC.
                case ComponentId.Mpc4g2ProtectionTestFwPnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2ProtectionTestFwPnr;
                case ComponentId.Mpc4g2ProtectionTestFwCrc:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2ProtectionTestFwCrc;
                case ComponentId.Mpc4g2ProtectionTestFwGitHash:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2ProtectionTestFwGitHash;

                // Condition monitoring firmware: part number, CRC and git hash.
                case ComponentId.Mpc4g2CondMonitoringFwPnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2CondMonitoringFwPnr;
                case ComponentId.Mpc4g2CondMonitoringFwCrc:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2CondMonitoringFwCrc;
                case ComponentId.Mpc4g2CondMonitoringFwGitHash:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2CondMonitoringFwGitHash;

                // Boot, PS and PL entries for the Sivp and Svp families, each with part number and
                // CRC, and git hash only for the Sivp ones.
                case ComponentId.SivpBootPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpBootPnr;
                case ComponentId.SivpBootCrc:
                    return FirmwareUpgradeResources.ComponentId_SivpBootCrc;
                case ComponentId.SivpPsPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpPsPnr;
                case ComponentId.SivpPsCrc:
                    return FirmwareUpgradeResources.ComponentId_SivpPsCrc;
                case ComponentId.SvpPsPnr:
                    return FirmwareUpgradeResources.ComponentId_SvpPsPnr;
                case ComponentId.SvpPsCrc:
                    return FirmwareUpgradeResources.ComponentId_SvpPsCrc;
                case ComponentId.SivpPsGitHash:
                    return FirmwareUpgradeResources.ComponentId_SivpPsGitHash;
                case ComponentId.SivpPlPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpPlPnr;
                case ComponentId.SivpPlCrc:
                    return FirmwareUpgradeResources.ComponentId_SivpPlCrc;
                case ComponentId.SvpPlPnr:
                    return FirmwareUpgradeResources.ComponentId_SvpPlPnr;
                case ComponentId.SvpPlCrc:
                    return FirmwareUpgradeResources.ComponentId_SvpPlCrc;
                case ComponentId.SivpPlGitHash:
                    return FirmwareUpgradeResources.ComponentId_SivpPlGitHash;
                // Recovery PS and PL images of the Sivp family, with the same part number, CRC and
                // git hash triple.
                case ComponentId.SivpRecPsPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPsPnr;
                case ComponentId.SivpRecPsCrc:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPsCrc;
                case ComponentId.SivpRecPsGitHash:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPsGitHash;
                case ComponentId.SivpRecPlPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPlPnr;
                case ComponentId.SivpRecPlCrc:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPlCrc;
                case ComponentId.SivpRecPlGitHash:
                    return FirmwareUpgradeResources.ComponentId_SivpRecPlGitHash;
                // Hardware identity entries: part numbers and serial numbers of the IOC, its CPLD
                // and the MPC4G2 itself.
                case ComponentId.IocCpldSnr:
                    return FirmwareUpgradeResources.ComponentId_IocCpldSnr;
                case ComponentId.IocPnr:
                    return FirmwareUpgradeResources.ComponentId_IocPnr;
                case ComponentId.Mpc4g2Pnr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2Pnr;
                // Software interface entries between modules, one per module pairing.
                case ComponentId.IocSvpXSwInterface:
                    return FirmwareUpgradeResources.ComponentId_IocSvpXSwInterface;
                case ComponentId.MpcSivpSwInterface:
                    return FirmwareUpgradeResources.ComponentId_MpcSivpSwInterface;
                case ComponentId.MpcIvpSwInterface:
                    return FirmwareUpgradeResources.ComponentId_MpcIvpSwInterface;
                case ComponentId.MpcSvpASwInterface:
                    return FirmwareUpgradeResources.ComponentId_MpcSvpASwInterface;
                case ComponentId.MpcSvpBSwInterface:
                    return FirmwareUpgradeResources.ComponentId_MpcSvpBSwInterface;
                case ComponentId.PmmSivpSwInterface:
                    return FirmwareUpgradeResources.ComponentId_PmmSivpSwInterface;
                // Card MAC address and serial numbers; the MAC entry is the one
                // SaveDeviceLicensingInfo reads from the device versions.
                case ComponentId.Mpc4g2MacAddr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2MacAddr;
                case ComponentId.IocSnr:
                    return FirmwareUpgradeResources.ComponentId_IocSnr;
                case ComponentId.Mpc4g2Snr:
                    return FirmwareUpgradeResources.ComponentId_Mpc4g2Snr;
                case ComponentId.IocCpldPnr:
                    return FirmwareUpgradeResources.ComponentId_IocCpldSnr;
                case ComponentId.SivpVmeCpldPnr:
                    return FirmwareUpgradeResources.ComponentId_SivpVmeCpldPnr;
                // Unlisted values fail loudly with NotSupportedException rather than showing an
                // empty or wrong label.
                default:
                    throw new NotSupportedException("Unknown enum value");
            }
        }
    }
}
