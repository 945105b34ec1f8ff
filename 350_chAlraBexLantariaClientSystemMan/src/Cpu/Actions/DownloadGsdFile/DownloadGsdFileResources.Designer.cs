using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Cpu.Actions.DownloadGsdFile
{
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class DownloadGsdFileResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal DownloadGsdFileResources()
        {
        }

        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(global::ResourceStrings.Get(6034), typeof(DownloadGsdFileResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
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

        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap DescriptorIcon
        {
            get
            {
                object obj = ResourceManager.GetObject(global::ResourceStrings.Get(5912), resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DescriptorText
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(5924), resourceCulture);
            }
        }

        internal static string ErrorMsg_CardRefuseConnection
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(5979), resourceCulture);
            }
        }

        internal static string ErrorMsg_ModuleInnaccessible
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6218), resourceCulture);
            }
        }

        internal static string ErrorMsg_RequestTimeout
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6640), resourceCulture);
            }
        }

        internal static string FileExtension
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6406), resourceCulture);
            }
        }

        internal static string FileFilter
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6478), resourceCulture);
            }
        }

        internal static string FileName
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6511), resourceCulture);
            }
        }

        internal static string SuccessMessage
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(6854), resourceCulture);
            }
        }

        internal static string SuccessMessageBoxTitle
        {
            get
            {
                return ResourceManager.GetString(global::ResourceStrings.Get(7227), resourceCulture);
            }
        }
    }
}
