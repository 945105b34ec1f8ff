namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Properties {
    
    internal partial class Resources {
        
        internal static string DeviceBrowsing_GroupFormat {
            get {
                return ResourceManager.GetString("DeviceBrowsing_GroupFormat", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_DeviceIdentityFriendlyGroup {
            get {
                return ResourceManager.GetString("DeviceBrowsing_DeviceIdentityFriendlyGroup", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_DeviceIdentityFriendlyField {
            get {
                return ResourceManager.GetString("DeviceBrowsing_DeviceIdentityFriendlyField", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_SerialNumber {
            get {
                return ResourceManager.GetString("DeviceBrowsing_SerialNumber", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_SerialNumberField {
            get {
                return ResourceManager.GetString("DeviceBrowsing_SerialNumberField", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_Location {
            get {
                return ResourceManager.GetString("DeviceBrowsing_Location", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_LocationField {
            get {
                return ResourceManager.GetString("DeviceBrowsing_LocationField", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_NetworkDiscovery {
            get {
                return ResourceManager.GetString("DeviceBrowsing_NetworkDiscovery", resourceCulture);
            }
        }
        
        internal static string DeviceBrowsing_ManualIp {
            get {
                return ResourceManager.GetString("DeviceBrowsing_ManualIp", resourceCulture);
            }
        }
    }
}
