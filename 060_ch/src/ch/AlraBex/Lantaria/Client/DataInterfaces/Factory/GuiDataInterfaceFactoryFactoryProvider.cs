/*
 * Keeps one process-wide list of GUI factory factories: Register appends to it, and
 * DataInterfacesFactoryFactories returns that same list, so readers see later registrations as
 * well.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Factory
{
    public static class GuiDataInterfaceFactoryFactoryProvider
    {
        #region static fields

        static readonly List<IGuiDataInterfaceFactoryFactory> m_dataInterfacesFactoryFactories = new List<IGuiDataInterfaceFactoryFactory>();

        #endregion

        #region static properties

        /// <summary>
        /// Gets the registered <see cref="IGuiDataInterfaceFactoryFactory"/>s.
        /// </summary>
        public static IEnumerable<IGuiDataInterfaceFactoryFactory> DataInterfacesFactoryFactories { get { return m_dataInterfacesFactoryFactories; } }

        #endregion

        #region static methods

        /// <summary>
        /// Registers a <see cref="IGuiDataInterfaceFactoryFactory"/>.
        /// </summary>
        /// <param name="factory">The factory to be registered.</param>
        public static void Register(IGuiDataInterfaceFactoryFactory factory)
        {
            // Entries keep call order, and nothing is checked, so a factory registered twice
            // appears twice and a null is stored as given.
            m_dataInterfacesFactoryFactories.Add(factory);
        }

        #endregion
    }
}
