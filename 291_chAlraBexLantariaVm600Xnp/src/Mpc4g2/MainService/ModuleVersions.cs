/*
 * Maps component ids to fixed lowercase string identifiers and back, and decides whether a
 * component's firmware part number is shown or may be updated. One static dictionary is the shared
 * table: the forward lookup indexes it directly, and the reverse lookup scans its values. The
 * display and update checks do not use the table. Both name the same four part-number ids
 * (operational, recovery, protection-test and condition-monitoring firmware), and the update check
 * also ties each id to allowed device types.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Firmware;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class ModuleVersions
    {
        /// <summary>
        /// Keys cannot repeat, because the collection initializer adds each pair and a duplicate
        /// key would throw during type initialization. Values must stay distinct for the reverse
        /// lookup to give one answer.
        /// </summary>
        private static readonly Dictionary<ComponentId, string> _componentIdToXmlId = new Dictionary<ComponentId, string> // NOSONAR
        {
            {ComponentId.Mpc4g2RunningFwPnr , "mpc_application_pnr"},
            {ComponentId.Mpc4g2RunningFwCrc , "mpc_application_crc"},
            {ComponentId.Mpc4g2OperationalFwPnr , "mpc_operational_pnr"},
            {ComponentId.Mpc4g2OperationalFwCrc , "mpc_operational_crc"},
            {ComponentId.Mpc4g2RecoveryFwPnr , "mpc_recovery_pnr"},
            {ComponentId.Mpc4g2RecoveryFwCrc , "mpc_recovery_crc"},
            {ComponentId.Mpc4g2ProtectionTestFwPnr , "mpc_protection_test_pnr"},
            {ComponentId.Mpc4g2ProtectionTestFwCrc , "mpc_protection_test_crc"},
            {ComponentId.Mpc4g2ProtectionTestFwGitHash , "mpc_protection_test_githash"},
            {ComponentId.Mpc4g2CondMonitoringFwPnr , "mpc_condition_monitoring_pnr"},
            {ComponentId.Mpc4g2CondMonitoringFwCrc , "mpc_condition_monitoring_crc"},
            {ComponentId.Mpc4g2CondMonitoringFwGitHash , "mpc_condition_monitoring_githash"},

            {ComponentId.SivpBootPnr , "sivp_boot_pnr"},
            {ComponentId.SivpBootCrc , "sivp_boot_crc"},

            {ComponentId.SivpPsPnr , "sivp_ps_pnr"},
            {ComponentId.SivpPsCrc , "sivp_ps_crc"},

            {ComponentId.SvpPsPnr , "svp_ps_pnr"},
            {ComponentId.SvpPsCrc , "svp_ps_crc"},
            {ComponentId.SivpPsGitHash , "sivp_ps_githash"},

            {ComponentId.SivpPlPnr , "sivp_pl_pnr"},
            {ComponentId.SivpPlCrc , "sivp_pl_crc"},

            {ComponentId.SvpPlPnr , "svp_pl_pnr"},
            {ComponentId.SvpPlCrc , "svp_pl_crc"},
            {ComponentId.SivpPlGitHash , "sivp_pl_githash"},

            {ComponentId.SivpRecPsPnr , "sivp_recovery_ps_pnr"},
            {ComponentId.SivpRecPsCrc , "sivp_recovery_ps_crc"},
            {ComponentId.SivpRecPsGitHash , "sivp_recovery_ps_githash"},

            {ComponentId.SivpRecPlPnr , "sivp_recovery_pl_pnr"},
            {ComponentId.SivpRecPlCrc , "sivp_recovery_pl_crc"},
            {ComponentId.SivpRecPlGitHash , "sivp_recovery_pl_githash"},

            {ComponentId.IocCpldPnr , "ioc_cpld_pnr"},
            {ComponentId.IocPnr , "ioc_pnr"},

            {ComponentId.SivpVmeCpldPnr , "sivp_vme_cpld_pnr"},

            {ComponentId.Mpc4g2Pnr , "system_module_pnr"},

            {ComponentId.IocSvpXSwInterface , "ioc_svp_x_sw_interface_version"},
            {ComponentId.MpcSivpSwInterface , "mpc_sivp_sw_interface_version"},
            {ComponentId.MpcIvpSwInterface , "mpc_ivp_sw_interface_version"},
            {ComponentId.MpcSvpASwInterface , "mpc_svp_a_sw_interface_version"},
            {ComponentId.MpcSvpBSwInterface , "mpc_svp_b_sw_interface_version"},
            {ComponentId.PmmSivpSwInterface , "pmm_sivp_sw_interface_version"},

            {ComponentId.Mpc4g2MacAddr , "mac_addr"},
            {ComponentId.IocSnr , "ioc_snr"},
            {ComponentId.Mpc4g2Snr , "system_module_snr"},
            {ComponentId.IocCpldSnr , "ioc_cpld_snr"}
        };

        /// <summary>
        /// Uses the dictionary indexer, so an id missing from the table throws KeyNotFoundException
        /// instead of returning null.
        /// </summary>
        public static string GetXmlComponentIdentifier(this ComponentId componentId)
        {
            return _componentIdToXmlId[componentId];
        }

        /// <summary>
        /// Finds the key by a linear scan of the values using ordinal, case-sensitive string
        /// equality. For example, "ioc_snr" gives IocSnr and true, while "IOC_SNR" or null gives
        /// null and false.
        /// </summary>
        public static bool TryGetComponentIdFromXmlId(string componentIdIdentifier, out ComponentId? componentId)
        {
            // The query is deferred, so Any and First each run the scan. If two keys shared a
            // value, First would return whichever one the dictionary enumerates first.
            var matchedComponentIds = _componentIdToXmlId
                .Where(p => p.Value == componentIdIdentifier)
                .Select(p => p.Key);
            if (matchedComponentIds.Any())
            {
                componentId = matchedComponentIds.First();
                return true;
            }
            componentId = null;
            return false;
        }

        /// <summary>
        /// True only for the operational, recovery, protection-test and condition-monitoring
        /// part-number ids. The running-firmware part number, CRCs, git hashes and every other id
        /// return false.
        /// </summary>
        public static bool IsDisplayed(this ComponentId value)
        {
            switch (value)
            {
                case ComponentId.Mpc4g2OperationalFwPnr:
                case ComponentId.Mpc4g2RecoveryFwPnr:
                case ComponentId.Mpc4g2ProtectionTestFwPnr:
                case ComponentId.Mpc4g2CondMonitoringFwPnr:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Returns true only when the id is one of the four part-number ids and the firmware's
        /// DeviceType belongs to that slot. Any other id returns false without reading firmware,
        /// while the four listed ids dereference it.
        /// </summary>
        public static bool CanUpdate(ComponentId componentId, Mpc4g2DeviceFirmware firmware)
        {
            switch (componentId)
            {
                case ComponentId.Mpc4g2ProtectionTestFwPnr:
                    return firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2ProtectionTest);

                // Example: firmware whose DeviceType is Mpc4g2StandardRecovery passes here. The
                // same firmware checked against Mpc4g2OperationalFwPnr fails, because only
                // Mpc4g2Sil and Mpc4g2Standard qualify there.
                case ComponentId.Mpc4g2RecoveryFwPnr:
                    return firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2SilRecovery) || firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2StandardRecovery);

                case ComponentId.Mpc4g2OperationalFwPnr:
                    return firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2Sil) || firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2Standard);

                case ComponentId.Mpc4g2CondMonitoringFwPnr:
                    return firmware.DeviceType.Equals(Mpc4g2DeviceType.Mpc4g2Monitoring);

                default:
                    return false;
            }
        }
    }
}
