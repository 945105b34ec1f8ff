namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.TestLed
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class TestLedResources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal TestLedResources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager(typeof(TestLedResources).FullName, typeof(TestLedResources).Assembly);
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

        internal static string DefaultComponentId_Applications
        {
            get { return ResourceManager.GetString(nameof(DefaultComponentId_Applications), resourceCulture); }
        }

        internal static System.Drawing.Bitmap DescriptorIcon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject(nameof(DescriptorIcon), resourceCulture); }
        }

        internal static string DescriptorText
        {
            get { return ResourceManager.GetString(nameof(DescriptorText), resourceCulture); }
        }
    }
}
