namespace ch.AlraBex.Lantaria.Xmc.Licensing {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class XmcResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal XmcResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(62734), typeof(XmcResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to channel(s).
        /// </summary>
        internal static string ChannelsUnit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62781), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} does not allow {1}.
        /// </summary>
        internal static string InvalidProperty {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62792), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} not supported.
        /// </summary>
        internal static string IsAllowedNotSupported {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62808), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not defined.
        /// </summary>
        internal static string NoneLabel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62935), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packages.
        /// </summary>
        internal static string PackageName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62961), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        internal static string UndefinedFeature {
            get {
                return ResourceManager.GetString(global::StringTable.Get(62973), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited.
        /// </summary>
        internal static string UnlimitedLabel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64012), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} version does not support {1}.
        /// </summary>
        internal static string VersionNotSupported {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64029), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support for XMC32/XMC16 000076727-xxx.
        /// </summary>
        internal static string XmcChannelsNumber {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64062), resourceCulture);
            }
        }
    }
}
namespace ch.AlraBex.Lantaria.Xmc.Licensing {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class XmvResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal XmvResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::StringTable.Get(64091), typeof(XmvResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to channel(s).
        /// </summary>
        internal static string ChannelsUnit {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64134), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} does not allow {1}.
        /// </summary>
        internal static string InvalidProperty {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64149), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} not supported.
        /// </summary>
        internal static string IsAllowedNotSupported {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64165), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not defined.
        /// </summary>
        internal static string NoneLabel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(64204), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Packages.
        /// </summary>
        internal static string PackageName {
            get {
                return ResourceManager.GetString(global::StringTable.Get(65124), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undefined.
        /// </summary>
        internal static string UndefinedFeature {
            get {
                return ResourceManager.GetString(global::StringTable.Get(65136), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited.
        /// </summary>
        internal static string UnlimitedLabel {
            get {
                return ResourceManager.GetString(global::StringTable.Get(65155), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} version does not support {1}.
        /// </summary>
        internal static string VersionNotSupported {
            get {
                return ResourceManager.GetString(global::StringTable.Get(65281), resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support for XMV32/XMV16 000076728-xxx.
        /// </summary>
        internal static string XmvChannelsNumber {
            get {
                return ResourceManager.GetString(global::StringTable.Get(65301), resourceCulture);
            }
        }
    }
}
