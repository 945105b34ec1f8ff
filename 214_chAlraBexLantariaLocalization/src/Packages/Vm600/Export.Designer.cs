namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600
{
    using System.Diagnostics;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCodeAttribute()]
    public class Export
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Export()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(5649), typeof(Export).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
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

        public static string AnalogOutputs
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(4249), resourceCulture);
            }
        }

        public static string CardProperties
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8040), resourceCulture);
            }
        }

        public static string Channels
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(7974), resourceCulture);
            }
        }

        public static string LogicalFunctionLogic
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(8067), resourceCulture);
            }
        }

        public static string LogicalFunctions
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(7768), resourceCulture);
            }
        }

        public static string Measurement
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6219), resourceCulture);
            }
        }

        public static string Number
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6172), resourceCulture);
            }
        }

        public static string PowerConsumption
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(6149), resourceCulture);
            }
        }

        public static string Processing
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1163), resourceCulture);
            }
        }

        public static string Relays
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(1198), resourceCulture);
            }
        }

        public static string SMax
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(833), resourceCulture);
            }
        }

        public static string SystemLayout
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(894), resourceCulture);
            }
        }

        public static string SystemProperties
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(799), resourceCulture);
            }
        }

        public static string VMax
        {
            get
            {
                return ResourceManager.GetString(StringTable.Get(824), resourceCulture);
            }
        }
    }
}
