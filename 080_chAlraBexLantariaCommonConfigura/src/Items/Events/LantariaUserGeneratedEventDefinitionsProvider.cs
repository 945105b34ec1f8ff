/*
 * Exposes three fixed user-generated event definitions, one each for the Machine, Device and
 * System data domains, each with its own constant id. The static constructor registers a
 * ResourceManager built from this type with LantariaResourceHelper under the name
 * "UserEventDefinitions". Static field initializers run before that constructor body, so the
 * definitions exist by the time registration happens.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Events
{
    public static class LantariaUserGeneratedEventDefinitionsProvider
    {
        #region Fields

        /// <summary>
        /// The user generated event definition for machine.
        /// </summary>
        public static readonly LantariaUserGeneratedEventDefinition MachineUserGeneratedEvent
            = new LantariaUserGeneratedEventDefinition("9F1200AE-8467-400A-A27E-5679F8F6EB57", DataDomain.Machine);

        /// <summary>
        /// The user generated event definition for device.
        /// </summary>
        public static readonly LantariaUserGeneratedEventDefinition DeviceUserGeneratedEvent
            = new LantariaUserGeneratedEventDefinition("6351688D-A7C3-46E7-8EAC-2E21F67C495E", DataDomain.Device);

        /// <summary>
        /// The user generated event definition for system (node).
        /// </summary>
        public static readonly LantariaUserGeneratedEventDefinition SystemUserGeneratedEvent
            = new LantariaUserGeneratedEventDefinition("8441B92E-CE66-4DB3-85C6-D64FC2807E5B", DataDomain.System);

        #endregion

        #region Constructors

        static LantariaUserGeneratedEventDefinitionsProvider()
        {
            LantariaResourceHelper.RegisterResourceProvider("UserEventDefinitions", new ResourceManager(typeof(LantariaUserGeneratedEventDefinitionsProvider)));
        }

        #endregion

        /// <summary>
        /// The body is empty by design; calling it accesses the type and thereby forces the static
        /// constructor, and with it the resource registration, to run.
        /// </summary>
        internal static void Register()
        {
        }
    }
}
