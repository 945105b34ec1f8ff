namespace ch.AlraBex.Lantaria.Localization.Clients.Common
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConnectToSystem
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ConnectToSystem()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(ConnectToSystem).FullName, typeof(ConnectToSystem).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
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

        public static string ConnectingToDevicesAndGettingConfiguration {
            get {
                return ResourceManager.GetString(nameof(ConnectingToDevicesAndGettingConfiguration), resourceCulture);
            }
        }

        public static string ConnectToSystem_NoCompatibleDeviceFoundOnTheIp {
            get {
                return ResourceManager.GetString(nameof(ConnectToSystem_NoCompatibleDeviceFoundOnTheIp), resourceCulture);
            }
        }

        public static string ConnectToSystem_UnableToOpenTheConfiguration {
            get {
                return ResourceManager.GetString(nameof(ConnectToSystem_UnableToOpenTheConfiguration), resourceCulture);
            }
        }
    }
}
