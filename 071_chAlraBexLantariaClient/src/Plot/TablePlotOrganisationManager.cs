using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Manager class which manages TablePlotOrganisations. The manager is singleton, external
    /// access on the single manager instance is provided by the static property Instance.
    /// </summary>
    public class TablePlotOrganisationManager
    {
        /// <summary>
        /// Factories in registration order; duplicates are not filtered out, so registering one
        /// twice yields two organisations.
        /// </summary>
        private readonly List<ITablePlotOrganisationFactory> m_organisationFactories = new List<ITablePlotOrganisationFactory>();

        /// <summary>
        /// Returns the singleton instance of this class
        /// </summary>
        public static TablePlotOrganisationManager Instance { get; } = new TablePlotOrganisationManager();
        

        private TablePlotOrganisationManager()
        {
            
        }

        /// <summary>
        /// Registers the specified organisation factory.
        /// </summary>
        /// <param name="organisationFactory"></param>
        public void RegisterOrganisationFactory(ITablePlotOrganisationFactory organisationFactory)
        {
            if (organisationFactory == null)
            {
                // A null factory would otherwise fail later inside CreateOrganisations.
                throw new ArgumentNullException("organisationFactory");
            }
            m_organisationFactories.Add(organisationFactory);
        }

        public IEnumerable<ITablePlotOrganisation> CreateOrganisations(TablePlotViewModel tablePlotViewModel, 
            BindingList<TablePlotRow> tablePlotRows)
        {
            // One organisation per registered factory, in registration order. The list is empty
            // when nothing has been registered.
            List<ITablePlotOrganisation> tablePlotOrganisations = new List<ITablePlotOrganisation>();

            foreach (ITablePlotOrganisationFactory organisationFactory in m_organisationFactories)
            {
                tablePlotOrganisations.Add(
                    organisationFactory.CreateOrganisation(tablePlotViewModel, tablePlotRows));
            }
            return tablePlotOrganisations;
        }
    }
}
