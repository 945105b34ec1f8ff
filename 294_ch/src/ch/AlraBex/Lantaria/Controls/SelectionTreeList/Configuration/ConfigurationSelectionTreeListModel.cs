/*
 * Supplies the selection tree model for configuration items by building one
 * ConfigurationSelectionTreeListView for each configuration view given at construction, each over
 * the same item wrappers.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.Configuration
{
    public class ConfigurationSelectionTreeListModel<T> : SelectionTreeListModel<T>
        where T : IConfigurationNode
    {
        private readonly ConfigurationView[] m_views;

        public ConfigurationSelectionTreeListModel(ISelectionTreeListUI userInterface,
            params ConfigurationView[] views)
            : base(userInterface)
        {
            m_views = views;
        }

        protected override SelectionTreeListView[] BuildViews(SelectionTreeListItemWrapper<T>[] itemWrappers)
        {
            var configurationSelectionTreeListViews = new SelectionTreeListView[m_views.Length];
            // The views keep the order of the views argument; an empty argument list yields no
            // views.
            for (var i = 0; i < m_views.Length; i++)
            {
                configurationSelectionTreeListViews[i] = new ConfigurationSelectionTreeListView<T>(m_views[i], itemWrappers);
            }

            return configurationSelectionTreeListViews;
        }
    }
}
