using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;


namespace ch.AlraBex.Lantaria.Licensing
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class ModbusResources
    {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal ModbusResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ch.AlraBex.Lantaria.Licensing.ModbusResources", typeof(ModbusResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static string ClientTagsNumber
        {
            get
            {
                return ResourceManager.GetString("ClientTagsNumber", resourceCulture);
            }
        }

        internal static string InvalidProperty
        {
            get
            {
                return ResourceManager.GetString("InvalidProperty", resourceCulture);
            }
        }

        internal static string IsAllowedNotSupported
        {
            get
            {
                return ResourceManager.GetString("IsAllowedNotSupported", resourceCulture);
            }
        }
        internal static string NoneLabel
        {
            get
            {
                return ResourceManager.GetString("NoneLabel", resourceCulture);
            }
        }

        internal static string PackageName
        {
            get
            {
                return ResourceManager.GetString("PackageName", resourceCulture);
            }
        }

        internal static string ServerTagsNumber
        {
            get
            {
                return ResourceManager.GetString("ServerTagsNumber", resourceCulture);
            }
        }

        internal static string TagsUnit
        {
            get
            {
                return ResourceManager.GetString("TagsUnit", resourceCulture);
            }
        }

        internal static string UndefinedFeature
        {
            get
            {
                return ResourceManager.GetString("UndefinedFeature", resourceCulture);
            }
        }

        internal static string UnlimitedLabel
        {
            get
            {
                return ResourceManager.GetString("UnlimitedLabel", resourceCulture);
            }
        }
        internal static string VersionNotSupported
        {
            get
            {
                return ResourceManager.GetString("VersionNotSupported", resourceCulture);
            }
        }
    }
}
