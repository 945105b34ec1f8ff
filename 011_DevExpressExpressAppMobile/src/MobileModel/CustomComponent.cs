/*
 * A titled component that adds both view-model entries at construction.
 */
namespace DevExpress.ExpressApp.Mobile.MobileModel {
	public class CustomComponent : TitledComponent {
		public CustomComponent() {
			FillViewModels();
		}
	}
}
