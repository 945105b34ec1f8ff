namespace DevExpress.XtraDiagram.Design.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DevExpress.XtraDiagram.Design.Properties.Resources", typeof(Resources).Assembly);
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

        internal static string GroupDiagramDesignCaption => ResourceManager.GetString("GroupDiagramDesignCaption", resourceCulture);

        internal static string GroupDiagramDesignDescription => ResourceManager.GetString("GroupDiagramDesignDescription", resourceCulture);

        internal static string ItemDiagramDesignCaption => ResourceManager.GetString("ItemDiagramDesignCaption", resourceCulture);

        internal static string ItemDiagramDesignDescription => ResourceManager.GetString("ItemDiagramDesignDescription", resourceCulture);

        internal static string RunDesignerAction => ResourceManager.GetString("RunDesignerAction", resourceCulture);
    }
}
