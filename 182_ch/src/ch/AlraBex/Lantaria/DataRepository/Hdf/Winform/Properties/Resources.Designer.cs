namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Winform.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lantaria.DataRepository.Hdf.Winform.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string HdfBrowserWizardControl_FileOpenFilter {
            get {
                return ResourceManager.GetString("HdfBrowserWizardControl_FileOpenFilter", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesContainNoActiveConfiguration {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesContainNoActiveConfiguration", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesFailedToUpdate {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesFailedToUpdate", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesNotFound {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesNotFound", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesNotReadable {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesNotReadable", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesNotReadableHeader {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesNotReadableHeader", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoriesTooRecent {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoriesTooRecent", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoryContainsNoActiveConfiguration {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoryContainsNoActiveConfiguration", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoryFailedToUpdate {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoryFailedToUpdate", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoryNotFound {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoryNotFound", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoryNotReadable {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoryNotReadable", resourceCulture);
            }
        }
        
        internal static string HdfSelectionWizardControl_DataRepositoryTooRecent {
            get {
                return ResourceManager.GetString("HdfSelectionWizardControl_DataRepositoryTooRecent", resourceCulture);
            }
        }
    }
}
