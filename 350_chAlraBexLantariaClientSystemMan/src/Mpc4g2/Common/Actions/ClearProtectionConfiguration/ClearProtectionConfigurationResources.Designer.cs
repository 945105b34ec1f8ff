namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ClearProtectionConfiguration
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Globalization;
    using System.ComponentModel;
    using System.Reflection;
    using System.Resources;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ClearProtectionConfigurationResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal ClearProtectionConfigurationResources()
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Resources.Cl" +
                            "earProtectionConfigurationResources", typeof(ClearProtectionConfigurationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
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
        
        internal static string ClearConfirmationMessage {
            get {
                return ResourceManager.GetString("ClearConfirmationMessage", resourceCulture);
            }
        }
        
        internal static string ClearProtectionConfigurationDone {
            get {
                return ResourceManager.GetString("ClearProtectionConfigurationDone", resourceCulture);
            }
        }
        
        internal static string ClearProtectionConfigurationError {
            get {
                return ResourceManager.GetString("ClearProtectionConfigurationError", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ClearProtectionConfigurationIcon {
            get {
                object obj = ResourceManager.GetObject("ClearProtectionConfigurationIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ClearProtectionConfigurationMessage_AlreadyPaired {
            get {
                return ResourceManager.GetString("ClearProtectionConfigurationMessage_AlreadyPaired", resourceCulture);
            }
        }
        
        internal static string ClearProtectionConfigurationMessage_ConnectionRefused {
            get {
                return ResourceManager.GetString("ClearProtectionConfigurationMessage_ConnectionRefused", resourceCulture);
            }
        }
        
        internal static string ClearProtectionConfigurationMessage_PairingFailed {
            get {
                return ResourceManager.GetString("ClearProtectionConfigurationMessage_PairingFailed", resourceCulture);
            }
        }
        
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }
    }
}
