namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties {
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Mpc4g2Node_Provider_Type {
            get {
                return ResourceManager.GetString("Mpc4g2Node_Provider_Type", resourceCulture);
            }
        }
        
        internal static string Mpc4g2SilNode_Provider_Type {
            get {
                return ResourceManager.GetString("Mpc4g2SilNode_Provider_Type", resourceCulture);
            }
        }
        
        internal static string UnsupportedConfigurationNodeType {
            get {
                return ResourceManager.GetString("UnsupportedConfigurationNodeType", resourceCulture);
            }
        }
        
        internal static string Vm600Device_Name {
            get {
                return ResourceManager.GetString("Vm600Device_Name", resourceCulture);
            }
        }
        
        internal static string ConflictNotHandledWithNullConfigurationDateTime {
            get {
                return ResourceManager.GetString("ConflictNotHandledWithNullConfigurationDateTime", resourceCulture);
            }
        }
        
        internal static string ConflictNotHandled {
            get {
                return ResourceManager.GetString("ConflictNotHandled", resourceCulture);
            }
        }
        
        internal static string ConflictNotHandledNoConfiguration {
            get {
                return ResourceManager.GetString("ConflictNotHandledNoConfiguration", resourceCulture);
            }
        }
        
        internal static string FailedToReadModuleDataRawInformation {
            get {
                return ResourceManager.GetString("FailedToReadModuleDataRawInformation", resourceCulture);
            }
        }
        
        internal static string DataSourceName {
            get {
                return ResourceManager.GetString("DataSourceName", resourceCulture);
            }
        }
        
        internal static string vm600_dataInterfaceSVC_ResourceProviderName {
            get {
                return ResourceManager.GetString("vm600_dataInterfaceSVC_ResourceProviderName", resourceCulture);
            }
        }
        
        internal static string Exception_InvalidTag {
            get {
                return ResourceManager.GetString("Exception_InvalidTag", resourceCulture);
            }
        }
        
        internal static string ReaderResult_ConfigurationNotValid {
            get {
                return ResourceManager.GetString("ReaderResult_ConfigurationNotValid", resourceCulture);
            }
        }
        
        internal static string ReaderResult_ConfigurationTooOld {
            get {
                return ResourceManager.GetString("ReaderResult_ConfigurationTooOld", resourceCulture);
            }
        }
    }
}
