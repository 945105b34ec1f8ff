/*
 * Keeps the loading panel's Text in state-managed storage and shows it as an expandable nested
 * object in the property grid.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using DevExpress.Web.Localization;
namespace DevExpress.Web.ASPxScheduler {
	#region ASPxSchedulerOptionsLoadingPanel
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ASPxSchedulerOptionsLoadingPanel : StateManager {
		public ASPxSchedulerOptionsLoadingPanel() {
		}
		#region Properties
		[
		DevExpressWebASPxSchedulerLocalizedDescription("ASPxSchedulerOptionsLoadingPanelText"),
		Localizable(true),
		DefaultValue("Loading&hellip;"),
		NotifyParentProperty(true),
		AutoFormatEnable(),
		]
		public string Text {
			// The localized loading-panel string is passed as the default on both read and write,
			// so the runtime default follows the current localization rather than the literal in
			// the DefaultValue attribute.
			get { return GetStringProperty("Text", ASPxperienceLocalizer.GetString(ASPxperienceStringId.LoadingPanelText)); }
			set { SetStringProperty("Text", ASPxperienceLocalizer.GetString(ASPxperienceStringId.LoadingPanelText), value); }
		}
		#endregion
	}
	#endregion
}
