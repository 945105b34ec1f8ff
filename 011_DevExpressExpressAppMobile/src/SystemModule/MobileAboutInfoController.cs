/*
 * Fills the About detail view on activation. AboutInfo.Instance is initialized from the
 * application, then the AboutText static text and Logo static image items receive its text and
 * logo image name. Either item is skipped when the view lacks it or it has another type.
 */
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.SystemModule;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileAboutInfoController : ViewController<DetailView> {
		public MobileAboutInfoController() {
			TargetObjectType = typeof(AboutInfo);
		}
		protected override void OnActivated() {
			base.OnActivated();
			AboutInfo.Instance.Init(Application);
			StaticText aboutTextItem = View.FindItem("AboutText") as StaticText;
			if(aboutTextItem != null) {
				aboutTextItem.Text = AboutInfo.Instance.AboutInfoString;
			}
			StaticImage logoImageItem = View.FindItem("Logo") as StaticImage;
			if(logoImageItem != null) {
				logoImageItem.ImageName = AboutInfo.Instance.LogoImageName;
			}
		}
	}
}
