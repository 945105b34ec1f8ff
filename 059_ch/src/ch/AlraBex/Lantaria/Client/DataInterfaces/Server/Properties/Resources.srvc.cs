namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Properties {
    internal partial class Resources {
        
        internal static string CommunicationErrorMessage {
            get {
                return ResourceManager.GetString("CommunicationErrorMessage", resourceCulture);
            }
        }
        
        internal static string GetLiveStates {
            get {
                return ResourceManager.GetString("GetLiveStates", resourceCulture);
            }
        }
        
        internal static string GetLiveStateTaskExitsDelayedMessage {
            get {
                return ResourceManager.GetString("GetLiveStateTaskExitsDelayedMessage", resourceCulture);
            }
        }
        
        internal static string HostNamesNotSupportedMessage {
            get {
                return ResourceManager.GetString("HostNamesNotSupportedMessage", resourceCulture);
            }
        }
        
        internal static string WrongXmlExceptionMessage {
            get {
                return ResourceManager.GetString("WrongXmlExceptionMessage", resourceCulture);
            }
        }
    }
}
