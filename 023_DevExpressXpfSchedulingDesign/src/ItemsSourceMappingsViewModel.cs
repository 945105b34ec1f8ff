/*
 * Window-level view model for the mappings designer. It creates the content view model from the
 * given context with itself as the parent. Its initial title is built by the context from the
 * standard page's title. ChangeTitle replaces the title and raises a Title change notification.
 */
namespace DevExpress.Xpf.Scheduling.Design {
    using DevExpress.Design.UI;
    using DevExpress.Utils;

    class ItemsSourceMappingsViewModel : DXDesignWindowViewModel<ItemsSourceMappingsContentViewModel> {
        readonly ItemsSourceMappingsContentViewModel contentViewModel;
        string title;
        public ItemsSourceMappingsViewModel(IDXDesignWindow window, ItemsSourceMappingsContextBase context)
            : base(window) {
            contentViewModel = new ItemsSourceMappingsContentViewModel(this, context);
            title = context.GetWizardsPageTitle(context.StandartPageTitle);
        }
        public override ItemsSourceMappingsContentViewModel ContentViewModel {
            get { return contentViewModel; }
        }
        public override string Title { get { return title; } }

        public void ChangeTitle(string value) {
            title = value;
            this.RaisePropertyChanged("Title");
        }
    }
}
