using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
    /// <summary>
    /// Providers containing all the definitions of the states used by the XMx
    /// </summary>
    public static class XmxStatesDefinitionProvider
    {
        /// <summary>
        /// The logger is declared before the static constructor, so field initialization has
        /// already set it by the time the catch block needs it.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        static XmxStatesDefinitionProvider()
        {
            // Calling these empty methods makes each nested struct run its static constructor now,
            // so every Definition exists before anything else reads it.
            AcquisitionState.InitializeStruct();
            ConfigurationState.InitializeStruct();
            NtpState.InitializeStruct();
            PairingState.InitializeStruct();

            // A failed resource registration is logged and swallowed, so the state definitions
            // remain usable even without their localized resources.
            try
            {
                // Each state definition is handled
                LantariaResourceHelper.RegisterResourceProvider("{968EF5DD-7F70-4B77-8DAD-10F6E52DD165}", new ResourceManager(typeof(XmxStatesDefinitionProvider)));
                // Both keys are registered against the same ResourceManager, so lookups under
                // either key resolve to the same resources.
                LantariaResourceHelper.RegisterResourceProvider("{6A1FAEAF-0398-41cf-93E3-231CB811F1BF}", new ResourceManager(typeof(XmxStatesDefinitionProvider)));
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        /// <summary>
        /// Initialize all the state definition
        /// </summary>
        public static void Initialize()
        {
            // see static constructor
        }

        #region States Definition

        /// <summary>
        /// Acquisition state
        /// </summary>
        public struct AcquisitionState
        {
            /// <summary>
            /// State definition
            /// </summary>
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// Unknown
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("a5a017d8-3d64-4dfb-9e19-d092f259f48b"));

            /// <summary>
            /// Signal acquisition is started
            /// </summary>
            public static LantariaStateValue Started = new LantariaStateValue(new Guid("30665765-65be-4599-8662-4d0ea29c23cc"));

            /// <summary>
            /// Signal acquisition is not started
            /// </summary>
            public static LantariaStateValue NotStarted = new LantariaStateValue(new Guid("c4fd2d87-17f0-4721-9d0f-649cc1db77e6"));

            /// <summary>
            /// All acquisition states
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
            {
                Unknown,
                Started,
                NotStarted,
            };

            /// <summary>
            /// static initialization
            /// </summary>
            static AcquisitionState()
            {
                // The state values are field initializers declared above this constructor, so
                // AllStates and Unknown are already filled in when the definition is built;
                // Unknown is the default state.
                Definition = new LantariaStateDefinition(new Guid("6a2f5f1f-dcd8-4f3f-81f8-dcde7da15c07"), Common.Configuration.DataDomain.System, AllStates, Unknown);
            }

            /// <summary>
            /// Initialize the AcquisitionState struct
            /// </summary>
            public static void InitializeStruct()
            {
                // The body is intentionally empty; calling it is enough to trigger the struct's
                // static constructor.
                return;
            }
        }

        /// <summary>
        /// Configuration state
        /// </summary>
        public struct ConfigurationState
        {
            /// <summary>
            /// State definition
            /// </summary>
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// Unknown
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("B9DD0C6F-7FAD-4cbc-011D-6616506E5A1F"));

            /// <summary>
            /// Module configured.
            /// </summary>
            public static LantariaStateValue Configured = new LantariaStateValue(new Guid("8c95e06a-82c7-4481-9375-01c1a85eb75f"));

            /// <summary>
            /// Module not configured.
            /// </summary>
            public static LantariaStateValue NotConfigured = new LantariaStateValue(new Guid("d47aa7ff-79e2-4b6b-8a01-c6f203aceb7e"));

            /// <summary>
            /// All configuration state
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
            {
                Unknown,
                Configured,
                NotConfigured,
            };

            /// <summary>
            /// Static initialization.
            /// </summary>
            static ConfigurationState()
            {
                // Unknown is the default state; AllStates lists it first, followed by Configured
                // and NotConfigured.
                Definition = new LantariaStateDefinition(new Guid("24f483a3-46f3-49b3-bce8-d8fbad92b870"), Common.Configuration.DataDomain.System, AllStates, Unknown);
            }

            /// <summary>
            /// Initializes the ConfigurationState struct
            /// </summary>
            public static void InitializeStruct()
            {
                // The body is intentionally empty; calling it is enough to trigger the struct's
                // static constructor.
                return;
            }
        }

        /// <summary>
        /// Ntp state
        /// </summary>
        public struct NtpState
        {
            /// <summary>
            /// State definition
            /// </summary>
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// Unknown
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("721385a1-f919-4256-b735-9fa99017f8a4"));

            /// <summary>
            /// The module is synchronized with the NTP server
            /// </summary>
            public static LantariaStateValue Synchronized = new LantariaStateValue(new Guid("5b30c7c8-6f7e-4732-942b-fcffc7c9befd"));

            /// <summary>
            /// The module is not synchronized with the NTP server
            /// </summary>
            public static LantariaStateValue NotSynchronized = new LantariaStateValue(new Guid("f9b36cd5-00ab-47c7-bad6-78681f152ea9"));

            /// <summary>
            /// All NTP states
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
            {
                Unknown,
                Synchronized,
                NotSynchronized,
            };

            /// <summary>
            /// Static initialization
            /// </summary>
            static NtpState()
            {
                // Unknown is the default state, used until a synchronization result is reported.
                Definition = new LantariaStateDefinition(new Guid("fe812043-dd00-404c-90a0-6a043929bbb0"), Common.Configuration.DataDomain.System, AllStates, Unknown);
            }

            /// <summary>
            /// Initialize the NtpState struct
            /// </summary>
            public static void InitializeStruct()
            {
                // The body is intentionally empty; calling it is enough to trigger the struct's
                // static constructor.
                return;
            }
        }

        /// <summary>
        /// Pairing state
        /// </summary>
        public struct PairingState
        {
            /// <summary>
            /// State definition
            /// </summary>
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// Unknown
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid("c91c59df-97de-4124-8815-d0b3edc99659"));

            /// <summary>
            /// The module is paired
            /// </summary>
            public static LantariaStateValue Paired = new LantariaStateValue(new Guid("9fb6c40b-b78d-49e1-985b-285b37e918aa"));

            /// <summary>
            /// The module is not paired
            /// </summary>
            public static LantariaStateValue NotPaired = new LantariaStateValue(new Guid("bb7ba7a1-9b25-4180-bdfc-7bf69151446e"));

            /// <summary>
            /// All pairing states
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>()
            {
                Unknown,
                Paired,
                NotPaired,
            };

            /// <summary>
            /// Static initialization.
            /// </summary>
            static PairingState()
            {
                // As with the other states, the definition GUID and the value GUIDs identify the
                // state outside the program, so they must stay stable.
                Definition = new LantariaStateDefinition(new Guid("54e12219-4124-425f-939c-f98252d645a2"), Common.Configuration.DataDomain.System, AllStates, Unknown);
            }

            /// <summary>
            /// Initializes the PairingState struct.
            /// </summary>
            public static void InitializeStruct()
            {
                // The body is intentionally empty; calling it is enough to trigger the struct's
                // static constructor.
                return;
            }
        }

        #endregion
    }
}
