namespace ch.AlraBex.Lantaria.Localization.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class UndoRedo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UndoRedo() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(55422), typeof(UndoRedo).Assembly);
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
        
        public static string CollectionAddMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(55311), resourceCulture);
            }
        }
        
        public static string CollectionClearMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(55354), resourceCulture);
            }
        }
        
        public static string CollectionMoveMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(55507), resourceCulture);
            }
        }
        
        public static string CollectionRemoveMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(53214), resourceCulture);
            }
        }
        
        public static string CollectionReplaceMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(53220), resourceCulture);
            }
        }
        
        public static string PropertyChangeFromToMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(52591), resourceCulture);
            }
        }
        
        public static string PropertyChangeToMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(52610), resourceCulture);
            }
        }
        
        public static string PropertyClearedMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(52666), resourceCulture);
            }
        }
        
        public static string Transaction_Message_Adding {
            get {
                return ResourceManager.GetString(StringTable.Get(51469), resourceCulture);
            }
        }
        
        public static string Transaction_Message_Pasting {
            get {
                return ResourceManager.GetString(StringTable.Get(51631), resourceCulture);
            }
        }
        
        public static string Transaction_Message_Removing {
            get {
                return ResourceManager.GetString(StringTable.Get(51267), resourceCulture);
            }
        }
    }
}
