/*
 * Builds a fixed, in-memory catalogue of machine components, their connection points and the
 * categories that group them, and hands out filtered copies of that category tree. Connection
 * descriptors are created by static property initializers, which run before the static constructor
 * body. The constructor then creates and links the categories, creates each component from its
 * Guid, localized name, image URI and connections, adds it to a category, and finally works out
 * which categories are roots. GetFilteredMachineComponentDescriptors walks those roots and builds
 * a new tree holding only the components a caller's filter accepts, pruning subcategories left
 * with nothing beneath them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.MachineComponents
{
    using MachineComponents = ch.AlraBex.Lantaria.Localization.Packages.Common.MachineComponents;

    /// <summary>
    /// All state is static. Because the class has an explicit static constructor, the first access
    /// to any member runs every initializer and that constructor, so the properties below are
    /// filled before outside code can read them.
    /// </summary>
    public static class MachineComponentProviders
    {
        #region Collections

        /// <summary>
        /// Registry of component descriptors. Static initializers run in textual order, so this
        /// list and the two below exist before any connection descriptor initializer further down
        /// is evaluated.
        /// </summary>
        internal static List<MachineComponentDescriptor> AllMachinesComponentDescriptors { get; } = [];

        /// <summary>
        /// Registry of categories that the static constructor scans to find roots. A category
        /// missing from this list can neither become a root nor keep one of its subcategories from
        /// being counted as a root.
        /// </summary>
        internal static List<MachineComponentCategoryDescriptor> AllMachinesComponentCategoriesDescriptors { get; } = [];

        /// <summary>
        /// Registry of connection descriptors, kept alongside the component and category registries
        /// above.
        /// </summary>
        internal static List<MachineComponentConnectionDescriptor> AllMachineComponentConnectionDescriptor { get; } = [];

        /// <summary>
        /// Top-level categories, assigned once at the end of the static constructor as a
        /// materialized list. It is a snapshot: links or categories added afterwards do not change
        /// it. Every filtered tree starts from these entries, in this order.
        /// </summary>
        public static IEnumerable<MachineComponentCategoryDescriptor> RootCategoryDescriptors { get; }

        #endregion Collections

        #region Categories

        /// <summary>
        /// Category properties stay null until InitializeCategories assigns them. InitializeItems
        /// dereferences them to add components, which is why the static constructor calls
        /// InitializeCategories first. MachinesCategory has eight child categories and also holds
        /// the gas turbine and combustion engine directly.
        /// </summary>
        public static MachineComponentCategoryDescriptor MachinesCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory; InitializeItems fills it with the rectangle, square, circle
        /// and trapezoid shapes.
        /// </summary>
        public static MachineComponentCategoryDescriptor GenericCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the single-flow, double-flow and HpIp steam turbines.
        /// </summary>
        public static MachineComponentCategoryDescriptor SteamTurbineCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the Francis, Kaplan and Pelton turbines.
        /// </summary>
        public static MachineComponentCategoryDescriptor HydroTurbineCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the centrifugal and multi-stage pumps.
        /// </summary>
        public static MachineComponentCategoryDescriptor PumpCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the compact and large generators.
        /// </summary>
        public static MachineComponentCategoryDescriptor GeneratorCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the axial and centrifugal fans.
        /// </summary>
        public static MachineComponentCategoryDescriptor FanCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the compact and large electric motors.
        /// </summary>
        public static MachineComponentCategoryDescriptor ElectricMotorCategory { get; private set; }

        /// <summary>
        /// Child of MachinesCategory holding the screw, centrifugal and three reciprocating
        /// compressors.
        /// </summary>
        public static MachineComponentCategoryDescriptor CompressorCategory { get; private set; }

        /// <summary>
        /// Not linked under any other category and has no subcategories of its own; it holds the
        /// four bearing components.
        /// </summary>
        public static MachineComponentCategoryDescriptor BearingsCategory { get; private set; }

        /// <summary>
        /// Parent of GearboxCategory. Its own components are the flex coupling, pulley and clutch,
        /// while the gearboxes sit one level down.
        /// </summary>
        public static MachineComponentCategoryDescriptor CouplingsFamilyCategory { get; private set; }

        /// <summary>
        /// Has no parent and no subcategories; it holds the six shaft-feature components.
        /// </summary>
        public static MachineComponentCategoryDescriptor ShaftsFamilyCategory { get; private set; }

        /// <summary>
        /// Linked under CouplingsFamilyCategory rather than MachinesCategory, so in filtered trees
        /// it is only reached through the couplings branch.
        /// </summary>
        public static MachineComponentCategoryDescriptor GearboxCategory { get; private set; }


        #endregion Categories

        #region ShaftEnd

        /// <summary>
        /// Connection descriptors are built by property initializers, so they already exist when
        /// InitializeItems passes them to component constructors. Each gets a fixed Guid literal,
        /// giving the same value on every run, and the integer 1. A malformed literal would make
        /// Guid.Parse throw and break type initialization for the whole class.
        /// </summary>
        public static MachineComponentConnectionDescriptor ShaftEndLeftBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("16377b54-8f7e-4045-a1f7-b11b385008f7"), 1);

        /// <summary>
        /// Paired with ShaftEndLeftBackward; InitializeItems wires the pair into ShaftEndLeft.
        /// </summary>
        public static MachineComponentConnectionDescriptor ShaftEndLeftForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("1e537a7c-1fa0-473d-8569-c2fb489ef581"), 1);

        /// <summary>
        /// Built with a null image and added to no category, so it is reachable through this
        /// property but never appears in a filtered tree. ShaftEndRight is treated the same way.
        /// </summary>
        public static MachineComponentDescriptor ShaftEndLeft { get; private set; }

        /// <summary>
        /// Right-hand counterpart of ShaftEndLeftBackward, used only by ShaftEndRight.
        /// </summary>
        public static MachineComponentConnectionDescriptor ShaftEndRightBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("04b26522-0b7c-47b5-a895-6e89b0fc220c"), 1);

        /// <summary>
        /// Right-hand counterpart of ShaftEndLeftForward, used only by ShaftEndRight.
        /// </summary>
        public static MachineComponentConnectionDescriptor ShaftEndRightForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("96e9b713-8ddf-4414-97ce-ec8f70ee3043"), 1);

        public static MachineComponentDescriptor ShaftEndRight { get; private set; }

        #endregion ShaftEnd

        #region Generic

        /// <summary>
        /// The four generic shapes all go into GenericCategory, each with one connection per side
        /// and no point-location list.
        /// </summary>
        public static MachineComponentDescriptor GenericRectangle { get; private set; }

        public static MachineComponentDescriptor GenericSquare { get; private set; }

        public static MachineComponentDescriptor GenericCircle { get; private set; }

        public static MachineComponentDescriptor GenericTrapezoid { get; private set; }

        /// <summary>
        /// Each generic shape owns its own pair of connections; InitializeItems passes the Backward
        /// one as the fourth constructor argument and the Forward one as the fifth.
        /// </summary>
        public static MachineComponentConnectionDescriptor GenericCircleBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("521bac14-67c4-40e0-9a9c-c2ea35dfc5ed"), 1);

        public static MachineComponentConnectionDescriptor GenericCircleForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("e12ac360-adde-41c1-8eeb-fe626fc7bb0f"), 1);

        public static MachineComponentConnectionDescriptor GenericSquareBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("4ba81b50-1c96-4eb0-878f-260942c4f309"), 1);

        public static MachineComponentConnectionDescriptor GenericSquareForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("1329d187-d4ed-4f83-8e88-16b99805d8fc"), 1);

        public static MachineComponentConnectionDescriptor GenericRectangleBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("c70a7788-249a-4329-9882-f4a6a455d915"), 1);

        public static MachineComponentConnectionDescriptor GenericRectangleForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("196cbea3-da88-4e6b-bae3-356054f53172"), 1);

        public static MachineComponentConnectionDescriptor GenericTrapezoidBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("e2d5c48e-1ed1-4e24-a17c-52e7f363538a"), 1);

        public static MachineComponentConnectionDescriptor GenericTrapezoidForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("d099c1c6-b329-4f94-9bf4-79fdb6117ab2"), 1);

        #endregion Generic

        #region HydroTurbine

        /// <summary>
        /// The three hydro turbines have only a backward connection each; their forward connection
        /// list is passed as an empty array.
        /// </summary>
        public static MachineComponentDescriptor HydroTurbineFrancis { get; private set; }

        public static MachineComponentDescriptor HydroTurbineKaplan { get; private set; }

        public static MachineComponentDescriptor HydroTurbinePelton { get; private set; }

        /// <summary>
        /// Used only by HydroTurbineFrancis.
        /// </summary>
        public static MachineComponentConnectionDescriptor HydroTurbineFrancisBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("ee5e87a3-fde6-4f03-9f12-fe62b0caa7fc"), 1);

        public static MachineComponentConnectionDescriptor HydroTurbineKaplanBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("4393c702-6ef2-45af-8f3f-53b2a56f7ffb"), 1);

        public static MachineComponentConnectionDescriptor HydroTurbinePeltonBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("93179179-ede6-42a6-95e9-9fe017247b35"), 1);

        #endregion HydroTurbine

        #region Pump

        /// <summary>
        /// Both pumps have a backward connection only and share the same three point locations.
        /// </summary>
        public static MachineComponentDescriptor PumpCentrifugal { get; private set; }

        public static MachineComponentDescriptor PumpMultiStage { get; private set; }

        /// <summary>
        /// Used only by PumpCentrifugal.
        /// </summary>
        public static MachineComponentConnectionDescriptor PumpCentrifugalBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("ed0a37e7-6d1f-4b18-863d-90e347645430"), 1);

        public static MachineComponentConnectionDescriptor PumpMultiStageBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("402b3ed6-9b7b-454f-9e13-258cddee05cb"), 1);

        #endregion Pump

        #region Fan

        /// <summary>
        /// The axial fan has only a backward connection, while the centrifugal fan has one on each
        /// side.
        /// </summary>
        public static MachineComponentDescriptor FanAxial { get; private set; }

        public static MachineComponentDescriptor FanCentrifugal { get; private set; }

        /// <summary>
        /// Used only by FanAxial.
        /// </summary>
        public static MachineComponentConnectionDescriptor FanAxialBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("b7e6a3a7-26c6-47d7-ba1a-ae184843ce25"), 1);

        public static MachineComponentConnectionDescriptor FanCentrifugalBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("90bcc568-5712-4e5d-afd9-7e96be562776"), 1);

        /// <summary>
        /// The only forward connection in the fan group, used by FanCentrifugal.
        /// </summary>
        public static MachineComponentConnectionDescriptor FanCentrifugalForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("d5addcc2-7a7d-42a9-8bec-bccdc4d13b30"), 1);

        #endregion Fan

        #region SteamTurbine

        /// <summary>
        /// The three steam turbines each have one connection per side and are the only components
        /// given HousingEnd as a point location.
        /// </summary>
        public static MachineComponentDescriptor SteamTurbineSingleFlow { get; private set; }

        public static MachineComponentDescriptor SteamTurbineDoubleFlow { get; private set; }

        public static MachineComponentDescriptor SteamTurbineHpIp { get; private set; }

        /// <summary>
        /// Each steam turbine variant owns a Backward/Forward pair declared in this block.
        /// </summary>
        public static MachineComponentConnectionDescriptor SteamTurbineSingleFlowBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("35e61401-5338-468c-93be-fe2fa496db74"), 1);

        public static MachineComponentConnectionDescriptor SteamTurbineSingleFlowForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("9cb73b7f-4a9c-41f4-897c-109894f3f845"), 1);

        public static MachineComponentConnectionDescriptor SteamTurbineDoubleFlowBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("44b7a00a-5b6a-44df-a636-85b2c7d7ff0a"), 1);

        public static MachineComponentConnectionDescriptor SteamTurbineDoubleFlowForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("4d298dcc-6b9c-4894-840b-71477d30b486"), 1);

        public static MachineComponentConnectionDescriptor SteamTurbineHpIpBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("abdfe3eb-f5bd-4bf6-a7a0-019a03cc0319"), 1);

        public static MachineComponentConnectionDescriptor SteamTurbineHpIpForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("211d92dc-3723-45e8-83a0-9287a63fd100"), 1);
        #endregion SteamTurbine

        #region Gas Turbine

        /// <summary>
        /// The gas turbine has no backward connection and is added straight to MachinesCategory
        /// instead of a child category.
        /// </summary>
        public static MachineComponentDescriptor MachinesGasTurbine { get; private set; }

        /// <summary>
        /// The gas turbine's sole connection, passed as its forward list.
        /// </summary>
        public static MachineComponentConnectionDescriptor MachineGasTurbineForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("2375b1ed-866d-4f4f-94da-6e9915262edc"), 1);
        #endregion Gas Turbine

        #region Shafts

        /// <summary>
        /// The six shaft features all go into ShaftsFamilyCategory with one connection per side and
        /// no point-location list.
        /// </summary>
        public static MachineComponentDescriptor ShaftsFamilyShaftProjection { get; private set; }

        public static MachineComponentDescriptor ShaftsFamilyShaftNotch { get; private set; }

        public static MachineComponentDescriptor ShaftsFamilyToothedWheel { get; private set; }

        public static MachineComponentDescriptor ShaftsFamilyCollar { get; private set; }

        public static MachineComponentDescriptor ShaftsFamilySingleTaper { get; private set; }

        public static MachineComponentDescriptor ShaftsFamilyDualTaper { get; private set; }

        /// <summary>
        /// One Backward/Forward pair per shaft feature. The pairs are matched to their components
        /// by hand in InitializeItems, so renaming either side means updating that call.
        /// </summary>
        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftProjectionBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("e43daf34-0dab-4950-acf4-9b7a221a3ec3"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftProjectionForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("4b493ed7-79bf-4f86-9a28-9dbecf16b46b"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftNotchBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("5af03eee-dca7-497a-94ee-5478b1dd7b47"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftNotchForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("cb8f4d40-8625-435b-8545-78f90c276e5b"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftToothedWheelBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("d0a77d85-80b7-4b72-af54-d3bfd35b6fc7"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftToothedWheelForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("53f24e6a-71f1-444b-a3d6-dd743cf37f1a"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftSingleTaperBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("6cb16c9e-4a89-4f2a-8f27-fef074161794"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftSingleTaperForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("61227e1c-2b6e-4a1b-ae57-46f6ddcd8557"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftDualTaperBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("d93977d4-f819-409c-a76d-1a77b2ab69d2"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftDualTaperForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("a7c30e04-fc29-4bd4-becd-f3a12a0fbb46"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftCollarBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("833fdfd5-535b-4b11-beac-2950fde8577a"), 1);

        public static MachineComponentConnectionDescriptor ShaftsFamilyShaftCollarForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("4529ec31-d713-46ee-a5ea-ff3e23eacd2e"), 1);

        #endregion Shafts

        #region Couplings

        /// <summary>
        /// Declared in the couplings block, but only the flex coupling, pulley and clutch go into
        /// CouplingsFamilyCategory; the two gearboxes go into GearboxCategory.
        /// </summary>
        public static MachineComponentDescriptor CouplingsFamilyFlexCoupling { get; private set; }

        public static MachineComponentDescriptor GearboxSingleStage { get; private set; }

        public static MachineComponentDescriptor GearboxMultiStage { get; private set; }

        public static MachineComponentDescriptor CouplingsFamilyPulley { get; private set; }

        public static MachineComponentDescriptor CouplingsFamilyClutch { get; private set; }

        /// <summary>
        /// Pair used only by CouplingsFamilyFlexCoupling.
        /// </summary>
        public static MachineComponentConnectionDescriptor CouplingsFamilyFlexCouplingBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("67931efb-e51f-4bdf-8839-1243f0449b6f"), 1);

        public static MachineComponentConnectionDescriptor CouplingsFamilyFlexCouplingForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("c1f6d9bb-da80-42c3-96c3-162a019a3e30"), 1);

        /// <summary>
        /// The gearboxes are the only components with two connections per side. Backward1 and
        /// Forward2 carry 1 while Backward2 and Forward1 carry 2, and InitializeItems passes them
        /// in numbered order within each side.
        /// </summary>
        public static MachineComponentConnectionDescriptor GearboxSingleStageBackward1 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("0264aafa-5a00-47e9-a577-4d974838171d"), 1);

        public static MachineComponentConnectionDescriptor GearboxSingleStageBackward2 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("0c2135b5-d1c8-4297-8e13-70f1889124bc"), 2);

        public static MachineComponentConnectionDescriptor GearboxSingleStageForward1 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("aa4ed36b-ff41-4b77-9e1f-927f59ffe11f"), 2);

        public static MachineComponentConnectionDescriptor GearboxSingleStageForward2 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("e7f9feb3-e43b-4325-9a36-613cd8d16f28"), 1);

        /// <summary>
        /// Same arrangement as the single-stage gearbox: 1 on Backward1 and Forward2, 2 on
        /// Backward2 and Forward1.
        /// </summary>
        public static MachineComponentConnectionDescriptor GearboxMultiStageBackward1 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("7be1d763-acbb-4aa7-8f0c-353983d9b558"), 1);

        public static MachineComponentConnectionDescriptor GearboxMultiStageBackward2 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("a2fdb081-7579-479f-887a-0cae6577cc1c"), 2);

        public static MachineComponentConnectionDescriptor GearboxMultiStageForward1 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("a89fd3c8-9185-4bc2-a51d-7b8a1b993873"), 2);

        public static MachineComponentConnectionDescriptor GearboxMultiStageForward2 { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("6afe7f39-a4b6-4396-9305-2596b0780bcd"), 1);

        /// <summary>
        /// Pairs for the pulley and, below, the clutch; both sit directly in
        /// CouplingsFamilyCategory.
        /// </summary>
        public static MachineComponentConnectionDescriptor CouplingsFamilyPulleyBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("52e7f55e-f44d-41d2-8e34-2b79518f6bd7"), 1);

        public static MachineComponentConnectionDescriptor CouplingsFamilyPulleyForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("26b58f04-0a70-4966-98d4-1282098e8c6c"), 1);

        public static MachineComponentConnectionDescriptor CouplingsFamilyClutchBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("5e31ed7d-0f7e-4710-9bf4-7cd20a788421"), 1);

        public static MachineComponentConnectionDescriptor CouplingsFamilyClutchForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("74b8c607-d55d-4efb-bec1-0286838458d0"), 1);
        #endregion Couplings

        #region Bearings

        /// <summary>
        /// The four bearings each have one connection per side, no point-location list, and all go
        /// into BearingsCategory.
        /// </summary>
        public static MachineComponentDescriptor BearingsRadialJournalBearing { get; private set; }

        public static MachineComponentDescriptor BearingsRadialRollingBearing { get; private set; }

        public static MachineComponentDescriptor BearingsAxialJournalBearing { get; private set; }

        public static MachineComponentDescriptor BearingsAxialRollingBearing { get; private set; }

        /// <summary>
        /// One Backward/Forward pair per bearing type, matched by name in InitializeItems.
        /// </summary>
        public static MachineComponentConnectionDescriptor BearingsRadialJournalBearingBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("bf173be0-3c65-440f-83cb-fbc1f683359f"), 1);

        public static MachineComponentConnectionDescriptor BearingsRadialJournalBearingForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("fc513421-1bb7-4304-8b6f-48bc4087e0f4"), 1);

        public static MachineComponentConnectionDescriptor BearingsRadialRollingBearingBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("7624c9c4-6022-4d57-9c7f-0f08ed6f93f7"), 1);

        public static MachineComponentConnectionDescriptor BearingsRadialRollingBearingForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("27c72f31-20f3-4624-8463-40f2960ddd44"), 1);

        public static MachineComponentConnectionDescriptor BearingsAxialJournalBearingBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("bc687c28-ff2b-49c0-a42a-7367328f37ee"), 1);

        public static MachineComponentConnectionDescriptor BearingsAxialJournalBearingForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("25e72af9-52f6-41ca-a379-56bf767e49bc"), 1);

        public static MachineComponentConnectionDescriptor BearingsAxialRollingBearingBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("1bb2195d-a32d-4f05-a928-d884c6246690"), 1);

        public static MachineComponentConnectionDescriptor BearingsAxialRollingBearingForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("49a520a2-4442-40ec-b377-29057ba6699a"), 1);

        #endregion Bearings

        #region ElectricMotor

        /// <summary>
        /// Both electric motors have forward connections only, with an empty backward list.
        /// </summary>
        public static MachineComponentDescriptor ElectricMotorCompact { get; private set; }

        public static MachineComponentDescriptor ElectricMotorLarge { get; private set; }

        /// <summary>
        /// Used only by ElectricMotorCompact.
        /// </summary>
        public static MachineComponentConnectionDescriptor ElectricMotorCompactForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("67a38fc7-c64a-4cca-98ad-f1c304c734b7"), 1);

        public static MachineComponentConnectionDescriptor ElectricMotorLargeForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("42d35e01-597a-4a71-81fe-915a77e7929b"), 1);

        #endregion ElectricMotor

        #region MachineCombustionEngine

        /// <summary>
        /// Like the gas turbine, the combustion engine has forward connections only and is added
        /// directly to MachinesCategory.
        /// </summary>
        public static MachineComponentDescriptor MachinesCombustionEngine { get; private set; }

        public static MachineComponentConnectionDescriptor MachinesCombustionEngineForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("c13bfde1-ec32-46ea-852d-4779ed4abf2d"), 1);

        #endregion MachineCombustionEngine

        #region Generator

        /// <summary>
        /// The compact generator has a backward connection only; the large one has one on each
        /// side.
        /// </summary>
        public static MachineComponentDescriptor GeneratorCompact { get; private set; }

        public static MachineComponentDescriptor GeneratorLarge { get; private set; }

        /// <summary>
        /// Used only by GeneratorCompact.
        /// </summary>
        public static MachineComponentConnectionDescriptor GeneratorCompactBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("dd98010e-c4a9-47e9-aaa2-00f6b4411366"), 1);

        /// <summary>
        /// Declared before GeneratorLargeBackward, but InitializeItems still passes it as the
        /// forward list.
        /// </summary>
        public static MachineComponentConnectionDescriptor GeneratorLargeForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("be032c82-131d-46df-a337-b82184db1ced"), 1);

        public static MachineComponentConnectionDescriptor GeneratorLargeBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("062e0d5a-179c-465f-9cdf-8c3944a74126"), 1);


        #endregion Generator

        #region Compressor

        /// <summary>
        /// The screw compressor and the three reciprocating compressors have backward connections
        /// only. The centrifugal compressor is the only one with a forward connection as well.
        /// </summary>
        public static MachineComponentDescriptor CompressorScrew { get; private set; }

        public static MachineComponentDescriptor CompressorCentrifugal { get; private set; }

        public static MachineComponentDescriptor CompressorReciprocating2Throws { get; private set; }

        public static MachineComponentDescriptor CompressorReciprocating4Throws { get; private set; }

        public static MachineComponentDescriptor CompressorReciprocating6Throws { get; private set; }

        /// <summary>
        /// Each compressor gets its own backward connection; only the centrifugal one also gets
        /// CompressorCentrifugalForward.
        /// </summary>
        public static MachineComponentConnectionDescriptor CompressorScrewBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("5cd28be1-1d10-4b7d-8479-e31e475c774b"), 1);

        public static MachineComponentConnectionDescriptor CompressorCentrifugalBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("bd6b3018-19aa-436a-967b-0797e29f0cb9"), 1);

        public static MachineComponentConnectionDescriptor CompressorCentrifugalForward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("401ae0cc-8873-4ee8-92b9-f2430923da6c"), 1);

        public static MachineComponentConnectionDescriptor CompressorReciprocating2ThrowsBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("c9a38b17-9fc2-4bf8-8fbf-75c1fc4dbe0b"), 1);

        public static MachineComponentConnectionDescriptor CompressorReciprocating4ThrowsBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("df67935d-9531-4874-9086-947d2f5dc7cf"), 1);

        public static MachineComponentConnectionDescriptor CompressorReciprocating6ThrowsBackward { get; } = new MachineComponentConnectionDescriptor(Guid.Parse("11cd7a8b-cc8a-4b7c-b05f-dcde0ca8e5d8"), 1);


        #endregion Compressor

        /// <summary>
        /// Runs once, after all static property initializers above, on the first access to the
        /// class. If anything here throws, that access and every later access to the class throws
        /// TypeInitializationException.
        /// </summary>
        static MachineComponentProviders()
        {
            // Categories must exist before components are created, because InitializeItems adds
            // each component to a category's MachineComponents. Swapping the two calls would throw
            // NullReferenceException at the first GenericCategory access.
            InitializeCategories();
            InitializeItems();

            // Computed after the subcategory links are made. A category is a root when no
            // registered category lists it in SubCategories: GearboxCategory appears in
            // CouplingsFamilyCategory.SubCategories and is excluded, while
            // CouplingsFamilyCategory, listed by no one, qualifies if both are registered. Run
            // before the linking, every registered category would count as a root. ToList fixes
            // the result so the nested scan is not repeated on each enumeration.
            RootCategoryDescriptors = AllMachinesComponentCategoriesDescriptors
                    .Where(c => !AllMachinesComponentCategoriesDescriptors.Any(oc => oc.SubCategories.Contains(c)))
                    .ToList();
        }

        /// <summary>
        /// Builds a fresh tree on every call and leaves the shared catalogue untouched. A null
        /// filter keeps every component. Roots are copied and added even when the filter leaves
        /// them empty, whereas subcategories are dropped when nothing beneath them passes.
        /// </summary>
        public static IEnumerable<MachineComponentCategoryDescriptor> GetFilteredMachineComponentDescriptors(Func<IElementDescriptor, bool> filter)
        {
            // clone root nodes (because we need to produce a copy to hide children)
            var filteredMachineComponentDescriptors = new List<MachineComponentCategoryDescriptor>();
            // Output order follows RootCategoryDescriptors, which keeps the registry's order
            // because Where and ToList preserve sequence order.
            foreach (var categoryDescriptor in RootCategoryDescriptors)
            {
                // Only Id and Name are carried over. The third argument is false here, where the
                // catalogue's own categories use true.
                var filteredCategoryDescriptor = new MachineComponentCategoryDescriptor(categoryDescriptor.Id, categoryDescriptor.Name, false);
                filteredMachineComponentDescriptors.Add(filteredCategoryDescriptor);
                // Fills the copy after it has already been added to the result list. Because the
                // list holds that same copy, the components and subcategories added here are
                // visible in the returned tree.
                AddFilteredSubCategories(categoryDescriptor, filteredCategoryDescriptor, filter);
            }

            return filteredMachineComponentDescriptors;
        }

        /// <summary>
        /// This method being empty is intentional.
        /// Calling it makes sure the static constructor has run.
        /// </summary>
        internal static void Initialize()
        {
        }

        /// <summary>
        /// Creates all thirteen categories first and only then links them, since Add needs both
        /// parent and child to exist. Each gets a fixed Guid, a localized name from the
        /// MachineComponents package and true as its third argument.
        /// </summary>
        private static void InitializeCategories()
        {
            MachinesCategory = new MachineComponentCategoryDescriptor(Guid.Parse("e49dcab3-f0b9-4dcc-9439-8bddf9f00ca4"), MachineComponents.Machines, true);
            GenericCategory = new MachineComponentCategoryDescriptor(Guid.Parse("7de66b6e-a3ff-4167-96ef-63a8fecb9dfa"), MachineComponents.Generic, true);
            SteamTurbineCategory = new MachineComponentCategoryDescriptor(Guid.Parse("a146f09c-7384-48bc-aaf6-3a7143b5ff96"), MachineComponents.SteamTurbine, true);
            HydroTurbineCategory = new MachineComponentCategoryDescriptor(Guid.Parse("7e322298-9a7f-4074-ba61-7350e1465e3d"), MachineComponents.HydroTurbine, true);
            PumpCategory = new MachineComponentCategoryDescriptor(Guid.Parse("b1e13ca5-6a14-47fd-9ddf-2e758a5db670"), MachineComponents.Pump, true);
            GeneratorCategory = new MachineComponentCategoryDescriptor(Guid.Parse("9883eb60-04e9-454f-906b-63a4e2e5403d"), MachineComponents.Generator, true);
            FanCategory = new MachineComponentCategoryDescriptor(Guid.Parse("049fdc15-69ea-4413-8ac9-c79005f69ea0"), MachineComponents.Fan, true);
            ElectricMotorCategory = new MachineComponentCategoryDescriptor(Guid.Parse("9396434c-1016-46d0-b568-60da52f97023"), MachineComponents.ElectricMotor, true);
            CompressorCategory = new MachineComponentCategoryDescriptor(Guid.Parse("48666fa7-f028-4cc7-8895-ea0debbdd6c3"), MachineComponents.Compressor, true);
            BearingsCategory = new MachineComponentCategoryDescriptor(Guid.Parse("f4e8aff8-d60f-43d0-a1ea-0ae82d7121e2"), MachineComponents.Bearings, true);
            CouplingsFamilyCategory = new MachineComponentCategoryDescriptor(Guid.Parse("2e17400d-8de8-4546-8e3d-32aca60ff3bc"), MachineComponents.Couplings, true);
            ShaftsFamilyCategory = new MachineComponentCategoryDescriptor(Guid.Parse("62aea9d3-4aaf-418a-b87d-d2f379b395b1"), MachineComponents.Shafts, true);
            GearboxCategory = new MachineComponentCategoryDescriptor(Guid.Parse("99676c13-207f-411b-a4ab-3aa4272c8a26"), MachineComponents.Gearbox, true);

            // Eight categories become children of MachinesCategory. Bearings, Couplings, Shafts
            // and Machines itself get no parent anywhere in this method.
            MachinesCategory.SubCategories.Add(GenericCategory);
            MachinesCategory.SubCategories.Add(SteamTurbineCategory);
            MachinesCategory.SubCategories.Add(HydroTurbineCategory);
            MachinesCategory.SubCategories.Add(PumpCategory);
            MachinesCategory.SubCategories.Add(GeneratorCategory);
            MachinesCategory.SubCategories.Add(FanCategory);
            MachinesCategory.SubCategories.Add(ElectricMotorCategory);
            MachinesCategory.SubCategories.Add(CompressorCategory);

            // Gearbox hangs under couplings, not machines; this is the only link outside the
            // machines branch, so the tree is at most two levels deep.
            CouplingsFamilyCategory.SubCategories.Add(GearboxCategory);
        }

        /// <summary>
        /// Creates every component descriptor and adds each one to its category. Each constructor
        /// call passes a fixed Guid, a localized name, a relative resource URI naming an image in
        /// the Common assembly (or null), an array of the component's Backward connections, an
        /// array of its Forward connections, and, for some components, an array of point locations.
        /// An empty [] means no connections on that side.
        /// </summary>
        private static void InitializeItems()
        {
            // Both shaft ends use the same ShaftEnd name and differ only by Guid and connections.
            // Neither gets an image, and neither is added to a category.
            ShaftEndLeft = new MachineComponentDescriptor(
                    Guid.Parse("888b42ad-f271-4a11-9b1b-1f4c7c314392"),
                    MachineComponents.ShaftEnd,
                    null,
                    [ShaftEndLeftBackward],
                    [ShaftEndLeftForward]);

            ShaftEndRight = new MachineComponentDescriptor(
                    Guid.Parse("811df5fa-6f9b-4046-825b-18c90dd2b870"),
                    MachineComponents.ShaftEnd, 
                    null,
                    [ShaftEndRightBackward],
                    [ShaftEndRightForward]);

            // Each generic shape takes one connection per side and omits the point-location
            // argument.
            GenericRectangle = new MachineComponentDescriptor(
                    Guid.Parse("45cb0e64-2a92-4886-8317-339218281f1f"),
                    MachineComponents.GenericRectangle, 
                    new Uri("/Common;component/Images/Machine_components/GenericRectangle.png", UriKind.Relative),
                    [GenericRectangleBackward],
                    [GenericRectangleForward]);

            // Components are listed in a category in insertion order, which is also the order
            // filtered copies take them in.
            GenericCategory.MachineComponents.Add(GenericRectangle);

            GenericSquare = new MachineComponentDescriptor(
                    Guid.Parse("13bfafcc-4eb8-41af-8b7d-b2d0c07b5ed4"),
                    MachineComponents.GenericSquare, 
                    new Uri("/Common;component/Images/Machine_components/GenericSquare.png", UriKind.Relative),
                    [GenericSquareBackward],
                    [GenericSquareForward]);

            GenericCategory.MachineComponents.Add(GenericSquare);

            GenericCircle = new MachineComponentDescriptor(
                    Guid.Parse("3e134954-f967-450a-8cd4-17ea1c0b0c57"),
                    MachineComponents.GenericCircle, 
                    new Uri("/Common;component/Images/Machine_components/GenericDisk.png", UriKind.Relative),
                    [GenericCircleBackward],
                    [GenericCircleForward]);

            GenericCategory.MachineComponents.Add(GenericCircle);

            GenericTrapezoid = new MachineComponentDescriptor(
                Guid.Parse("52b8b8e0-d24b-4545-ad49-1e4a177891db"),
                MachineComponents.GenericTrapezoid, 
                new Uri("/Common;component/Images/Machine_components/GenericTrapezoid.png", UriKind.Relative),
                [GenericTrapezoidBackward],
                [GenericTrapezoidForward]);

            GenericCategory.MachineComponents.Add(GenericTrapezoid);

            // Steam turbines pass NoSpecificLocation and HousingEnd as their point locations.
            SteamTurbineSingleFlow = new MachineComponentDescriptor(
                Guid.Parse("376565f0-bfaf-4613-b8c2-310dfd269572"),
                MachineComponents.SteamTurbineSingleFlow,
                new Uri("/Common;component/Images/Machine_components/Turbine_SingleFlow.png", UriKind.Relative),
                [SteamTurbineSingleFlowBackward],
                [SteamTurbineSingleFlowForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.HousingEnd]);

            SteamTurbineCategory.MachineComponents.Add(SteamTurbineSingleFlow);

            SteamTurbineDoubleFlow = new MachineComponentDescriptor(
                    Guid.Parse("726e4ef8-09f0-41f7-800b-8449a3b791fe"),
                    MachineComponents.SteamTurbineDoubleFlow,
                    new Uri("/Common;component/Images/Machine_components/Turbine_Doubleflow.png", UriKind.Relative),
                    [SteamTurbineDoubleFlowBackward],
                    [SteamTurbineDoubleFlowForward],
                    [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.HousingEnd]);

            SteamTurbineCategory.MachineComponents.Add(SteamTurbineDoubleFlow);

            SteamTurbineHpIp = new MachineComponentDescriptor(
                Guid.Parse("b380be47-df4a-409d-8a1c-6757df01e42a"),
                MachineComponents.SteamTurbineHpIp,
                new Uri("/Common;component/Images/Machine_components/Turbine_HpIp.png", UriKind.Relative),
                [SteamTurbineHpIpBackward],
                [SteamTurbineHpIpForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.HousingEnd]);

            SteamTurbineCategory.MachineComponents.Add(SteamTurbineHpIp);

            // Francis is the only hydro turbine given a point-location list, NoSpecificLocation
            // and AimingAtTheImpeller; Kaplan and Pelton omit the sixth argument.
            HydroTurbineFrancis = new MachineComponentDescriptor(
                Guid.Parse("014c104c-4847-44d2-92d9-8ff742b93252"),
                MachineComponents.HydroTurbineFrancis,
                new Uri("/Common;component/Images/Machine_components/Turbine_Francis.png", UriKind.Relative),
                [HydroTurbineFrancisBackward], [],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.AimingAtTheImpeller]);

            HydroTurbineCategory.MachineComponents.Add(HydroTurbineFrancis);

            HydroTurbineKaplan = new MachineComponentDescriptor(
                Guid.Parse("d73f3354-7428-43f6-8156-af43766b7b01"),
                MachineComponents.HydroTurbineKaplan,
                new Uri("/Common;component/Images/Machine_components/Turbine_Kaplan.png", UriKind.Relative),
                [HydroTurbineKaplanBackward],
                []);

            HydroTurbineCategory.MachineComponents.Add(HydroTurbineKaplan);

            HydroTurbinePelton = new MachineComponentDescriptor(
                Guid.Parse("d171b15a-5375-48eb-843e-ea91a44a1ce0"),
                MachineComponents.HydroTurbinePelton,
                new Uri("/Common;component/Images/Machine_components/Turbine_Pelton.png", UriKind.Relative),
                [HydroTurbinePeltonBackward],
                []);

            HydroTurbineCategory.MachineComponents.Add(HydroTurbinePelton);

            // Pumps, the compact generator, both electric motors, the screw and centrifugal
            // compressors and the combustion engine all share the same three locations:
            // NoSpecificLocation, LeftEndBearing and RightEndBearing.
            PumpCentrifugal = new MachineComponentDescriptor(
                Guid.Parse("d0dd7a9d-e05b-449d-af49-a207a29e1344"),
                MachineComponents.PumpCentrifugal,
                new Uri("/Common;component/Images/Machine_components/Pump_CentrifugalSingleStage.png", UriKind.Relative),
                [PumpCentrifugalBackward],
                [],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            PumpCategory.MachineComponents.Add(PumpCentrifugal);

            PumpMultiStage = new MachineComponentDescriptor(
                Guid.Parse("37e165be-2895-4850-9351-11157336f2c7"),
                MachineComponents.PumpMultiStage,
                new Uri("/Common;component/Images/Machine_components/Pump_CentrifugalMultiStage.png", UriKind.Relative),
                [PumpMultiStageBackward], 
                [],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            PumpCategory.MachineComponents.Add(PumpMultiStage);

            GeneratorCompact = new MachineComponentDescriptor(
                Guid.Parse("d4b2bdd3-23e9-4042-9e69-85e0709b5d28"),
                MachineComponents.GeneratorCompact,
                new Uri("/Common;component/Images/Machine_components/Generator_Compact.png", UriKind.Relative),
                [GeneratorCompactBackward],
                [],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            GeneratorCategory.MachineComponents.Add(GeneratorCompact);

            // GeneratorLarge has its own location set of rotor, stator, three layers and air gap,
            // with no NoSpecificLocation entry.
            GeneratorLarge = new MachineComponentDescriptor(
                Guid.Parse("5b62254f-c815-47ad-ba62-dec38524ce4b"),
                MachineComponents.GeneratorLarge,
                new Uri("/Common;component/Images/Machine_components/Generator_Large.png", UriKind.Relative),
                [GeneratorLargeBackward], 
                [GeneratorLargeForward],
                [MachineComponentPointLocationProvider.Rotor, MachineComponentPointLocationProvider.Stator, MachineComponentPointLocationProvider.TopLayer, MachineComponentPointLocationProvider.MiddleLayer, MachineComponentPointLocationProvider.BottomLayer, MachineComponentPointLocationProvider.AirGap]);

            GeneratorCategory.MachineComponents.Add(GeneratorLarge);

            // Added to MachinesCategory itself, so in a filtered tree it sits beside the machine
            // subcategories rather than inside one of them.
            MachinesGasTurbine = new MachineComponentDescriptor(
                Guid.Parse("65a9176b-4f17-4f52-abbf-4b226a1f3b3b"),
                MachineComponents.GasTurbine,
                new Uri("/Common;component/Images/Machine_components/GasTurbine.png", UriKind.Relative),
                [], [MachineGasTurbineForward]);

            MachinesCategory.MachineComponents.Add(MachinesGasTurbine);

            // The axial fan gets a backward connection and an empty forward list.
            FanAxial = new MachineComponentDescriptor(
                Guid.Parse("665f331f-e5f7-4e2f-8daa-b7f9152316b8"),
                MachineComponents.FanAxial,
                new Uri("/Common;component/Images/Machine_components/Fan_Axial.png", UriKind.Relative),
                [FanAxialBackward], 
                []);

            FanCategory.MachineComponents.Add(FanAxial);

            // The centrifugal fan is the only fan with connections on both sides.
            FanCentrifugal = new MachineComponentDescriptor(
                    Guid.Parse("c563515a-6b75-401d-902c-7a3178e9e494"),
                    MachineComponents.FanCentrifugal,
                    new Uri("/Common;component/Images/Machine_components/Fan_Centrifugal.png", UriKind.Relative),
                    [FanCentrifugalBackward], [FanCentrifugalForward]);

            FanCategory.MachineComponents.Add(FanCentrifugal);

            // Electric motors pass an empty backward list, so they only connect forward.
            ElectricMotorCompact = new MachineComponentDescriptor(
                Guid.Parse("47468d9d-a4a3-4ecf-9dce-b87a5420dc3b"),
                MachineComponents.ElectricMotorCompact,
                new Uri("/Common;component/Images/Machine_components/ElectricMotor_Compact.png", UriKind.Relative),
                [],
                [ElectricMotorCompactForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            ElectricMotorCategory.MachineComponents.Add(ElectricMotorCompact);

            ElectricMotorLarge = new MachineComponentDescriptor(
                Guid.Parse("9821a00e-767f-47fe-b405-e6960ace3490"),
                MachineComponents.ElectricMotorLarge,
                new Uri("/Common;component/Images/Machine_components/ElectricMotor_Large.png", UriKind.Relative),
                [], 
                [ElectricMotorLargeForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            ElectricMotorCategory.MachineComponents.Add(ElectricMotorLarge);

            CompressorScrew = new MachineComponentDescriptor(
                    Guid.Parse("448714e5-a06e-41a1-ad66-5af8faa31558"),
                    MachineComponents.CompressorScrew,
                    new Uri("/Common;component/Images/Machine_components/Compressor_Screw.png", UriKind.Relative),
                    [CompressorScrewBackward],
                    [],
                    [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            CompressorCategory.MachineComponents.Add(CompressorScrew);

            CompressorCentrifugal = new MachineComponentDescriptor(
                Guid.Parse("fc231e39-1bb4-4ec1-97e7-7d201fe5e08c"),
                MachineComponents.CompressorCentrifugal,
                new Uri("/Common;component/Images/Machine_components/Compressor_Centrifugal.png", UriKind.Relative),
                [CompressorCentrifugalBackward],
                [CompressorCentrifugalForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            CompressorCategory.MachineComponents.Add(CompressorCentrifugal);

            // Reciprocating compressors list one cylinder location per throw: Cylinder1 and
            // Cylinder2 here, up to Cylinder4 and Cylinder6 in the next two.
            CompressorReciprocating2Throws = new MachineComponentDescriptor(
                Guid.Parse("14c8280e-0509-4f54-8218-d8c1d6dbe8f5"),
                MachineComponents.CompressorReciprocating2Throw,
                new Uri("/Common;component/Images/Machine_components/Compressor_Reciprocating_2Throws.png", UriKind.Relative),
                [CompressorReciprocating2ThrowsBackward],
                [],
                [MachineComponentPointLocationProvider.Cylinder1, MachineComponentPointLocationProvider.Cylinder2]);

            CompressorCategory.MachineComponents.Add(CompressorReciprocating2Throws);

            CompressorReciprocating4Throws = new MachineComponentDescriptor(
                Guid.Parse("75947139-fd95-4a03-ae63-9dd0f8b22ceb"),
                MachineComponents.CompressorReciprocating4Throw,
                new Uri("/Common;component/Images/Machine_components/Compressor_Reciprocating_4Throws.png", UriKind.Relative),
                [CompressorReciprocating4ThrowsBackward], 
                [],
                [MachineComponentPointLocationProvider.Cylinder1, MachineComponentPointLocationProvider.Cylinder2, MachineComponentPointLocationProvider.Cylinder3, MachineComponentPointLocationProvider.Cylinder4]);

            CompressorCategory.MachineComponents.Add(CompressorReciprocating4Throws);

            CompressorReciprocating6Throws = new MachineComponentDescriptor(
                Guid.Parse("c137aebf-500b-4b67-9090-d7dec738e114"),
                MachineComponents.CompressorReciprocating6Throw,
                new Uri("/Common;component/Images/Machine_components/Compressor_Reciprocating_6Throws.png", UriKind.Relative),
                [CompressorReciprocating6ThrowsBackward],
                [],
                [MachineComponentPointLocationProvider.Cylinder1, MachineComponentPointLocationProvider.Cylinder2, MachineComponentPointLocationProvider.Cylinder3, MachineComponentPointLocationProvider.Cylinder4, MachineComponentPointLocationProvider.Cylinder5, MachineComponentPointLocationProvider.Cylinder6]);

            CompressorCategory.MachineComponents.Add(CompressorReciprocating6Throws);

            // Forward connections only, and added directly to MachinesCategory like the gas
            // turbine.
            MachinesCombustionEngine = new MachineComponentDescriptor(
                Guid.Parse("38ad2c36-4c15-4ac2-8e07-e4bad91f5c64"),
                MachineComponents.CombustionEngine,
                new Uri("/Common;component/Images/Machine_components/CombustionEngine.png", UriKind.Relative),
                [],
                [MachinesCombustionEngineForward],
                [MachineComponentPointLocationProvider.NoSpecificLocation, MachineComponentPointLocationProvider.LeftEndBearing, MachineComponentPointLocationProvider.RightEndBearing]);

            MachinesCategory.MachineComponents.Add(MachinesCombustionEngine);

            // All four bearings take one connection per side and no point-location list.
            BearingsRadialJournalBearing = new MachineComponentDescriptor(
                Guid.Parse("57e5f36a-5be0-40f9-94fa-411ab2fed9ed"),
                MachineComponents.BearingsRadialJournalBearing,
                new Uri("/Common;component/Images/Machine_components/Bearings_RadialJournal.png", UriKind.Relative),
                [BearingsRadialJournalBearingBackward],
                [BearingsRadialJournalBearingForward]);

            BearingsCategory.MachineComponents.Add(BearingsRadialJournalBearing);

            BearingsRadialRollingBearing = new MachineComponentDescriptor(
                Guid.Parse("756c714a-df09-4887-9fde-4ba0c63fcb26"),
                MachineComponents.BearingsRadialRollingBearing,
                new Uri("/Common;component/Images/Machine_components/Bearings_RadialRolling.png", UriKind.Relative),
                [BearingsRadialRollingBearingBackward],
                [BearingsRadialRollingBearingForward]);

            BearingsCategory.MachineComponents.Add(BearingsRadialRollingBearing);

            BearingsAxialJournalBearing = new MachineComponentDescriptor(
                Guid.Parse("2f2062cc-8075-47ff-a9d3-2fdc1eb44fa5"),
                MachineComponents.BearingsAxialJournalBearing,
                new Uri("/Common;component/Images/Machine_components/Bearings_AxialJournal.png", UriKind.Relative),
                [BearingsAxialJournalBearingBackward],
                [BearingsAxialJournalBearingForward]);

            BearingsCategory.MachineComponents.Add(BearingsAxialJournalBearing);

            BearingsAxialRollingBearing = new MachineComponentDescriptor(
                Guid.Parse("6e57f1f7-d0c6-40a8-be2c-3735f827c7d1"),
                MachineComponents.BearingsAxialRollingBearing,
                new Uri("/Common;component/Images/Machine_components/Bearings_AxialRolling.png", UriKind.Relative),
                [BearingsAxialRollingBearingBackward],
                [BearingsAxialRollingBearingForward]);

            BearingsCategory.MachineComponents.Add(BearingsAxialRollingBearing);

            // Flex coupling, pulley and clutch go into CouplingsFamilyCategory itself; the
            // gearboxes go into its child GearboxCategory.
            CouplingsFamilyFlexCoupling = new MachineComponentDescriptor(
                Guid.Parse("b149b34f-6596-4067-ae6a-4a8f6ffed35b"),
                MachineComponents.CouplingsFamilyFlexCoupling,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [CouplingsFamilyFlexCouplingBackward],
                [CouplingsFamilyFlexCouplingForward]);

            CouplingsFamilyCategory.MachineComponents.Add(CouplingsFamilyFlexCoupling);

            CouplingsFamilyPulley = new MachineComponentDescriptor(
                Guid.Parse("71b78612-f3b4-4977-9671-4c11476ac744"),
                MachineComponents.CouplingsFamilyPulley,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [CouplingsFamilyPulleyBackward],
                [CouplingsFamilyPulleyForward]);

            CouplingsFamilyCategory.MachineComponents.Add(CouplingsFamilyPulley);

            CouplingsFamilyClutch = new MachineComponentDescriptor(
                Guid.Parse("ad7788fd-2555-4327-b39c-2a8624f60b3a"),
                MachineComponents.CouplingsFamilyClutch,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [CouplingsFamilyClutchBackward],
                [CouplingsFamilyClutchForward]);

            CouplingsFamilyCategory.MachineComponents.Add(CouplingsFamilyClutch);

            // Two connections per side, passed as Backward1, Backward2 and Forward1, Forward2. The
            // single-stage gearbox gets no point-location list.
            GearboxSingleStage = new MachineComponentDescriptor(
                Guid.Parse("a4f33cad-e6e2-4476-9ffb-0114f9e2e2af"),
                MachineComponents.GearboxSingleStage,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [GearboxSingleStageBackward1, GearboxSingleStageBackward2],
                [GearboxSingleStageForward1, GearboxSingleStageForward2]);

            GearboxCategory.MachineComponents.Add(GearboxSingleStage);

            // The multi-stage gearbox adds four bearing locations: drive end and non-drive end for
            // both the input shaft and the output shaft.
            GearboxMultiStage = new MachineComponentDescriptor(
                Guid.Parse("c8a856b8-ed09-4a24-871f-bb8f64df50c9"),
                MachineComponents.GearboxMultiStage,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [GearboxMultiStageBackward1, GearboxMultiStageBackward2],
                [GearboxMultiStageForward1, GearboxMultiStageForward2],
                [MachineComponentPointLocationProvider.InputShaftNonDriveEndBearing, MachineComponentPointLocationProvider.InputShaftDriveEndBearing, MachineComponentPointLocationProvider.OutputShaftNonDriveEndBearing, MachineComponentPointLocationProvider.OutputShaftDriveEndBearing]);

            GearboxCategory.MachineComponents.Add(GearboxMultiStage);

            // Each shaft feature takes its own Backward/Forward pair and goes into
            // ShaftsFamilyCategory.
            ShaftsFamilyShaftProjection = new MachineComponentDescriptor(
                Guid.Parse("89155521-b49b-487a-b5ff-bc337ebada8d"),
                MachineComponents.ShaftsFamilyShaftProjection,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftProjectionBackward],
                [ShaftsFamilyShaftProjectionForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilyShaftProjection);

            ShaftsFamilyShaftNotch = new MachineComponentDescriptor(
                Guid.Parse("29b92b66-b03a-46ce-86b6-90298ebeb05d"),
                MachineComponents.ShaftsFamilyShaftNotch,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftNotchBackward],
                [ShaftsFamilyShaftNotchForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilyShaftNotch);

            ShaftsFamilyToothedWheel = new MachineComponentDescriptor(
                Guid.Parse("70d791dd-989a-40fa-8051-7cf021a04c5d"),
                MachineComponents.ShaftsFamilyToothedWheel,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftToothedWheelBackward],
                [ShaftsFamilyShaftToothedWheelForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilyToothedWheel);

            ShaftsFamilyCollar = new MachineComponentDescriptor(
                Guid.Parse("9e52602b-795f-4095-81d2-2ac3226b3550"),
                MachineComponents.ShaftsFamilyCollar,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftCollarBackward],
                [ShaftsFamilyShaftCollarForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilyCollar);

            ShaftsFamilySingleTaper = new MachineComponentDescriptor(
                Guid.Parse("ca856617-3bef-41bd-b77c-d8c6004006a7"),
                MachineComponents.ShaftsFamilySingleTaper,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftSingleTaperBackward],
                [ShaftsFamilyShaftSingleTaperForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilySingleTaper);

            ShaftsFamilyDualTaper = new MachineComponentDescriptor(
                Guid.Parse("cf9e8bcf-5cda-4e3e-9777-ec9212c3adf3"),
                MachineComponents.ShaftsFamilyDualTaper,
                new Uri("/Common;component/Images/Machine_components/GeneratorLarge.png", UriKind.Relative),
                [ShaftsFamilyShaftDualTaperBackward],
                [ShaftsFamilyShaftDualTaperForward]);

            ShaftsFamilyCategory.MachineComponents.Add(ShaftsFamilyDualTaper);
        }

        private static void DoSanityCheck()
        {
            if (AllMachineComponentConnectionDescriptor.GroupBy(c => c.Id).Where(c => c.Count() > 1).Any())
            {
                throw new InvalidOperationException("A guid match occured for the available ConnectionDescriptors");
            }
            if (AllMachinesComponentDescriptors.GroupBy(c => c.Id).Where(c => c.Count() > 1).Any())
            {
                throw new InvalidOperationException("A guid match occured for the available ConnectionDescriptors");
            }
            if (AllMachinesComponentCategoriesDescriptors.GroupBy(c => c.Id).Where(c => c.Count() > 1).Any())
            {
                throw new InvalidOperationException("A guid match occured for the available ConnectionDescriptors");
            }
        }

        /// <summary>
        /// Copies the accepted components of originalCategory into category, then recurses into
        /// each original subcategory that still has something accepted beneath it, adding a fresh
        /// copy for it. The recursion ends because the links built in InitializeCategories form a
        /// tree at most two levels deep.
        /// </summary>
        private static void AddFilteredSubCategories(MachineComponentCategoryDescriptor originalCategory, MachineComponentCategoryDescriptor category, Func<IElementDescriptor, bool> filter)
        {
            // filter == null is checked for each element, so a null filter accepts everything
            // instead of throwing. Components keep the order they were added in InitializeItems.
            category.MachineComponents.AddRange(originalCategory.MachineComponents.Where(c => filter == null || filter(c)));

            foreach (var subCategory in originalCategory.SubCategories)
            {
                // Pruning step. For example, with a filter accepting only GearboxSingleStage, the
                // couplings copy gets no direct components, but GearboxCategory passes this check
                // and is copied holding just that gearbox. Under MachinesCategory every
                // subcategory fails and is skipped, leaving that root copy empty.
                if (!HasChildren(subCategory, filter))
                {
                    continue; // child is not added 
                }

                // Same Id and Name, and false as the third argument, like the root copies.
                var filteredSubCategory = new MachineComponentCategoryDescriptor(subCategory.Id, subCategory.Name, false);
                category.SubCategories.Add(filteredSubCategory);
                // Recursing with the original and its copy together keeps the two trees in step,
                // level by level.
                AddFilteredSubCategories(subCategory, filteredSubCategory, filter);
            }
        }

        /// <summary>
        /// Depth-first search that returns true on the first element the filter accepts anywhere
        /// under the category. It reads Items and SubCategories through
        /// IBrowsableCategoryDescriptor, and AddFilteredSubCategories applies the filter again
        /// afterwards. The filter should therefore give the same answer for the same element each
        /// time; otherwise a subcategory could be kept and still end up empty.
        /// </summary>
        private static bool HasChildren(IBrowsableCategoryDescriptor browsableCategoryDescriptor, Func<IElementDescriptor, bool> filter)
        {
            // A category's own items are checked before descending, so one accepted item returns
            // true without scanning any subcategories.
            if (browsableCategoryDescriptor.Items.Any(i => filter == null || filter(i)))
            {
                return true;
            }

            // Reached only when no own item passed; each subcategory is searched in turn until one
            // reports a match.
            foreach (var iBrowsableCategoryDescriptor in browsableCategoryDescriptor.SubCategories)
            {
                if (HasChildren(iBrowsableCategoryDescriptor, filter))
                {
                    return true;
                }
            }

            // Nothing at this level or below passed. With a null filter this happens only when
            // there are no items anywhere under the category.
            return false;
        }
    }
}
