using System;
using System.Diagnostics.CodeAnalysis;

namespace ch.AlraBex.Lantaria.Xnp.Belrevia.TcpSysConfigService;

public static class CardVersions
{
    public enum ComponentId
    {
        AddOn,
        Telvodex2Firmware,
        BaseSystem,
        BootLoader,
        TelvodexHardware,
        TelvodexBoardPcb,
        TelvodexBoardAssembly,
        IocrHardware,
        IocrBaseBoardPcb,
        IocrBaseBoardAssembly,
        IocrPiggyBackPcb,
        IocrPiggyBackAssembly,
        FpgaCompactDaq,
        FpgaLvdt,
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is a switch/case.")]
    public static string ToLocalizedString(this ComponentId value)
    {
        switch (value)
        {
            case ComponentId.AddOn:
                return Properties.Resources.CardVersions_ComponentId_AddOn;
            case ComponentId.Telvodex2Firmware:
                return Properties.Resources.CardVersions_ComponentId_Telvodex2Firmware;
            case ComponentId.BaseSystem:
                return Properties.Resources.CardVersions_ComponentId_BaseSystem;
            case ComponentId.BootLoader:
                return Properties.Resources.CardVersions_ComponentId_BootLoader;
            case ComponentId.TelvodexHardware:
                return Properties.Resources.CardVersions_ComponentId_TelvodexHardware;
            case ComponentId.TelvodexBoardPcb:
                return Properties.Resources.CardVersions_ComponentId_TelvodexBoardPcb;
            case ComponentId.TelvodexBoardAssembly:
                return Properties.Resources.CardVersions_ComponentId_TelvodexBoardAssembly;
            case ComponentId.IocrHardware:
                return Properties.Resources.CardVersions_ComponentId_IocRHardware;
            case ComponentId.IocrBaseBoardPcb:
                return Properties.Resources.CardVersions_ComponentId_IocRBaseBoardPcb;
            case ComponentId.IocrBaseBoardAssembly:
                return Properties.Resources.CardVersions_ComponentId_IocRBaseBoardAssembly;
            case ComponentId.IocrPiggyBackPcb:
                return Properties.Resources.CardVersions_ComponentId_IocRPiggyBackPcb;
            case ComponentId.IocrPiggyBackAssembly:
                return Properties.Resources.CardVersions_ComponentId_IocRPiggyBackAssembly;
            case ComponentId.FpgaCompactDaq:
                return Properties.Resources.CardVersions_ComponentId_FpgaCompactDaq;
            case ComponentId.FpgaLvdt:
                return Properties.Resources.CardVersions_ComponentId_FpgaLvdt;
            default:
                throw new NotSupportedException();
        }
    }

    [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "It is a switch/case.")]
    public static bool IsSensitive(this ComponentId value)
    {
        switch (value)
        {
            case ComponentId.AddOn:
            case ComponentId.Telvodex2Firmware:
            case ComponentId.BaseSystem:
            case ComponentId.TelvodexHardware:
            case ComponentId.TelvodexBoardPcb:
            case ComponentId.TelvodexBoardAssembly:
            case ComponentId.IocrHardware:
            case ComponentId.IocrBaseBoardPcb:
            case ComponentId.IocrBaseBoardAssembly:
            case ComponentId.IocrPiggyBackPcb:
            case ComponentId.IocrPiggyBackAssembly:
                return false;
            case ComponentId.BootLoader:
            case ComponentId.FpgaCompactDaq:
            case ComponentId.FpgaLvdt:
                return true;
            default:
                throw new NotSupportedException();
        }
    }
}
