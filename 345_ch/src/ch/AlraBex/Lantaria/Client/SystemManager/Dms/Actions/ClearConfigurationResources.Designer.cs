namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class ClearConfigurationResources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal ClearConfigurationResources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager(typeof(ClearConfigurationResources).FullName, typeof(ClearConfigurationResources).Assembly);
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap DescriptorIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(DescriptorIcon), resourceCulture); }
        }

        internal static string DescriptorText
        {
            get { return ResourceManager.GetString(nameof(DescriptorText), resourceCulture); }
        }

        internal static string SuccessMessage
        {
            get { return ResourceManager.GetString(nameof(SuccessMessage), resourceCulture); }
        }

        internal static string WarningMsg
        {
            get { return ResourceManager.GetString(nameof(WarningMsg), resourceCulture); }
        }
    }
}
