using System;
using System.Collections.Generic;
using System.Drawing;

using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    /// <summary>
    /// Defines a factory for a Dialog creating a <see cref="IDataInterface"/>.
    /// </summary>
    /// <typeparam name="T">The underlying factory type.</typeparam>
    public abstract class BaseGuiDataInterfaceFactory<T> : IGuiDataInterfaceFactory, IDisposable where T : class, IDataInterfaceFactory
    {
        #region constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="coreFactory">The factory used to create the <see cref="IDataInterface"/> this class is based on.</param>
        /// <param name="dialog">The owner dialog.</param>
        /// <param name="usedDataInterfaceIdentifiers">The already used <see cref="IDataInterfaceIdentifier"/>.</param>
        protected BaseGuiDataInterfaceFactory(T coreFactory, WizardDialog dialog, IEnumerable<IDataInterfaceIdentifier> usedDataInterfaceIdentifiers)
        {
            // Only the core factory is required; dialog and used identifiers are stored as given
            // and may be null.
            if (coreFactory is null)
            {
                throw new ArgumentNullException(nameof(coreFactory));
            }

            CoreFactory = coreFactory;
            Dialog = dialog;
            // The sequence reference is stored as is, so a lazy sequence is enumerated again on
            // every use.
            UsedDataInterfaceIdentifiers = usedDataInterfaceIdentifiers;
        }

        #endregion

        #region properties

        /// <summary>
        /// The wizard dialog owner..
        /// </summary>
        protected WizardDialog Dialog { get; private set; }

        /// <summary>
        /// The already used <see cref="IDataInterfaceIdentifier"/>.
        /// </summary>
        protected IEnumerable<IDataInterfaceIdentifier> UsedDataInterfaceIdentifiers { get; private set; }

        /// <summary>
        /// Returns the factory used to create the underlying <see cref="IDataInterface"/>s.
        /// </summary>
        protected readonly T CoreFactory;

        /// <summary>
        /// The type of <see cref="IDataInterface"/> provided by this factory.
        /// </summary>
        public abstract DataInterfaceType Type { get; }

        /// <summary>
        /// Gets the name of the <see cref="IDataInterface"/> type this factory works with.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Returns the <see cref="BaseWizardUserControl"/>s for this factory.
        /// </summary>
        public abstract IEnumerable<BaseWizardUserControl> WizardSteps { get; }

        /// <summary>
        /// Gets the index to be used to order the different <see cref="IGuiDataInterfaceFactory"/>s.
        /// </summary>
        public abstract int SortIndex { get; }

        /// <summary>
        /// Gets a representative <see cref="Image"/> for the <see cref="IGuiDataInterface"/>s that can be created from this factory.
        /// </summary>
        public abstract Image Logo { get; }

        /// <summary>
        /// Gets a description of the <see cref="IGuiDataInterface"/>s that can be created from this factory.
        /// </summary>
        public abstract string Description { get; }

        #endregion

        #region events

        /// <summary>
        /// Event used to notify the Factory creator that the <see cref="WizardSteps"/> changed.
        /// </summary>
        public event Action<IGuiDataInterfaceFactory, IEnumerable<BaseWizardUserControl>> WizardStepsChanged;

        #endregion

        #region methods

        /// <summary>
        /// Creates the <see cref="IGuiDataInterface"/> based on the <see cref="CoreFactory"/>.
        /// </summary>
        /// <returns>the <see cref="IGuiDataInterface"/>s that were created.</returns>
        public abstract IEnumerable<IDataInterface> CreateDataInterfaces();

        /// <summary>
        /// Provides the hook in order the <see cref="IGuiDataInterfaceFactory"/> can get notify in case the <see cref="WizardDialog"/> is successfully executed.
        /// </summary>
        public virtual void HandleWizardSucceeded() { }

        /// <summary>
        /// Used to notify that the <see cref="WizardSteps"/> changed, this by invoking the event <see cref="WizardStepsChanged"/>.
        /// </summary>
        protected void InvokeWizardStepsChanged()
        {
            // WizardSteps is read when the event is raised, so subclasses must update their steps
            // before calling this; with no subscribers it is not read at all.
            WizardStepsChanged?.Invoke(this, WizardSteps);
        }

        public virtual void Dispose()
        {
            // This wrapper owns its core factory and disposes it, so the same core factory must
            // not be handed to another wrapper that is still in use. Overrides must call
            // base.Dispose to keep this.
            CoreFactory.Dispose();
        }

        #endregion
    }
}
