using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.SystemManager.Dms
{
    internal class DmsLanguageResource
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal DmsLanguageResource()
        {
        }

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("ch.AlraBex.Lantaria.SystemManager.Dms.DmsLanguageResource", typeof(DmsLanguageResource).Assembly);
                }
                return resourceMan;
            }
        }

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

        internal static string ControllerAlreadyStarted => ResourceManager.GetString("ControllerAlreadyStarted", resourceCulture);

        internal static string ControllerAlreadyStopped => ResourceManager.GetString("ControllerAlreadyStopped", resourceCulture);

        internal static string DmsController => ResourceManager.GetString("DmsController", resourceCulture);

        internal static string EmptyIpEndpoint => ResourceManager.GetString("EmptyIpEndpoint", resourceCulture);

        internal static string GettingInformationConnectionRefused => ResourceManager.GetString("GettingInformationConnectionRefused", resourceCulture);

        internal static string GettingInformationThread => ResourceManager.GetString("GettingInformationThread", resourceCulture);

        internal static string GettingInformationThreadRequestExternalStop => ResourceManager.GetString("GettingInformationThreadRequestExternalStop", resourceCulture);

        internal static string GettingInformationThreadRequestInternalAbort => ResourceManager.GetString("GettingInformationThreadRequestInternalAbort", resourceCulture);

        internal static string GettingInformationThreadRequestInternalStop => ResourceManager.GetString("GettingInformationThreadRequestInternalStop", resourceCulture);

        internal static string IncorrectDeviceDriverVersion => ResourceManager.GetString("IncorrectDeviceDriverVersion", resourceCulture);

        internal static string IncorrectSoftwareVersion => ResourceManager.GetString("IncorrectSoftwareVersion", resourceCulture);

        internal static string InvalidPacketDescription => ResourceManager.GetString("InvalidPacketDescription", resourceCulture);
    }
}
