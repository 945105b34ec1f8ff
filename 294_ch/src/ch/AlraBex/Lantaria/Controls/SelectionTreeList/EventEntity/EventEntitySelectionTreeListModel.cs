/*
 * Supplies the selection tree model for event entities, building one
 * EventEntitySelectionTreeListView for each configuration view given at construction, each over
 * the same entity wrappers.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Controls.SelectionTreeList.EventEntity
{
    public class EventEntitySelectionTreeListModel : SelectionTreeListModel<ILantariaEventEntity>
    {
        private readonly ConfigurationView[] m_views;

        public EventEntitySelectionTreeListModel(ISelectionTreeListUI userInterface,
            params ConfigurationView[] views)
            : base(userInterface)
        {
            m_views = views;
        }

        protected override SelectionTreeListView[] BuildViews(SelectionTreeListItemWrapper<ILantariaEventEntity>[] itemWrappers)
        {
            var eventEntitySelectionTreeListViews = new SelectionTreeListView[m_views.Length];
            for (var i = 0; i < m_views.Length; i++)
            {
                // This view constructor takes the wrappers first and the view second, unlike the
                // configuration view; the views keep the argument order.
                eventEntitySelectionTreeListViews[i] = new EventEntitySelectionTreeListView(itemWrappers, m_views[i]);
            }

            return eventEntitySelectionTreeListViews;
        }
    }
}
