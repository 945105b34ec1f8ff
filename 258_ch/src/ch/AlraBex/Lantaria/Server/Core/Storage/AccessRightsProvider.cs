using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using ch.AlraBex.Lantaria.Server.Common;

namespace ch.AlraBex.Lantaria.Server.Core.Storage
{
    /// <summary>
    /// Class AccessRightsProvider.
    /// </summary>
    internal static class AccessRightsProvider
    {
        /// <summary>
        /// Gets the access rights provider package identifier.
        /// </summary>
        /// <value>The access rights provider package identifier.</value>
        public static PackageIdentifier AccessRightsProviderPackageIdentifier
        {
            // A new PackageIdentifier is built on every get, always from the same fixed GUID, so
            // every caller sees the same package identity. Files persisted under this package are
            // tied to this GUID, so changing it would stop them matching the package.
            get { return PackageIdentifier.CreatePackageIdentifier(new Guid("4499D792-19FA-4FB5-A46F-8E392CE43DF8")); }
        }

        /// <summary>
        /// Gets the access rights persistance manager.
        /// </summary>
        /// <value>The access rights persistance manager.</value>
        public static PersistanceManager AccessRightsPersistanceManager { get; }

        /// <summary>
        /// Initializes the <see cref="AccessRightsProvider"/> class.
        /// </summary>
        static AccessRightsProvider()
        {
            // The static constructor runs once, before any member is first used. Resources,
            // definitions and the upgrade entry are therefore all registered before
            // AccessRightsPersistanceManager can be read.
            var manager = new System.Resources.ResourceManager(typeof(AccessRightsProvider));
            // One resource manager, built from this type, serves both resource providers.
            LantariaResourceHelper.RegisterResourceProvider(LantariaResourceProvider.AccessRights, manager);
            LantariaResourceHelper.RegisterResourceProvider(LantariaResourceProvider.AccessRightsChangeRejectedReason, manager);

            // Both types stored in the access rights file are registered on this manager.
            // AccessRightsData holds ApplicationUser elements, so it needs both definitions and
            // not just the root one.
            AccessRightsPersistanceManager = new PersistanceManager("AccessRights");
            AccessRightsPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(AccessRightsData.PersistanceDefinition);
            AccessRightsPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(ApplicationUser.PersistanceDefinition);

            // The package is registered with a null upgrade argument under the identifier above.
            AccessRightsPersistanceManager.UpgradeManager.RegisterPackageUpgrade(AccessRightsProviderPackageIdentifier, null);
        }
    }

    /// <summary>
    /// Persitable user for the <see cref="ch.AlraBex.Lantaria.Server.Common.AccessRightsManager" />.
    /// </summary>
    internal class ApplicationUser : IDefinedObject
    {
        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        /// <seealso cref="IDefinedObject.ElementDefinition" />
        public Persistance.Definitions.IElementDefinition ElementDefinition
        {
            // Every instance returns the one shared static definition.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string PasswordHash
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the roles.
        /// </summary>
        /// <value>The roles.</value>
        public List<string> Roles
        {
            get; set;
        }

        /// <summary>
        /// The persistance definition of this class.
        /// </summary>
        public static Persistance.Definitions.PersistedElementDefinition<ApplicationUser> PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUser"/> class.
        /// </summary>
        public ApplicationUser()
            : this(string.Empty, string.Empty, new List<string>())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationUser"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="passwordHash">The password hash.</param>
        /// <param name="roles">The roles.</param>
        public ApplicationUser(string name, string passwordHash, List<string> roles)
        {
            // The roles list is stored as passed, not copied, so the caller and this user share
            // the same list.
            Name = name;
            PasswordHash = passwordHash;
            Roles = roles;
        }

        /// <summary>
        /// The GUID strings persist the type and each property, so changing one stops existing
        /// files matching it. The roles collection is filled through Roles.Add on the existing
        /// list. That is why the factory uses the parameterless constructor, which guarantees a
        /// non-null list.
        /// </summary>
        static ApplicationUser()
        {
            PersistanceDefinition = new Persistance.Definitions.PersistedElementDefinition<ApplicationUser>(
                "FA70D22F-FA02-4f95-9ECB-C9F5F64D133E",
                new ObjectDefinition.PropertyDefinition.IPropertyDefinition<ApplicationUser>[]
                {
                    new Persistance.Definitions.ObjectDefinition<ApplicationUser, string>("5184CE96-0DE9-4f80-9D3E-3E50DABA537E", m => m.Name, (m, v) => m.Name = v, true),
                    new Persistance.Definitions.ObjectDefinition<ApplicationUser, string>("E36C903F-81BA-481c-829C-FB23E49D61CA", m => m.PasswordHash, (m, v) => m.PasswordHash = v, true),
                    new Persistance.Definitions.CollectionDefinition<ApplicationUser, string>("15DC37B5-D7FE-4a23-80CE-BFC3BF79C41D", m => m.Roles, (m, v) => m.Roles.Add(v), (n, v) => n.Roles.Remove(v), true)
                },
                () => new ApplicationUser(),
                null,
                null);
        }
    }

    /// <summary>
    /// All access rights data
    /// </summary>
    internal class AccessRightsData : IDefinedObject
    {
        /// <summary>
        /// All application users with access rights.
        /// </summary>
        public List<ApplicationUser> ApplicationUsers
        {
            get; set;
        }

        /// <summary>
        /// Gets the element definition.
        /// </summary>
        /// <value>The element definition.</value>
        /// <seealso cref="IDefinedObject.ElementDefinition" />
        public Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// The persistance definition of this class.
        /// </summary>
        public static Persistance.Definitions.PersistedElementDefinition<AccessRightsData> PersistanceDefinition;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccessRightsData"/> class.
        /// </summary>
        public AccessRightsData()
        {
            // The list must exist before loading, because the collection definition appends into
            // it rather than assigning it.
            ApplicationUsers = new List<ApplicationUser>();
        }

        /// <summary>
        /// The GUIDs are persisted identifiers, and changing them breaks matching with files
        /// already saved. Users are added into the list that the factory-created instance already
        /// holds.
        /// </summary>
        static AccessRightsData()
        {
            PersistanceDefinition = new Persistance.Definitions.PersistedElementDefinition<AccessRightsData>(
                "0B87DE2D-8A7F-4a00-A429-0DD195C6EE09",
                new ObjectDefinition.PropertyDefinition.IPropertyDefinition<AccessRightsData>[]
                {
                    new Persistance.Definitions.CollectionDefinition<AccessRightsData, ApplicationUser>("89ECC719-0A7B-45af-AEA9-2E33CC541881", m => m.ApplicationUsers, (m, v) => m.ApplicationUsers.Add(v), (n, v) => n.ApplicationUsers.Remove(v), true)
                },
                () => new AccessRightsData(),
                null,
                null);
        }
    }
}
