namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ProtectionTest
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    internal class ProtectionTestResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal ProtectionTestResources()
        {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Vm600.Mpc4g2.Common.Actions.ProtectionTest.ProtectionTestResources", typeof(ProtectionTestResources).Assembly);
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
        
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }
        
        internal static string ProtectionTestMessage {
            get {
                return ResourceManager.GetString("ProtectionTestMessage", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap wrench {
            get {
                object obj = ResourceManager.GetObject("wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
