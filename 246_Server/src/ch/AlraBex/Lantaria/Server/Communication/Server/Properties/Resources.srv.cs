namespace ch.AlraBex.Lantaria.Server.Communication.Server.Properties {
    
    internal partial class Resources {
        
        internal static string ConnectionForbiddenBecauseCoreManagerIsNotReady {
            get {
                return ResourceManager.GetString("ConnectionForbiddenBecauseCoreManagerIsNotReady", resourceCulture);
            }
        }
        
        internal static string RemoteConnectionWithCoreManagerNotAllow {
            get {
                return ResourceManager.GetString("RemoteConnectionWithCoreManagerNotAllow", resourceCulture);
            }
        }
    }
}
