/*
 * Holds a fixed catalog of machine component point locations as static, get-only descriptors. Each
 * descriptor is built in the static constructor from a hard-coded Guid, a localized display name
 * and a relative image URI. The static constructor runs once, before any member is first used, so
 * all descriptors are created together and each property then returns the same instance for the
 * life of the type. Initialize lets internal code trigger that construction at a point it chooses.
 * An internal list sits beside the descriptors, and DoSanityCheck can check that the entries in it
 * have distinct IDs.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Common.Configuration.MachineComponents
{
    /// <summary>
    /// Provides the MachineComponentPointLocation to the internal, used methods and types of this solution.
    /// </summary>
    public static class MachineComponentPointLocationProvider
    {
        #region Constructor

        /// <summary>
        /// The body is empty, but calling any static member makes the runtime run the static
        /// constructor first if it has not run yet. A call here therefore moves the cost of
        /// building every descriptor, and any failure while doing so, to the caller's chosen point.
        /// </summary>
        internal static void Initialize()
        {
        }

        /// <summary>
        /// Runs at most once per application domain, before the first access to any static member.
        /// If any step throws, for example Guid.Parse on a malformed string, the type becomes
        /// unusable and every later access raises TypeInitializationException.
        /// </summary>
        static MachineComponentPointLocationProvider()
        {
            // The list is assigned before any descriptor is built, so it is already non-null while
            // the descriptor constructors below run.
            AllMachineComponentProcessingLocationDescriptors = new List<MachineComponentPointLocationDescriptor>();
            // Each descriptor gets three things: a fixed Guid as its identity, a localized name
            // from the generated resource class, and a relative URI that names an assembly and an
            // image path inside it.
            NoSpecificLocation = new MachineComponentPointLocationDescriptor(Guid.Parse("8B48EDD5-AAE4-4A11-AE13-84986FE8D21E"), Localization.Packages.Common.MachineComponentPointLocations.NoSpecificLocation, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/NoSpecificLocation.png", UriKind.Relative));
            HousingEnd = new MachineComponentPointLocationDescriptor(Guid.Parse("AAD6215D-FCA3-473A-BD93-F05E87B1BCF5"), Localization.Packages.Common.MachineComponentPointLocations.HousingEnd, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/HousingEnd.png", UriKind.Relative));
            AimingAtTheImpeller = new MachineComponentPointLocationDescriptor(Guid.Parse("E4CF7E79-649C-4B34-B002-D8E427FA4DE1"), Localization.Packages.Common.MachineComponentPointLocations.AimingAtTheImpeller, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/AimingAtTheImpeller.png", UriKind.Relative));
            LeftEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("4576ED55-47B4-4EF3-A0CD-8EC28860B28D"), Localization.Packages.Common.MachineComponentPointLocations.LeftEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/LeftEndBearing.png", UriKind.Relative));
            RightEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("5279E5B2-FEA8-4B67-A87D-6CFFB248A2F2"), Localization.Packages.Common.MachineComponentPointLocations.RightEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/RightEndBearing.png", UriKind.Relative));
            InputShaftDriveEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("8ED03A6B-F821-4F55-8363-C25A57D294A0"), Localization.Packages.Common.MachineComponentPointLocations.InputShaftDriveEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/InputShaftDriveEndBearing.png", UriKind.Relative));
            InputShaftNonDriveEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("1E19B34C-7157-4A4C-B04A-E78B17DC7874"), Localization.Packages.Common.MachineComponentPointLocations.InputShaftNonDriveEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/InputShaftNonDriveEndBearing.png", UriKind.Relative));
            OutputShaftDriveEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("49F1A54B-3A54-42CE-9CED-B2D671C08E42"), Localization.Packages.Common.MachineComponentPointLocations.OutputShaftDriveEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/OutputShaftDriveEndBearing.png", UriKind.Relative));
            OutputShaftNonDriveEndBearing = new MachineComponentPointLocationDescriptor(Guid.Parse("31F2AF8B-5CCA-46DF-93AC-D585B305C670"), Localization.Packages.Common.MachineComponentPointLocations.OutputShaftNonDriveEndBearing, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/OutputShaftNonDriveEndBearing.png", UriKind.Relative));
            // Cylinder1 through Cylinder6 all use the same Cylinder.png image and differ only in
            // their Guid and localized name, so the locations must be told apart by Id rather than
            // by image.
            Cylinder1 = new MachineComponentPointLocationDescriptor(Guid.Parse("70BAC471-8D9E-443E-B3A7-163015FB6CE5"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder1, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Cylinder2 = new MachineComponentPointLocationDescriptor(Guid.Parse("5460AF02-55D3-471A-8068-F4E1FCDAEA5B"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder2, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Cylinder3 = new MachineComponentPointLocationDescriptor(Guid.Parse("9B81F0B3-1B68-4CD4-8D2E-64B20B045C94"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder3, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Cylinder4 = new MachineComponentPointLocationDescriptor(Guid.Parse("2EA942A4-DC8A-45FF-A81F-5F769532C4DC"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder4, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Cylinder5 = new MachineComponentPointLocationDescriptor(Guid.Parse("980C6358-C485-4D88-80DF-2351EBF25E00"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder5, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Cylinder6 = new MachineComponentPointLocationDescriptor(Guid.Parse("E867F42D-1F96-4C8F-9386-E31057543FD4"), Localization.Packages.Common.MachineComponentPointLocations.Cylinder6, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Cylinder.png", UriKind.Relative));
            Rotor = new MachineComponentPointLocationDescriptor(Guid.Parse("2C55FC69-A651-4668-A1C9-AD38692D9A57"), Localization.Packages.Common.MachineComponentPointLocations.Rotor, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Rotor.png", UriKind.Relative));
            Stator = new MachineComponentPointLocationDescriptor(Guid.Parse("D9010931-B566-4F22-85AA-34E9CE1EFF62"), Localization.Packages.Common.MachineComponentPointLocations.Stator, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/Stator.png", UriKind.Relative));
            TopLayer = new MachineComponentPointLocationDescriptor(Guid.Parse("80D26D75-7BB0-4A75-849C-0CB7AA8E4B0F"), Localization.Packages.Common.MachineComponentPointLocations.TopLayer, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/TopLayer.png", UriKind.Relative));
            MiddleLayer = new MachineComponentPointLocationDescriptor(Guid.Parse("D9332439-3E59-44DE-A03D-47FF69C8215F"), Localization.Packages.Common.MachineComponentPointLocations.MiddleLayer, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/MiddleLayer.png", UriKind.Relative));
            BottomLayer = new MachineComponentPointLocationDescriptor(Guid.Parse("AD249F7B-6516-4C3A-8BA8-F7B320E0318F"), Localization.Packages.Common.MachineComponentPointLocations.BottomLayer, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/BottomLayer.png", UriKind.Relative));
            AirGap = new MachineComponentPointLocationDescriptor(Guid.Parse("3FC40B66-D636-4850-8CA6-E2E9F9BAA305"), Localization.Packages.Common.MachineComponentPointLocations.AirGap, new Uri("/LANTARIA.Common.Resources;Component/Resources/Graphics/AirGap.png", UriKind.Relative));

        }

        #endregion

        #region Methods

        /// <summary>
        /// Throws InvalidOperationException when two or more entries in
        /// AllMachineComponentProcessingLocationDescriptors share an Id. An empty list passes,
        /// since it yields no groups.
        /// </summary>
        private static void DoSanityCheck()
        {
            // GroupBy buckets entries by Id using the default equality of the Id type, and a
            // bucket with a count above one marks a duplicate. For IDs A, B, A the groups are A
            // with 2 and B with 1, so A matches, Any returns true and the exception is thrown.
            if(AllMachineComponentProcessingLocationDescriptors.GroupBy(c => c.Id).Where(c => c.Count() > 1).Any())
            {
                throw new InvalidOperationException("Not all IDs are unique!");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The property is get-only, so the list reference can only be set in the static
        /// constructor. The list itself is still mutable, and internal code can add or remove
        /// entries. This is the collection DoSanityCheck inspects.
        /// </summary>
        internal static List<MachineComponentPointLocationDescriptor> AllMachineComponentProcessingLocationDescriptors
        {
            get;
        }

        /// <summary>
        /// Like every descriptor property below, this is a get-only static auto-property assigned
        /// once in the static constructor, so repeated reads return the same instance and reference
        /// comparisons between them stay stable.
        /// </summary>
        public static MachineComponentPointLocationDescriptor NoSpecificLocation
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor HousingEnd
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor AimingAtTheImpeller
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor LeftEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor RightEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor InputShaftDriveEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor InputShaftNonDriveEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor OutputShaftDriveEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor OutputShaftNonDriveEndBearing
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder1
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder2
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder3
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder4
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder5
        {
            get;
        }

        public static MachineComponentPointLocationDescriptor Cylinder6
        {
            get;
        }
        public static MachineComponentPointLocationDescriptor Rotor
        {
            get;
        }
        public static MachineComponentPointLocationDescriptor Stator
        {
            get;
        }
        public static MachineComponentPointLocationDescriptor TopLayer
        {
            get;
        }
        public static MachineComponentPointLocationDescriptor MiddleLayer
        {
            get;
        }
        public static MachineComponentPointLocationDescriptor BottomLayer
        {
            get;
        }
        /// <summary>
        /// AirGap is the last descriptor the static constructor creates. A new location needs both
        /// a property here and an assignment there with its own fresh Guid; otherwise the property
        /// stays null.
        /// </summary>
        public static MachineComponentPointLocationDescriptor AirGap
        {
            get;
        }
        #endregion
    }
}
