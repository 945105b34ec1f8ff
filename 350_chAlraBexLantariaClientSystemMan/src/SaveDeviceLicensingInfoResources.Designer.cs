using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
[DebuggerNonUserCode()]
internal class SaveDeviceLicensingInfoResources
{
    private static System.Resources.ResourceManager resourceMan;
    private static System.Globalization.CultureInfo resourceCulture;
    
    internal SaveDeviceLicensingInfoResources()
    {
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManager
    {
        get
        {
            if ((resourceMan == null))
            {
                System.Resources.ResourceManager temp = new System.Resources.ResourceManager("SaveDeviceLicensingInfoResources", typeof(SaveDeviceLicensingInfoResources).Assembly);
                resourceMan = temp;
            }
            return resourceMan;
        }
    }
    
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo Culture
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
    
    internal static string Confirmation {
        get {
            return ResourceManager.GetString("Confirmation", resourceCulture);
        }
    }
    
    internal static string DefaultName {
        get {
            return ResourceManager.GetString("DefaultName", resourceCulture);
        }
    }
    
    internal static System.Drawing.Bitmap DescriptorIcon {
        get {
            object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
            return ((System.Drawing.Bitmap)(obj));
        }
    }
    
    internal static string DescriptorText {
        get {
            return ResourceManager.GetString("DescriptorText", resourceCulture);
        }
    }
    
    internal static string InfoFileFilter {
        get {
            return ResourceManager.GetString("InfoFileFilter", resourceCulture);
        }
    }
    
    internal static string UnableToRetrieveCardInfo {
        get {
            return ResourceManager.GetString("UnableToRetrieveCardInfo", resourceCulture);
        }
    }
}
