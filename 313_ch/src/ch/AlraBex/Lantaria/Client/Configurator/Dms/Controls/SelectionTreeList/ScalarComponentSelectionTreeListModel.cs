/*
 * Supplies the selection tree model for scalar components: BuildViews puts every item wrapper into
 * one ScalarComponentSelectionTreeListView and returns it as the only view.
 */
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls.SelectionTreeList
{
    public class ScalarComponentSelectionTreeListModel<T> : SelectionTreeListModel<T>
        where T : IDmsScalarComponent
    {
        public ScalarComponentSelectionTreeListModel(ISelectionTreeListUI userInterface) :
            base(userInterface)
        {
        }

        [SuppressMessage ("Microsoft.Performance", "CA1859", Justification = "Makes code simpler")]
        protected override SelectionTreeListView[] BuildViews (SelectionTreeListItemWrapper<T>[] itemWrappers)
            => new SelectionTreeListView[] { new ScalarComponentSelectionTreeListView<T> (itemWrappers) };
    }
}
