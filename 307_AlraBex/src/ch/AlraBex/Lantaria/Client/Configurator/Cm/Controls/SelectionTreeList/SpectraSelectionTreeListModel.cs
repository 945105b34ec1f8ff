/*
 * Builds the selection tree list model for spectrum entities. The user interface goes straight to
 * the base model, and all item wrappers are shown in a single spectra view.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;


namespace ch.AlraBex.Lantaria.Client.Configurator.Cm.Controls.SelectionTreeList
{
    public class SpectraSelectionTreeListModel<T> : SelectionTreeListModel<T> where T : ISpectrumDataEntity
    {
        #region <<--- CTOR / DTOR --->>
        public SpectraSelectionTreeListModel(ISelectionTreeListUI userInterface) : base(userInterface)
        {
        }
        #endregion <<--- METHODS / OPERATORS --->>

        #region <<--- OVERRIDES SelectionTreeListModel<T> --->>
        protected override SelectionTreeListView[] BuildViews(
            SelectionTreeListItemWrapper<T>[] itemWrappers)
        {
            // The array holds one view built from every wrapper passed in, so all items appear
            // together in that view.
            return new SelectionTreeListView[]{
                new SpectraSelectionTreeListView<T>(itemWrappers)
            };
        }
        #endregion <<--- OVERRIDES SelectionTreeListModel<T> --->>
    }
}
