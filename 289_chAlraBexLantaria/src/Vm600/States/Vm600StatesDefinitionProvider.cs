/*
 * Defines three fixed sets of system state values (relay status, relay input and logical function
 * status), each with its own state definition, and registers two resource providers. The outer
 * static constructor calls each nested struct's empty InitializeStruct, which forces that struct's
 * static constructor to run, so every Definition is built once the outer class is touched.
 * Initialize is empty: calling it only guarantees that the outer static constructor has run. Each
 * struct builds its values first, then AllStates, then Definition, because Definition takes both
 * AllStates and Unknown and would get nulls if built earlier.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Vm600.States
{
    public static class Vm600StatesDefinitionProvider
    {
        /// <summary>
        /// Created first in the static constructor so that the catch block below can log
        /// registration failures.
        /// </summary>
        private static readonly Logger _logger;

        static Vm600StatesDefinitionProvider()
        {
            _logger = LoggerProvider.GetLogger(nameof(Vm600StatesDefinitionProvider));
            RelayStatus.InitializeStruct();
            RelayInput.InitializeStruct();
            LogicalFunctionStatus.InitializeStruct();
            // Both keys are registered with resource managers built from this same type, so they
            // look up the same resources; an exception is logged and swallowed, so type
            // initialization still finishes and the state definitions stay usable.
            try
            {
                LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_1", new ResourceManager(typeof(Vm600StatesDefinitionProvider)));
                LantariaResourceHelper.RegisterResourceProvider("RESOURCE_PROVIDER_KEY_2", new ResourceManager(typeof(Vm600StatesDefinitionProvider)));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, null);
            }
        }

        public static void Initialize()
        {
        }

        public struct RelayStatus
        {
            #region Fields

            /// <summary>
            /// Readonly and set once, but it holds the list and value objects that existed when it
            /// was built, so assigning a new list or value to the mutable fields below later does
            /// not change it.
            /// </summary>
            public static readonly LantariaStateDefinition Definition;
            public static IEnumerable<LantariaStateValueBase> AllStates;

            public static LantariaStateValue Energized;
            public static LantariaStateValue DeEnergized;
            public static LantariaStateValue Unknown;

            #endregion Fields

            #region Constructors

            static RelayStatus()
            {
                Unknown = new LantariaStateValue(new Guid("704fed31-a16e-4ab9-b793-1f856485f311"));

                Energized = new LantariaStateValue(new Guid("510e84e3-8dba-47b1-b9a6-142943c8e13a"));

                DeEnergized = new LantariaStateValue(new Guid("59a48add-8e67-4d7b-9328-cdab90045e05"));

                // Unknown is first in the list and is also passed separately as the last argument
                // of the definition.
                AllStates = new List<LantariaStateValueBase>
                {
                    Unknown,
                    Energized,
                    DeEnergized
                };

                Definition = new LantariaStateDefinition(new Guid("3be9b82d-d393-4834-b334-52603e74ce88"), DataDomain.System, AllStates, Unknown);

            }

            #endregion Constructors
            
            #region Methods

            public static void InitializeStruct()
            {
            }

            #endregion Methods
        }

        public struct RelayInput
        {
            #region Fields

            public static readonly LantariaStateDefinition Definition;
            public static IEnumerable<LantariaStateValueBase> AllStates;

            public static LantariaStateValue On;
            public static LantariaStateValue Off;
            public static LantariaStateValue Unknown;

            #endregion Fields

            #region Constructors

            static RelayInput()
            {
                Unknown = new LantariaStateValue(new Guid("64ca45c7-1813-49ef-a214-e7101144c8a5"));

                On = new LantariaStateValue(new Guid("e4f46b56-752f-4f83-891c-7a9c5ea2bf88"));

                Off = new LantariaStateValue(new Guid("fa415d0d-7a5b-4d56-a465-58d0c136ec9b"));

                AllStates = new List<LantariaStateValueBase>
                {
                    Unknown,
                    On,
                    Off
                };

                // Same pattern as RelayStatus: three values with fixed Guids, Unknown listed first
                // and passed again as the last argument.
                Definition = new LantariaStateDefinition(new Guid("b369a824-c382-41de-a23d-d2b3a8ec5325"), DataDomain.System, AllStates, Unknown);

            }

            #endregion Constructors
            
            #region Methods

            public static void InitializeStruct()
            {

            }

            #endregion Methods
        }

        public struct LogicalFunctionStatus
        {
            #region Fields

            public static readonly LantariaStateDefinition Definition;
            public static IEnumerable<LantariaStateValueBase> AllStates;

            public static LantariaStateValue Activated;
            public static LantariaStateValue NotActivated;
            public static LantariaStateValue Unknown;

            #endregion Fields

            #region Constructors

            static LogicalFunctionStatus()
            {
                Activated = new LantariaStateValue(new Guid("34ec7f38-8617-408a-a119-e1bddc39f7d0"));
                NotActivated = new LantariaStateValue(new Guid("58829fc3-68f4-402f-ab76-bb4c820752c1"));
                Unknown = new LantariaStateValue(new Guid("86e734d9-c905-466b-8c90-c5ae3e22dc26"));

                // The values are created in the order Activated, NotActivated, Unknown, but the
                // list order is still Unknown, Activated, NotActivated, the same shape as the
                // other two structs.
                AllStates = new List<LantariaStateValueBase>
                {
                    Unknown,
                    Activated,
                    NotActivated
                };

                Definition = new LantariaStateDefinition(new Guid("ab89da4f-4966-4f60-9ea9-f664523c1749"), DataDomain.System, AllStates, Unknown);

            }

            #endregion Constructors
            
            #region Methods

            public static void InitializeStruct()
            {

            }

            #endregion Methods
        }
    }
}
