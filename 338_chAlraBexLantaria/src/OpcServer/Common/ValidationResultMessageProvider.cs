using System.Resources;
using ch.AlraBex.Lantaria.Resources;


namespace ch.AlraBex.Lantaria.OpcServer.Common
{
    class ValidationResultMessageProvider
    {
        /// <summary>
        /// These GUID strings identify validation messages and serve as resource keys, so changing
        /// one breaks the lookup of its message.
        /// </summary>
        public const string OPC_SERVER_UDPATE_RATE_OUT_OF_RANGE = "9B1ED7BC-A7B8-42cc-9B7D-E98E5496BE5A";
        public const string LANTARIA_SERVER_IDENTIFIER_SET = "A50892D1-7427-452B-9D41-F1BAC459DE0F";
        public const string PUBLISHED_TYPE_EMPTY = "3BD546CD-0ABC-4EF8-9FB9-A64E9641E1E1";
        public const string LIVE_OR_HISTORICAL_SHOULD_BE_FILLED = "62BE0EB3-1792-43CC-B313-322DA7456AB7";

        /// <summary>
        /// Runs once, on first use of the type, and registers this assembly's messages under the
        /// "DalneLin" name.
        /// </summary>
        static ValidationResultMessageProvider()
        {
            LantariaResourceHelper.RegisterResourceProvider("DalneLin", new ResourceManager(typeof(ValidationResultMessageProvider)));
        }

        /// <summary>
        /// Left empty on purpose. Calling it forces the static constructor to run, which performs
        /// the registration.
        /// </summary>
        public static void Register()
        {
        }
    }
}
