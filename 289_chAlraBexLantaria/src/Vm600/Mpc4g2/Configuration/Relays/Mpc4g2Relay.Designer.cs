using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays
{
   [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
   [DebuggerNonUserCode]
   internal class Mpc4g2Relay
   {
      private static ResourceManager resourceMan;

      private static CultureInfo resourceCulture;

      internal Mpc4g2Relay()
      {
      }

      [EditorBrowsable(EditorBrowsableState.Advanced)]
      internal static ResourceManager ResourceManager
      {
         get
         {
            if (resourceMan == null)
            {
               resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays.Mpc4g2Relay", typeof(Mpc4g2Relay).Assembly);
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

      internal static string Mpc4g2Relay_Input => ResourceManager.GetString("Mpc4g2Relay_Input", resourceCulture);
   }
}
