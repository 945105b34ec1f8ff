/*
 * Defines fixed sets of state values (device connection, machine state, alarm severity and a
 * generic boolean), each identified by a GUID parsed from string resources and wrapped in a
 * LantariaStateDefinition. The outer static constructor creates the logger, forces each nested
 * struct's static constructor through its InitializeStruct call, and then registers resource
 * providers under two keys. Inside each struct, field initializers set the value fields and
 * AllStates before the struct's static constructor builds Definition from them, so Definition sees
 * a filled list. AlarmState also maps between its values and SeverityLevel.
 */
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Utilities;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public class StatesDefinitionProvider
    {
        private static readonly Logger _logger;

        static StatesDefinitionProvider()
        {
            // Assigned before the try block so the catch below can log with it.
            _logger = LoggerProvider.GetLogger("Lantaria.Common.Configuration.StatesDefinitionProvider");
            // These calls sit outside the try block, so an exception while building any state set
            // is not logged here and makes initialization of this class fail. A resource string
            // that is not a valid GUID is one such exception.
            MachineState.InitializeStruct();
            DeviceConnection.InitializeStruct();
            AlarmState.InitializeStruct();
            BooleanStateValues.InitializeStruct();
            try
            {
                // Both keys use a ResourceManager built from this class's type, so both look up
                // the same resource set named after StatesDefinitionProvider. A failure is only
                // logged, so initialization of this class still completes.
                LantariaResourceHelper.RegisterResourceProvider("ChAlraBexLantariaCommonConfigurationItemsStates", new ResourceManager(typeof(StatesDefinitionProvider)));
                LantariaResourceHelper.RegisterResourceProvider("ChAlraBexLantariaCommon", new ResourceManager(typeof(StatesDefinitionProvider)));
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
        }

        /// <summary>
        /// A static constructor runs at most once, so only the first call to this method does any
        /// work; later calls return at once.
        /// </summary>
        public static void Initialize()
        {
            //Empty by design to trigger the static constructor 
        }

        public struct DeviceConnection
        {
            public static readonly LantariaStateDefinition Definition;

            public static LantariaStateValue Connected = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_Connected_Guid));
            public static LantariaStateValue NotConnected = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_NotConnected_Guid));

            /// <summary>
            /// Declared after the values it lists because static field initializers run in textual
            /// order; moved above them, the list would hold nulls.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase> { Connected, NotConnected };

            /// <summary>
            /// Runs after all field initializers, so AllStates already holds both values. This
            /// struct uses DataDomain.Device and passes NotConnected after the list, where the
            /// other structs use DataDomain.Machine and pass Unknown.
            /// </summary>
            static DeviceConnection()
            {
                Definition = new LantariaStateDefinition(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_DeviceConnection_Definition_Guid), DataDomain.Device, AllStates, NotConnected);
            }

            public static void InitializeStruct()
            {
                //Empty by design to trigger the static constructor 
            }
        }

        public struct MachineState
        {
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// These are separate instances with their own resource GUIDs, distinct from the
            /// same-named values in BooleanStateValues.
            /// </summary>
            public static LantariaStateValue True = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_True_Guid));
            public static LantariaStateValue False = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_False_Guid));
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_Unknown_Guid));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase> { Unknown, False, True };

            static MachineState()
            {
                Definition = new LantariaStateDefinition(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_MachineState_Definition_Guid), DataDomain.Machine, AllStates, Unknown);
            }

            public static void InitializeStruct()
            {
                //Empty by design to trigger the static constructor 
            }
        }

        /// <summary>
        /// The severity values are typed as LantariaAlarmStateValue but exposed as the base type.
        /// </summary>
        public struct AlarmState
        {
            public static readonly LantariaStateDefinition Definition;

            /// <summary>
            /// Each value is a LantariaAlarmStateValue with its own resource GUID; both mapping
            /// methods below compare against these exact fields.
            /// </summary>
            public static LantariaStateValueBase Unknown = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Unknown_Guid));
            public static LantariaStateValueBase Severity0 = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity0_Guid));
            public static LantariaStateValueBase Severity1 = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity1_Guid));
            public static LantariaStateValueBase Severity2 = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity2_Guid));
            public static LantariaStateValueBase Severity3 = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity3_Guid));
            public static LantariaStateValueBase Severity4 = new LantariaAlarmStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Severity4_Guid));

            /// <summary>
            /// Unlike the other structs, this list is typed as
            /// IEnumerable&lt;ILantariaStateValue&gt;; it holds all six values with Unknown first.
            /// </summary>
            public static IEnumerable<ILantariaStateValue> AllStates = new List<ILantariaStateValue> { Unknown, Severity0, Severity1, Severity2, Severity3, Severity4 };

            static AlarmState()
            {
                Definition = new LantariaStateDefinition(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_AlarmState_Definition_Guid), DataDomain.Machine, AllStates, Unknown);
            }

            /// <summary>
            /// Tests Equals against each field in turn, Severity0 to Severity4 and then Unknown.
            /// For example, AlarmState.Severity2 fails the first two tests and returns
            /// SeverityLevel.Severity2. A value from another set, such as MachineState.True,
            /// matches none of them and reaches the ArgumentException, which quotes its Name.
            /// </summary>
            public static SeverityLevel GetSeverityLevel(ILantariaStateValue stateValue)
            {
                // Checked first because every later test calls Equals on the argument itself.
                if (stateValue == null)
                {
                    throw new ArgumentNullException(nameof(stateValue));
                }

                if (stateValue.Equals(Severity0))
                {
                    return SeverityLevel.Severity0;
                }

                if (stateValue.Equals(Severity1))
                {
                    return SeverityLevel.Severity1;
                }

                if (stateValue.Equals(Severity2))
                {
                    return SeverityLevel.Severity2;
                }

                if (stateValue.Equals(Severity3))
                {
                    return SeverityLevel.Severity3;
                }

                if (stateValue.Equals(Severity4))
                {
                    return SeverityLevel.Severity4;
                }

                if (stateValue.Equals(Unknown))
                {
                    return SeverityLevel.Unknown;
                }

                throw new ArgumentException("The state value \"" + stateValue.Name + "\" is not expected.");
            }

            /// <summary>
            /// Covers only the five severities. SeverityLevel.Unknown, or any level that matches
            /// none of the tests, throws ArgumentException, so AlarmState.Unknown maps to a level
            /// but that level does not map back.
            /// </summary>
            public static ILantariaStateValue GetLantariaStateValue(SeverityLevel severityLevel)
            {
                if (severityLevel.Equals(SeverityLevel.Severity0, true))
                {
                    return Severity0;
                }

                if (severityLevel.Equals(SeverityLevel.Severity1, true))
                {
                    return Severity1;
                }

                if (severityLevel.Equals(SeverityLevel.Severity2, true))
                {
                    return Severity2;
                }

                if (severityLevel.Equals(SeverityLevel.Severity3, true))
                {
                    return Severity3;
                }

                if (severityLevel.Equals(SeverityLevel.Severity4, true))
                {
                    return Severity4;
                }

                throw new ArgumentException("SeverityLevel must not be Unknown", "severityLevel");
            }

            public static void InitializeStruct()
            {
                //Empty by design to trigger the static constructor 
            }
        }

        public struct BooleanStateValues
        {
            public static readonly LantariaStateDefinition Definition;

            public static LantariaStateValue True = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_True_Guid));
            public static LantariaStateValue False = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_False_Guid));
            public static LantariaStateValue Unknown = new LantariaStateValue(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_Unknown_Guid));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase> { Unknown, False, True };

            static BooleanStateValues()
            {
                Definition = new LantariaStateDefinition(new Guid(StringResources.ch_AlraBex_Lantaria_Common_Configuration_Items_States_BooleanStateValues_Definition_Guid), DataDomain.Machine, AllStates, Unknown);
            }

            public static void InitializeStruct()
            {
                //Empty by design to trigger the static constructor 
            }
        }
    }
}
