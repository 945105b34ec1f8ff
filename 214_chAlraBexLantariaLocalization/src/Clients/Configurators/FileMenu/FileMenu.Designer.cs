namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.FileMenu {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class FileMenu {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal FileMenu() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(70469), typeof(FileMenu).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        
        public static string About {
            get {
                return ResourceManager.GetString(StringTable.Get(70402), resourceCulture);
            }
        }
        
        public static string ApplyChanges {
            get {
                return ResourceManager.GetString(StringTable.Get(70308), resourceCulture);
            }
        }
        
        public static string CloseConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(70315), resourceCulture);
            }
        }
        
        public static string ConnectToServer {
            get {
                return ResourceManager.GetString(StringTable.Get(70049), resourceCulture);
            }
        }
        
        public static string ConnectToSystem {
            get {
                return ResourceManager.GetString(StringTable.Get(69713), resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString(StringTable.Get(69734), resourceCulture);
            }
        }
        
        public static string DarkTheme {
            get {
                return ResourceManager.GetString(StringTable.Get(69741), resourceCulture);
            }
        }
        
        public static string DecryptFile {
            get {
                return ResourceManager.GetString(StringTable.Get(73193), resourceCulture);
            }
        }
        
        public static string DuplicateProtectConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(73117), resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString(StringTable.Get(72238), resourceCulture);
            }
        }
        
        public static string EncryptFile {
            get {
                return ResourceManager.GetString(StringTable.Get(72020), resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString(StringTable.Get(71949), resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString(StringTable.Get(71944), resourceCulture);
            }
        }
        
        public static string File {
            get {
                return ResourceManager.GetString(StringTable.Get(65964), resourceCulture);
            }
        }
        
        public static string GlobalSensorsCatalog {
            get {
                return ResourceManager.GetString(StringTable.Get(65645), resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString(StringTable.Get(69554), resourceCulture);
            }
        }
        
        public static string LightTheme {
            get {
                return ResourceManager.GetString(StringTable.Get(69561), resourceCulture);
            }
        }
        
        public static string NewConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(69538), resourceCulture);
            }
        }
        
        public static string OpenCaptureConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(69213), resourceCulture);
            }
        }
        
        public static string OpenProtectConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(69236), resourceCulture);
            }
        }
        
        public static string OpenProtectFileToDuplicate {
            get {
                return ResourceManager.GetString(StringTable.Get(69231), resourceCulture);
            }
        }
        
        public static string Options {
            get {
                return ResourceManager.GetString(StringTable.Get(69120), resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return ResourceManager.GetString(StringTable.Get(69128), resourceCulture);
            }
        }
        
        public static string PasteSettings {
            get {
                return ResourceManager.GetString(StringTable.Get(69279), resourceCulture);
            }
        }
        
        public static string Redo {
            get {
                return ResourceManager.GetString(StringTable.Get(69261), resourceCulture);
            }
        }
        
        public static string RevertToActiveConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(69102), resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString(StringTable.Get(68994), resourceCulture);
            }
        }
        
        public static string SaveAsFile {
            get {
                return ResourceManager.GetString(StringTable.Get(69001), resourceCulture);
            }
        }
        
        public static string SaveAsServer {
            get {
                return ResourceManager.GetString(StringTable.Get(79296), resourceCulture);
            }
        }
        
        public static string SaveDiagnosticInformation {
            get {
                return ResourceManager.GetString(StringTable.Get(78766), resourceCulture);
            }
        }
        
        public static string SystemActivation {
            get {
                return ResourceManager.GetString(StringTable.Get(78439), resourceCulture);
            }
        }
        
        public static string SystemSignature {
            get {
                return ResourceManager.GetString(StringTable.Get(78358), resourceCulture);
            }
        }
        
        public static string Tools {
            get {
                return ResourceManager.GetString(StringTable.Get(78342), resourceCulture);
            }
        }
        
        public static string Undo {
            get {
                return ResourceManager.GetString(StringTable.Get(78348), resourceCulture);
            }
        }
        
        public static string Window {
            get {
                return ResourceManager.GetString(StringTable.Get(78347), resourceCulture);
            }
        }
    }
}
