namespace ch.AlraBex.Lantaria.Client.Mimic.Properties {
    using System;
    
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Mimic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string NoActiveConfigurationInDataInterfaceWhenNewProject {
            get {
                return ResourceManager.GetString("NoActiveConfigurationInDataInterfaceWhenNewProject", resourceCulture);
            }
        }
        
        internal static string NoActiveConfigurationInDataInterfaceWhenOpenProject {
            get {
                return ResourceManager.GetString("NoActiveConfigurationInDataInterfaceWhenOpenProject", resourceCulture);
            }
        }
        
        internal static string NoConfiguration {
            get {
                return ResourceManager.GetString("NoConfiguration", resourceCulture);
            }
        }
    }
}
