/*
 * Configurator content for the items-source mappings window, made of one page: the standard
 * configuration view model, which shares this object's Context. When the selected page changes,
 * the parent window's title is set from the page title through the context, and only then does the
 * base class handle the change.
 */
using System.Collections.Generic;
using DevExpress.Design.UI;
using DevExpress.Mvvm;
namespace DevExpress.Xpf.Scheduling.Design {
	internal class ItemsSourceMappingsContentViewModel : StepByStepConfiguratorViewModel<ItemsSourceMappingsPageContentViewModelBase, ItemsSourceMappingsContextBase>, IDXDesignWindowContentViewModel {
		public ItemsSourceMappingsContentViewModel(ItemsSourceMappingsViewModel parentViewModel, ItemsSourceMappingsContextBase context) : base(parentViewModel, context) { }
		protected override IEnumerable<ItemsSourceMappingsPageContentViewModelBase> GetPages() {
			return new ItemsSourceMappingsPageContentViewModelBase[] { 
				new ItemsSourceMappingsStandartConfigurationViewModel(this, Context)
			};
		}
		protected override void OnSelectedPageChanged(ItemsSourceMappingsPageContentViewModelBase oldPage, ItemsSourceMappingsPageContentViewModelBase page) {
			ItemsSourceMappingsViewModel viewModel = GetParentViewModel<ItemsSourceMappingsViewModel>();
			viewModel.ChangeTitle(Context.GetWizardsPageTitle(page.Title));
			base.OnSelectedPageChanged(oldPage, page);
		}
	}
}
