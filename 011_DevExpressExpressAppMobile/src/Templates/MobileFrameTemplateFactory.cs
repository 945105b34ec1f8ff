/*
 * Supplies frame templates for mobile windows. Application, lookup, popup and view windows each
 * get a MobileWindowTemplate deserialized from the embedded viewConfigTemplate.xapp resource.
 * Nested frames get a NestedFrameTemplate instead.
 */
using DevExpress.ExpressApp.Mobile.Services;
using DevExpress.ExpressApp.Mobile;
using DevExpress.ExpressApp.Templates;

namespace DevExpress.ExpressApp.Mobile.Templates {
	public class MobileFrameTemplateFactory : FrameTemplateFactoryBase {
		private JsonSerializationHelper jsonSerializationHelper;
		public MobileFrameTemplateFactory(JsonSerializationHelper jsonSerializationHelper) {
			this.jsonSerializationHelper = jsonSerializationHelper;
		}
		/// <summary>
		/// Reads and deserializes the resource on every call, so each window gets a separately
		/// deserialized template rather than a shared one.
		/// </summary>
		private MobileWindowTemplate CreateMobileWindowTemplate() {
			string viewConfigTemplate = MobileResourcesHttpHandlerHelper.ReadResourceStringFromCurrentAssembly("DevExpress.ExpressApp.Mobile.Resources.viewConfigTemplate.xapp");
			var result = jsonSerializationHelper.Deserialize<MobileWindowTemplate>(viewConfigTemplate);
			return result;
		}
		protected override IFrameTemplate CreateApplicationWindowTemplate() {
			return CreateMobileWindowTemplate();
		}
		protected override IFrameTemplate CreateLookupWindowTemplate() {
			return CreateMobileWindowTemplate();
		}
		protected override IFrameTemplate CreateNestedFrameTemplate() {
			return new NestedFrameTemplate();
		}
		protected override IFrameTemplate CreatePopupWindowTemplate() {
			return CreateMobileWindowTemplate();
		}
		protected override IFrameTemplate CreateViewTemplate() {
			return CreateMobileWindowTemplate();
		}
	}
}
