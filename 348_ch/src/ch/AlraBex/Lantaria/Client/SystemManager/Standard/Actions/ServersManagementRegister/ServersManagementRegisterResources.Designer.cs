namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementRegister {
    using System;
    using System.Reflection;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ServersManagementRegisterResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ServersManagementRegisterResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServersManagementRegi" +
                            "ster.ServersManagementRegisterResources", typeof(ServersManagementRegisterResources).GetTypeInfo().Assembly);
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
        ///   Gets a localized string similar to Configuration file must not be empty..
        /// </summary>
        internal static string ConfigFileEmptyErrorMsg {
            get {
                return ResourceManager.GetString("ConfigFileEmptyErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Configuration file is invalid..
        /// </summary>
        internal static string ConfigFileInvalid {
            get {
                return ResourceManager.GetString("ConfigFileInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Configuration file given does not exist..
        /// </summary>
        internal static string ConfigFileNotFound {
            get {
                return ResourceManager.GetString("ConfigFileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Validation of configuration file for server registration failed..
        /// </summary>
        internal static string ConfigValidationRemoteErrorMsg {
            get {
                return ResourceManager.GetString("ConfigValidationRemoteErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Checking of configuration file failed..
        /// </summary>
        internal static string ConfigValidationRemoteErrorTitle {
            get {
                return ResourceManager.GetString("ConfigValidationRemoteErrorTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DescriptorIcon {
            get {
                object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Action used to register an existing server instance and service on the local machine..
        /// </summary>
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You can also register a server with its service on the local machine through this configuration file.</summary>
        internal static string LongDescription {
            get {
                return ResourceManager.GetString("LongDescription", resourceCulture);
            }
        }
        
        internal static string ServerDataRepositoryFileFilter {
            get {
                return ResourceManager.GetString("ServerDataRepositoryFileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Configuration file not found..
        /// </summary>
        internal static string ServerRegistrationConfigNotFoundErrorMsg {
            get {
                return ResourceManager.GetString("ServerRegistrationConfigNotFoundErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Registration failed.
        /// </summary>
        internal static string ServerRegistrationErrorTitle {
            get {
                return ResourceManager.GetString("ServerRegistrationErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to An error occurred during the process of server registration..
        /// </summary>
        internal static string ServerRegistrationGeneralErrorMsg {
            get {
                return ResourceManager.GetString("ServerRegistrationGeneralErrorMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to The server registration operation has failed..
        /// </summary>
        internal static string ServerRegistrationRemoteErrorMsg {
            get {
                return ResourceManager.GetString("ServerRegistrationRemoteErrorMsg", resourceCulture);
            }
        }
        
        internal static string ServerRegistrationSuccessMsg {
            get {
                return ResourceManager.GetString("ServerRegistrationSuccessMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Registration successful.
        /// </summary>
        internal static string ServerRegistrationSuccessTitle {
            get {
                return ResourceManager.GetString("ServerRegistrationSuccessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to Server Registration.
        /// </summary>
        internal static string ShortDescription {
            get {
                return ResourceManager.GetString("ShortDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gets a localized string similar to You can register an existing server instance on the local machine..
        /// </summary>
        internal static string WizardDialogText {
            get {
                return ResourceManager.GetString("WizardDialogText", resourceCulture);
            }
        }


    }
}
