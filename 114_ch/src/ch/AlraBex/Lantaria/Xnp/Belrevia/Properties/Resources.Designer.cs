namespace ch.AlraBex.Lantaria.Xnp.Belrevia.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Xnp.Belrevia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string CardVersions_ComponentId_AddOn
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_AddOn", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_Telvodex2Firmware
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_Telvodex2Firmware", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_BaseSystem
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_BaseSystem", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_BootLoader
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_BootLoader", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_TelvodexBoardAssembly
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_TelvodexBoardAssembly", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_TelvodexBoardPcb
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_TelvodexBoardPcb", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_TelvodexHardware
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_TelvodexHardware", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_IocRBaseBoardAssembly
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_IocRBaseBoardAssembly", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_IocRBaseBoardPcb
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_IocRBaseBoardPcb", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_IocRHardware
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_IocRHardware", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_IocRPiggyBackAssembly
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_IocRPiggyBackAssembly", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_IocRPiggyBackPcb
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_IocRPiggyBackPcb", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_FpgaCompactDaq
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_FpgaCompactDaq", resourceCulture);
            }
        }
        internal static string CardVersions_ComponentId_FpgaLvdt
        {
            get
            {
                return ResourceManager.GetString("CardVersions_ComponentId_FpgaLvdt", resourceCulture);
            }
        }
    }
}
