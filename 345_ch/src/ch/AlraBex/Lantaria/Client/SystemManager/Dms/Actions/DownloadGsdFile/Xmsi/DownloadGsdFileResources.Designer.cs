namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DownloadGsdFileResources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DownloadGsdFileResources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.DownloadGsdFile.Xmsi.DownloadGs" +
                            "dFileResources", typeof(DownloadGsdFileResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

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

        internal static System.Drawing.Bitmap DescriptorIcon
        {
            get
            {
                object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DescriptorText
        {
            get
            {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }

        internal static string ErrorMsg_CardRefuseConnection
        {
            get
            {
                return ResourceManager.GetString("ErrorMsg_CardRefuseConnection", resourceCulture);
            }
        }

        internal static string ErrorMsg_ModuleInnaccessible
        {
            get
            {
                return ResourceManager.GetString("ErrorMsg_ModuleInnaccessible", resourceCulture);
            }
        }

        internal static string ErrorMsg_RequestTimeout
        {
            get
            {
                return ResourceManager.GetString("ErrorMsg_RequestTimeout", resourceCulture);
            }
        }

        internal static string FileExtension
        {
            get
            {
                return ResourceManager.GetString("FileExtension", resourceCulture);
            }
        }

        internal static string FileFilter
        {
            get
            {
                return ResourceManager.GetString("FileFilter", resourceCulture);
            }
        }

        internal static string FileName
        {
            get
            {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }

        internal static string SuccessMessage
        {
            get
            {
                return ResourceManager.GetString("SuccessMessage", resourceCulture);
            }
        }

        internal static string SuccessMessageBoxTitle
        {
            get
            {
                return ResourceManager.GetString("SuccessMessageBoxTitle", resourceCulture);
            }
        }
    }
}
