namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureReferenceClock {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ServerConfigureReferenceClockResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ServerConfigureReferenceClockResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureReferenc" +
                            "eClock.ServerConfigureReferenceClockResources", typeof(ServerConfigureReferenceClockResources).Assembly);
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
        
        internal static string ActionCommunicationsError {
            get {
                return ResourceManager.GetString("ActionCommunicationsError", resourceCulture);
            }
        }
        
        internal static string ActionFailedTitle {
            get {
                return ResourceManager.GetString("ActionFailedTitle", resourceCulture);
            }
        }
        
        internal static string ActionGenericError {
            get {
                return ResourceManager.GetString("ActionGenericError", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DescriptorIcon {
            get {
                object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }
        
        internal static string ErrorMaxDrift {
            get {
                return ResourceManager.GetString("ErrorMaxDrift", resourceCulture);
            }
        }
        
        internal static string ErrorPollInterval {
            get {
                return ResourceManager.GetString("ErrorPollInterval", resourceCulture);
            }
        }
        
        internal static string ErrorServerName {
            get {
                return ResourceManager.GetString("ErrorServerName", resourceCulture);
            }
        }
        
        internal static string MainPaneLongDescription {
            get {
                return ResourceManager.GetString("MainPaneLongDescription", resourceCulture);
            }
        }
        
        internal static string MainPaneShortDescription {
            get {
                return ResourceManager.GetString("MainPaneShortDescription", resourceCulture);
            }
        }
    }
}
