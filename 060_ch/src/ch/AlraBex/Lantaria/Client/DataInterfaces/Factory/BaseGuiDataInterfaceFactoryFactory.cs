using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    /// <summary>
    /// The factory for a <see cref="IGuiDataInterfaceFactory"/>.
    /// </summary>
    /// <typeparam name="T">The underlying factory factory type.</typeparam>
    public abstract class BaseGuiDataInterfaceFactoryFactory<T> : IGuiDataInterfaceFactoryFactory where T : class, IDataInterfaceFactoryFactory
    {
        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="coreFactoryFactory">The underlying Factory factory.</param>
        protected BaseGuiDataInterfaceFactoryFactory(T coreFactoryFactory)
        {
            // Required because the capability flags below read it directly; rejecting null here
            // keeps those getters from failing later.
            if (coreFactoryFactory is null)
            {
                throw new ArgumentNullException(nameof(coreFactoryFactory));
            }

            // Kept for the object's lifetime and never disposed by this class. IsLiveDataSupported
            // and IsEventsSupported forward to it on every read, so they always reflect its
            // current values.
            CoreFactoryFactory = coreFactoryFactory;
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the <see cref="IDataInterfaceFactoryFactory"/> used for the underlying creation process.
        /// </summary>
        protected readonly T CoreFactoryFactory;

        /// <summary>
        /// Gets the <see cref="DataInterfaceType"/> for which the <see cref="IDataInterfaceFactoryFactory"/>s can create a factory.
        /// </summary>
        public abstract DataInterfaceType Type { get; }

        /// <summary>
        /// Gets the name of the <see cref="IDataInterface"/> type this factory works with.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Specifies whether the created interface supports live data.
        /// </summary>
        public bool IsLiveDataSupported { get { return CoreFactoryFactory.IsLiveDataSupported; } }

        /// <summary>
        /// Specifies whether the created interface(s) support events.
        /// </summary>
        public bool IsEventsSupported { get { return CoreFactoryFactory.IsEventsSupported; } }

        #endregion

        #region methods

        /// <summary>
        /// Creates a <see cref="IGuiDataInterfaceFactory"/> given the <see cref="WizardDialog"/>.
        /// </summary>
        /// <param name="wizardDialog">The owner dialog.</param>
        /// <param name="usedDataInterfaceIdentifiers">The already used <see cref="IDataInterfaceIdentifier"/>.</param>
        public abstract IGuiDataInterfaceFactory Create(WizardDialog wizardDialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers);

        #endregion
    }
}
