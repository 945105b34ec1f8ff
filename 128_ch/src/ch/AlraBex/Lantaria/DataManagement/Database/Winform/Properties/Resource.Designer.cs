namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resource()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager(typeof(Resource).FullName, typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CopySourceDescriptor_Name
        {
            get { return ResourceManager.GetString("CopySourceDescriptor_Name", resourceCulture); }
        }

        internal static string CopySourceDescriptor_Description
        {
            get { return ResourceManager.GetString("CopySourceDescriptor_Description", resourceCulture); }
        }

        internal static string CymeDorDb_Name
        {
            get { return ResourceManager.GetString("CymeDorDb_Name", resourceCulture); }
        }

        internal static string DatabaseCopySourceSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("DatabaseCopySourceSelectionPage_Instruction", resourceCulture); }
        }

        internal static string DatabaseStatisticsSourceSelectionPage_Instruction
        {
            get { return ResourceManager.GetString("DatabaseStatisticsSourceSelectionPage_Instruction", resourceCulture); }
        }

        internal static string DatabaseSelection_NoDatabaseSelected
        {
            get { return ResourceManager.GetString("DatabaseSelection_NoDatabaseSelected", resourceCulture); }
        }
    }
}
