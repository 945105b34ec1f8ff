/*
 * Builds a fixed catalog of device state sets. Each nested struct holds LantariaStateValue objects
 * keyed by Guids read from StringTable, a hand-written AllStates list of them, and one or more
 * LantariaStateDefinition objects that bind that list to a definition Guid. Every definition in
 * the file uses DataDomain.Dynamic and the struct's own Unknown value as its default. The outer
 * class's static constructor runs once, when any of its static members is first touched
 * (Initialize is the usual trigger). It calls each nested struct's empty InitializeStruct and then
 * registers two resource providers under keys taken from StringTable. Callers read states only
 * through public static fields, so no instance of any type here is ever needed.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using JetBrains.Annotations;


namespace ch.AlraBex.Lantaria.States
{
    /// <summary>
    /// PublicAPI from JetBrains.Annotations marks the class as used from outside the assembly. Code
    /// analysis therefore does not flag members such as the empty Initialize as unused.
    /// </summary>
    [PublicAPI]
    public class DmsStatesDefinitionProvider
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so this logger already
        /// exists when the catch block below uses it. The logger name comes from a StringTable
        /// entry, not a literal.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(36437));
        /// <summary>
        /// Runs at most once per application domain, before the first access to any static member
        /// of this class. Because the class declares this constructor explicitly, a plain call to
        /// Initialize is enough to trigger it. Each of the 24 nested structs is called exactly once
        /// below. No struct reads another struct's fields, so the order of these calls carries no
        /// dependency. It follows declaration order except for the last three, which run in
        /// reverse.
        /// </summary>
        static DmsStatesDefinitionProvider()
        {
            // Every InitializeStruct body is empty, so these calls do no work of their own. An
            // exception escaping any of them is not caught here. It would fail this static
            // constructor, and every later use of the class would then throw
            // TypeInitializationException.
            OperatingMode.InitializeStruct();
            LockedStatus.InitializeStruct();
            PtpSynchronizationStatus.InitializeStruct();
            PtpMasterStatus.InitializeStruct();
            GlobalSynchronization.InitializeStruct();
            XnpMaxConnections.InitializeStruct();
            MemoryStatus.InitializeStruct();
            AnalogChainStatus.InitializeStruct();
            PowerSupplyStatus.InitializeStruct();
            TemperatureStatus.InitializeStruct();
            DspCpuLoadStatus.InitializeStruct();
            RealTimeNetworkStatus.InitializeStruct();
            EthernetLeftPortRxQualityStatus.InitializeStruct();
            EthernetRightPortRxQualityStatus.InitializeStruct();
            RelayStatus.InitializeStruct();
            EthernetLinkStatus.InitializeStruct();
            DsiStatus.InitializeStruct();
            DsiMasterStatus.InitializeStruct();
            SensorPowerSupplyStatus.InitializeStruct();
            SensorOkStatus.InitializeStruct();
            SensorBypassStatus.InitializeStruct();
            FieldbusPortLinkStatus.InitializeStruct();
            ProfiSafePortOk.InitializeStruct();
            LogicalFunctionStatus.InitializeStruct();
            // Only the two resource registrations are guarded. An exception from StringTable.Get
            // or RegisterResourceProvider is logged and swallowed, so the class still finishes
            // initializing and the state structs stay usable. If the first registration throws,
            // the second one is skipped.
            try
            {
                // ResourceManager(Type) takes the type's full name as the resource base name and
                // the type's assembly as its source. It reads no resources when constructed, so a
                // missing resource set shows up at lookup time rather than inside this try block.
                Resources.LantariaResourceHelper.RegisterResourceProvider(
                    StringTable.Get(35536),
                    new System.Resources.ResourceManager(typeof(DmsStatesDefinitionProvider)));

                // Registers the same base name and assembly under a second key, through a separate
                // ResourceManager instance. Lookups through either key resolve against the same
                // embedded resources.
                Resources.LantariaResourceHelper.RegisterResourceProvider(
                    StringTable.Get(35545),
                    new System.Resources.ResourceManager(typeof(DmsStatesDefinitionProvider)));
            }
            catch (System.Exception ex)
            {
                // The error is logged with the exception object, and the constructor then returns
                // normally. Nothing is rethrown, so callers of Initialize never see a registration
                // failure.
                _logger.Error(ex, null);
            }

        }

        /// <summary>
        /// Calling this at startup moves the one-time initialization cost, and any logged
        /// registration error, to a known point. Without it, that work happens at the first
        /// incidental access to the class.
        /// </summary>
        public static void Initialize()
        {
            // nothing to do here, just call the static constructor..
        }

        /// <summary>
        /// All structs below share this layout. Each has one static LantariaStateValue per state, each
        /// built from its own Guid. AllStates lists these values. Definition ties them to a
        /// definition Guid, the Dynamic data domain and Unknown as the default. Static fields
        /// initialize in textual order, so every value must be declared above AllStates. A value
        /// declared below it would still be null when the list is built. new Guid(string) throws
        /// FormatException on malformed text. Thrown from a field initializer, that becomes a
        /// TypeInitializationException for the whole struct.
        /// </summary>
        public struct OperatingMode
        {
            /// <summary>
            /// Eleven values are declared here. AllStates lists them in exactly this declaration
            /// order, so a value's position in the list matches its field position.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36483)));
            public static LantariaStateValue Post = new LantariaStateValue(new System.Guid(StringTable.Get(36734)));
            public static LantariaStateValue Initialization = new LantariaStateValue(new System.Guid(StringTable.Get(36699)));
            public static LantariaStateValue Operational = new LantariaStateValue(new System.Guid(StringTable.Get(36608)));
            public static LantariaStateValue SelfTest = new LantariaStateValue(new System.Guid(StringTable.Get(36077)));
            public static LantariaStateValue Record = new LantariaStateValue(new System.Guid(StringTable.Get(36042)));
            public static LantariaStateValue Slowroll = new LantariaStateValue(new System.Guid(StringTable.Get(36023)));
            public static LantariaStateValue FailSafe = new LantariaStateValue(new System.Guid(StringTable.Get(35996)));
            public static LantariaStateValue Fail = new LantariaStateValue(new System.Guid(StringTable.Get(35961)));
            public static LantariaStateValue Programming = new LantariaStateValue(new System.Guid(StringTable.Get(35878)));
            public static LantariaStateValue Stabilization = new LantariaStateValue(new System.Guid(StringTable.Get(35843)));

            /// <summary>
            /// The list is written out by hand. A new value declared above must also be added here,
            /// or it will not be among the states handed to the definition. The field's type is
            /// IEnumerable, so callers can enumerate the list but cannot index into it without a
            /// cast.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,Post,Initialization, Operational, SelfTest, Record, Slowroll, FailSafe, Fail, Programming, Stabilization
                                                                };
            /// <summary>
            /// Definition is readonly, unlike the value and list fields, so this reference cannot
            /// be reassigned after type initialization. The default passed in is the same Unknown
            /// object that sits first in AllStates.
            /// </summary>
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(36328)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            /// <summary>
            /// Empty, as in every struct in this file. In the shown code, only the provider's
            /// static constructor calls these methods.
            /// </summary>
            public static void InitializeStruct(){}
        }

        public struct LockedStatus
        {
            /// <summary>
            /// Three values, declared and listed in the same order with Unknown first. Locked and
            /// Unlocked are the only non-default states.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36357)));
            public static LantariaStateValue Locked = new LantariaStateValue(new System.Guid(StringTable.Get(39348)));
            public static LantariaStateValue Unlocked = new LantariaStateValue(new System.Guid(StringTable.Get(39219)));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,Locked,Unlocked
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(38546)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct PtpSynchronizationStatus
        {
            /// <summary>
            /// PtpSynchronizationStatus and GlobalSynchronization use the same three value names,
            /// but each field is built from a different StringTable entry.
            /// PtpSynchronizationStatus.Synchronized and GlobalSynchronization.Synchronized are
            /// therefore separate objects. Matching a state across the two sets by field name alone
            /// does not make the values the same.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36753)));
            public static LantariaStateValue Synchronized = new LantariaStateValue(new System.Guid(StringTable.Get(35813)));
            public static LantariaStateValue NotSynchronized = new LantariaStateValue(new System.Guid(StringTable.Get(35778)));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Synchronized, NotSynchronized
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35759)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct PtpMasterStatus
        {
            /// <summary>
            /// Master and NotMaster come after Unknown in both declaration and list order. The
            /// default is not set by list position, though; it comes from the fourth argument of
            /// the definition below.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36834)));
            public static LantariaStateValue Master = new LantariaStateValue(new System.Guid(StringTable.Get(35500)));
            public static LantariaStateValue NotMaster = new LantariaStateValue(new System.Guid(StringTable.Get(35446)));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,Master, NotMaster
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35384)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct GlobalSynchronization
        {
            /// <summary>
            /// Same shape as PtpSynchronizationStatus. The list initializer here is only indented
            /// differently, and its contents and order follow the same Unknown, Synchronized,
            /// NotSynchronized pattern.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36815)));
            public static LantariaStateValue Synchronized = new LantariaStateValue(new System.Guid(StringTable.Get(36164)));
            public static LantariaStateValue NotSynchronized = new LantariaStateValue(new System.Guid(StringTable.Get(35465)));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                     {
                                                                         Unknown, Synchronized, NotSynchronized
                                                                     };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35411)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct XnpMaxConnections
        {
            /// <summary>
            /// Declared as NotReached, Reached, Unknown, but listed as Unknown, Reached,
            /// NotReached. All three are still declared above AllStates, so none of them is null in
            /// the list. Code that iterates AllStates sees the list order, not the declaration
            /// order.
            /// </summary>
            public static LantariaStateValue NotReached = new LantariaStateValue(new System.Guid(StringTable.Get(36456)));
            public static LantariaStateValue Reached = new LantariaStateValue(new System.Guid(StringTable.Get(36309)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36274)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,Reached, NotReached
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(36255)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct MemoryStatus
        {
            /// <summary>
            /// Starts the Ok, NotOk, Unknown family, which repeats in several structs below. Each
            /// struct builds its own three objects from its own StringTable entries.
            /// MemoryStatus.Ok and, for example, TemperatureStatus.Ok are therefore distinct
            /// objects belonging to different definitions.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(36788)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(36129)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(36110)));
            /// <summary>
            /// The trailing comma after NotOk is allowed in a C# collection initializer and adds no
            /// element. The list holds exactly three entries.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk,
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35563)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct AnalogChainStatus
        {
            /// <summary>
            /// Declared Ok, NotOk, Unknown but listed Unknown first. This is the same reordering
            /// the other Ok and NotOk sets use, so the default leads the list even though it is
            /// declared last.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(35732)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(35678)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(35643)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35021)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct PowerSupplyStatus
        {
            /// <summary>
            /// Same three-state layout. Here Ok reads a StringTable entry from one numeric range
            /// while NotOk, Unknown and the definition read from another. Nothing in this code
            /// depends on how the entries are numbered.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(35697)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(40611)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(40584)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(40530)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct TemperatureStatus
        {
            /// <summary>
            /// Three states again: Ok, NotOk and the Unknown default. The definition Guid below is
            /// the only thing tying this set to its meaning.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(35040)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(34986)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(34967)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(34940)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct(){}
        }

        public struct DspCpuLoadStatus
        {
            /// <summary>
            /// Uses the same Ok, NotOk, Unknown layout as the sets above it. A consumer deciding
            /// whether a DSP CPU load reading is healthy compares against DspCpuLoadStatus.Ok
            /// specifically, not another set's Ok.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(34905)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(35299)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(35199)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35073)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct RealTimeNetworkStatus
        {
            /// <summary>
            /// Three states with the Unknown default listed first. The layout matches the other
            /// health-style sets, with separate objects for each.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(34822)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(35272)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(35253)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(35218)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct EthernetLeftPortRxQualityStatus
        {
            /// <summary>
            /// The left and right receive-quality sets each build their own three values. A reading
            /// can therefore be traced to its port by the value object alone. This differs from
            /// EthernetLinkStatus, where both ports share one set of values.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(35108)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(34542)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(34507)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(34480)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct EthernetRightPortRxQualityStatus
        {
            /// <summary>
            /// Mirrors the left-port struct field for field, but reads different StringTable
            /// entries for every value and for the definition.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(34461)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(34426)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(34343)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(34793)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct RelayStatus
        {
            /// <summary>
            /// Apart from Unknown, the values cover every combination of three two-way choices:
            /// Activated or NotActivated, Nde or Ne, and Latched or NotLatched. That gives 2 × 2 ×
            /// 2 = 8 combined states, plus Unknown, for 9 in all.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(34316)));
            public static LantariaStateValue ActivatedNdeLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34774)));
            public static LantariaStateValue ActivatedNdeNotLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34739)));
            public static LantariaStateValue ActivatedNeLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34712)));
            public static LantariaStateValue ActivatedNeNotLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34629)));
            public static LantariaStateValue NotActivatedNdeLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34594)));
            public static LantariaStateValue NotActivatedNdeNotLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34575)));
            public static LantariaStateValue NotActivatedNeLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34036)));
            public static LantariaStateValue NotActivatedNeNotLatched = new LantariaStateValue(new System.Guid(StringTable.Get(34001)));


            /// <summary>
            /// Grouped in pairs that differ only in latching, in the same order as the
            /// declarations. Adding a new dimension would double the eight combined entries, and
            /// each new one must appear both above and here.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,

                                                                    ActivatedNdeLatched, ActivatedNdeNotLatched,

                                                                    ActivatedNeLatched,ActivatedNeNotLatched,

                                                                    NotActivatedNdeLatched,NotActivatedNdeNotLatched,

                                                                    NotActivatedNeLatched,NotActivatedNeNotLatched
                                                                };

            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33982)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct EthernetLinkStatus
        {
            /// <summary>
            /// This struct exposes no member named Definition. Code written against the usual
            /// layout must choose LeftPortDefinition or RightPortDefinition explicitly.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(33947)));
            public static LantariaStateValue Connected = new LantariaStateValue(new System.Guid(StringTable.Get(33856)));
            public static LantariaStateValue NotConnected = new LantariaStateValue(new System.Guid(StringTable.Get(33837)));

            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Connected, NotConnected
                                                                };
            /// <summary>
            /// Both port definitions receive the same AllStates list and the same value objects. A
            /// Connected reading on either port is the same LantariaStateValue instance. Only the
            /// definition Guid tells the ports apart.
            /// </summary>
            public static readonly LantariaStateDefinition LeftPortDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(34295)), Common.Configuration.DataDomain.Dynamic,
                AllStates, Unknown);
            /// <summary>
            /// Declared after AllStates and Unknown like the left-port definition, so both receive
            /// non-null arguments. Only the StringTable entry used for the definition Guid differs
            /// between the two.
            /// </summary>
            public static readonly LantariaStateDefinition RightPortDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(34268)), Common.Configuration.DataDomain.Dynamic,
                AllStates, Unknown);

            public static void InitializeStruct() { }
        }

        public struct DsiStatus
        {
            /// <summary>
            /// The first seven values name every non-empty combination of three sources:
            /// LocalContacts, XnpCommands and DsiMasterReceivedStatus. That is 2³ − 1 = 7
            /// combinations. With NotActive, the plain CombinedStatus and Unknown, the set has 10
            /// values.
            /// </summary>
            public static LantariaStateValue CombinedStatusLocalContacts = new LantariaStateValue(new System.Guid(StringTable.Get(33802)));
            public static LantariaStateValue CombinedStatusXnpCommands = new LantariaStateValue(new System.Guid(StringTable.Get(34233)));
            public static LantariaStateValue CombinedStatusDsiMasterReceivedStatus = new LantariaStateValue(new System.Guid(StringTable.Get(34115)));
            public static LantariaStateValue CombinedStatusLocalContactsXnpCommands = new LantariaStateValue(new System.Guid(StringTable.Get(33503)));
            public static LantariaStateValue CombinedStatusDsiMasterReceivedStatusLocalContacts = new LantariaStateValue(new System.Guid(StringTable.Get(33377)));
            public static LantariaStateValue CombinedStatusDsiMasterReceivedStatusXnpCommands = new LantariaStateValue(new System.Guid(StringTable.Get(33789)));
            public static LantariaStateValue CombinedStatusDsiMasterReceivedStatusLocalContactsXnpCommands = new LantariaStateValue(new System.Guid(StringTable.Get(33671)));
            public static LantariaStateValue NotActive = new LantariaStateValue(new System.Guid(StringTable.Get(33644)));
            public static LantariaStateValue CombinedStatus = new LantariaStateValue(new System.Guid(StringTable.Get(33609)));

            /// <summary>
            /// Unknown is declared last among the values but still above AllStates. That placement
            /// keeps it non-null both in the list and as the default argument.
            /// </summary>
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(33590)));
            /// <summary>
            /// Ten entries, matching the ten fields above. The order differs from declaration:
            /// CombinedStatusLocalContactsXnpCommands is declared fourth but listed sixth, after
            /// CombinedStatusDsiMasterReceivedStatusLocalContacts.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                     {
                                                                         Unknown,
                                                                         CombinedStatusLocalContacts,
                                                                         CombinedStatusXnpCommands,
                                                                         CombinedStatusDsiMasterReceivedStatus,
                                                                         CombinedStatusDsiMasterReceivedStatusLocalContacts,
                                                                         CombinedStatusLocalContactsXnpCommands,
                                                                         CombinedStatusDsiMasterReceivedStatusXnpCommands,
                                                                         CombinedStatusDsiMasterReceivedStatusLocalContactsXnpCommands,
                                                                         CombinedStatus,
                                                                         NotActive
                                                                     };

            /// <summary>
            /// Six definitions share this one AllStates list, the same value objects and the
            /// Unknown default. A DsiStatus value alone does not reveal which of the six
            /// definitions it was reported under; only the definition Guid does.
            /// </summary>
            public static readonly LantariaStateDefinition AlarmResetDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33555)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static readonly LantariaStateDefinition TripMultiplyDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33016)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static readonly LantariaStateDefinition AlarmBypassDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(32933)),
                Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);

            public static readonly LantariaStateDefinition SensorBypassDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(32879)),
                Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static readonly LantariaStateDefinition SensorBypassResetDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(32817)),
                Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static readonly LantariaStateDefinition MultiPurposeDefinition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33275)),
                Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);

            public static void InitializeStruct() { }
        }

        public struct DsiMasterStatus
        {
            /// <summary>
            /// Master and Slave plus Unknown. As in several sets here, the default is declared last
            /// but placed first in AllStates.
            /// </summary>
            public static LantariaStateValue Master = new LantariaStateValue(new System.Guid(StringTable.Get(34150)));
            public static LantariaStateValue Slave = new LantariaStateValue(new System.Guid(StringTable.Get(34088)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(34069)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown,Master,Slave
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33522)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct SensorPowerSupplyStatus
        {
            /// <summary>
            /// On and Off plus Unknown. The list keeps Unknown first and On before Off, matching
            /// the usual Ok-first ordering of the other sets.
            /// </summary>
            public static LantariaStateValue On = new LantariaStateValue(new System.Guid(StringTable.Get(33412)));
            public static LantariaStateValue Off = new LantariaStateValue(new System.Guid(StringTable.Get(33358)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(33323)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, On, Off
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33296)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct SensorOkStatus
        {
            /// <summary>
            /// A health-style set with Ok, NotOk and Unknown. Its objects are distinct from those
            /// of SensorPowerSupplyStatus and SensorBypassStatus, even though all three describe
            /// sensors.
            /// </summary>
            public static LantariaStateValue Ok = new LantariaStateValue(new System.Guid(StringTable.Get(33754)));
            public static LantariaStateValue NotOk = new LantariaStateValue(new System.Guid(StringTable.Get(32898)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(32852)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Ok, NotOk
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(32798)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct SensorBypassStatus
        {
            /// <summary>
            /// Bypassed and NotBypassed plus Unknown. These values belong only to this definition;
            /// DsiStatus.SensorBypassDefinition uses the DsiStatus values instead.
            /// </summary>
            public static LantariaStateValue Bypassed = new LantariaStateValue(new System.Guid(StringTable.Get(33184)));
            public static LantariaStateValue NotBypassed = new LantariaStateValue(new System.Guid(StringTable.Get(33165)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(33130)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Bypassed, NotBypassed
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(33084)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct LogicalFunctionStatus
        {
            /// <summary>
            /// Activated and NotActivated plus Unknown. The provider's static constructor calls
            /// this struct last, though it is declared before ProfiSafePortOk and
            /// FieldbusPortLinkStatus.
            /// </summary>
            public static LantariaStateValue Activated = new LantariaStateValue(new System.Guid(StringTable.Get(39988)));
            public static LantariaStateValue NotActivated = new LantariaStateValue(new System.Guid(StringTable.Get(40435)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(40408)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Activated, NotActivated
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(40325)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct ProfiSafePortOk
        {
            /// <summary>
            /// Error is declared and listed before NoError, so the list reads Unknown, Error,
            /// NoError. This is the reverse of the Ok-first order used by the health-style sets.
            /// </summary>
            public static LantariaStateValue Error = new LantariaStateValue(new System.Guid(StringTable.Get(33111)));
            public static LantariaStateValue NoError = new LantariaStateValue(new System.Guid(StringTable.Get(33049)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(40646)));
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Unknown, Error, NoError
                                                                };
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(40565)), Common.Configuration.DataDomain.Dynamic, AllStates, Unknown);
            public static void InitializeStruct() { }
        }

        public struct FieldbusPortLinkStatus
        {
            /// <summary>
            /// Eight values, with Unknown declared and listed last. It still serves as the default,
            /// because the definition takes the default from its fourth argument, not from list
            /// position. Code that assumes the first list entry is Unknown would get Linked here.
            /// </summary>
            public static LantariaStateValue Linked = new LantariaStateValue(new System.Guid(StringTable.Get(40511)));
            public static LantariaStateValue NotLinked = new LantariaStateValue(new System.Guid(StringTable.Get(40932)));
            public static LantariaStateValue NegotiatingLink = new LantariaStateValue(new System.Guid(StringTable.Get(40897)));
            public static LantariaStateValue NoPlcDetected = new LantariaStateValue(new System.Guid(StringTable.Get(40878)));
            public static LantariaStateValue NetXNotResponding = new LantariaStateValue(new System.Guid(StringTable.Get(40843)));
            public static LantariaStateValue SlotConfigurationMismatch = new LantariaStateValue(new System.Guid(StringTable.Get(40816)));
            public static LantariaStateValue FParametersMismatch = new LantariaStateValue(new System.Guid(StringTable.Get(40797)));
            public static LantariaStateValue Unknown = new LantariaStateValue(new System.Guid(StringTable.Get(40762)));

            /// <summary>
            /// Follows declaration order exactly, so the eight fields and the eight list entries
            /// line up one to one.
            /// </summary>
            public static IEnumerable<LantariaStateValueBase> AllStates = new List<LantariaStateValueBase>
                                                                {
                                                                    Linked,
                                                                    NotLinked,
                                                                    NegotiatingLink,
                                                                    NoPlcDetected,
                                                                    NetXNotResponding,
                                                                    SlotConfigurationMismatch,
                                                                    FParametersMismatch,
                                                                    Unknown
                                                                };

            /// <summary>
            /// Built from the same Dynamic domain and Unknown default as every other definition in
            /// the file. Its Guid comes from its own StringTable entry.
            /// </summary>
            public static readonly LantariaStateDefinition Definition = new LantariaStateDefinition(new System.Guid(StringTable.Get(40167)), Common.Configuration.DataDomain.Dynamic,
                    AllStates, Unknown);
            public static void InitializeStruct() { }
        }
    }
}
