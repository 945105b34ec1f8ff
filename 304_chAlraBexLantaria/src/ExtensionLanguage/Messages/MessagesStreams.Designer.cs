namespace ch.AlraBex.Lantaria.ExtensionLanguage.Messages {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class MessagesStreams {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal MessagesStreams() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.ExtensionLanguage.Messages.MessagesStreams", typeof(MessagesStreams).Assembly);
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
        
        internal static string StreamIsClosed {
            get {
                return ResourceManager.GetString("StreamIsClosed", resourceCulture);
            }
        }
        
        internal static string StreamIsNull {
            get {
                return ResourceManager.GetString("StreamIsNull", resourceCulture);
            }
        }
    }
}
