/*
 * Builds the mobile window caption as client-side expressions. For a list view, the caption is a
 * bound ListViewCaptionData property that returns the ListViewCaption parameter when set, else the
 * localized view caption. For a detail view, the class's ObjectCaptionFormat is expanded into a
 * JavaScript string concatenation over $model.CurrentObject, with the localized caption as
 * fallback. Each localized caption first passes through CustomizeLocalizedValue so subscribers can
 * change it.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Mobile.Localization;
using DevExpress.ExpressApp.Mobile.MobileModel;
using DevExpress.ExpressApp.Mobile.Templates;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Utils;
using DevExpress.ExpressApp.Mobile.Editors;
using System;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileWindowTemplateController : WindowTemplateController, ISupportLocalizationCustomization {
		public event EventHandler<LocalizeValueEventArgs> CustomizeLocalizedValue;
		/// <summary>
		/// Turns each format member into a fragment that closes the surrounding quoted string,
		/// inserts a null-guarded value and reopens it. For {0:Customer}, whose type's default
		/// member is Name, the result is
		/// '+(($model.CurrentObject.Customer&amp;&amp;$model.CurrentObject.Customer.Name)?$model.CurrentObject.Customer.Name:
		/// '')+'. Members without a default member get the plain guarded value.
		/// </summary>
		private void ObjectFormatter_CustomGetValue(object sender, DevExpress.Persistent.Base.CustomGetValueEventArgs e) {
			string target = string.Format("{0}.{1}", e.Object, e.MemberPath);
			if(Frame.View.ObjectTypeInfo != null) {
				IMemberInfo member = Frame.View.ObjectTypeInfo.FindMember(e.MemberPath);
				if(member != null && member.MemberTypeInfo.DefaultMember != null) {
					e.Value = string.Format("'+(({0}&&{0}.{1})?{0}.{1}: '')+'", target, member.MemberTypeInfo.DefaultMember.Name);
					e.Handled = true;
					return;
				}
			}
			e.Value = string.Format("'+(({0})?{0}: '')+'", target);
			e.Handled = true;
		}
		protected override Utils.SplitString GetWindowCaption(string formText) {
			View view = Frame.View;
			if(view != null) {
				string result = "";
				if(view is ListView) {
					LocalizeValueEventArgs args = new LocalizeModelValueEventArgs("Caption", view.Caption, (DevExpress.ExpressApp.Model.Core.ModelNode)view.Model);
					OnCustomizeLocalizedValue(args);
					ViewModelManager viewModelManager = ((MobileWindow)Window).ViewModelManager;
					ModelProperty parameter = viewModelManager.RegisterParameter("ListViewCaption", null);
					parameter.DefaultValue = null;
					ModelProperty captionProperty = viewModelManager.RegisterProperty("ListViewCaptionData");
					captionProperty.Getter = string.Format("if($model.ListViewCaption != null) {{ return $model.ListViewCaption; }} return '{0}' ", args.LocalizedValue);
					result = viewModelManager.BindToModel(captionProperty.Name);
				}
				if(view is DetailView) {
					ViewModelManager viewModelManager = ((MobileWindow)Window).ViewModelManager;
					IModelClass model = view.Model.Application.BOModel.GetClass(view.ObjectTypeInfo.Type);
					// The static handler is attached only around this one String.Format call, so
					// formatting elsewhere is not rewritten once the call returns.
					DevExpress.Persistent.Base.ObjectFormatter.CustomGetValue += ObjectFormatter_CustomGetValue;
					string s = String.Format(new DevExpress.Persistent.Base.ObjectFormatter(), model.ObjectCaptionFormat, "$model.CurrentObject");
					DevExpress.Persistent.Base.ObjectFormatter.CustomGetValue -= ObjectFormatter_CustomGetValue;
					LocalizeValueEventArgs args = new LocalizeModelValueEventArgs("Caption", view.Caption, (DevExpress.ExpressApp.Model.Core.ModelNode)view.Model);
					OnCustomizeLocalizedValue(args);
					// An empty format gives the plain localized caption with no bound property.
					if(!String.IsNullOrEmpty(s)) {
						ModelProperty captionProperty = viewModelManager.RegisterProperty("CaptionView");
						captionProperty.Getter = string.Format("if($model.CurrentObject) {{ var result = '{0}'; if(result) return result; }} return '{1}' ", s, args.LocalizedValue);
						result = viewModelManager.BindToModel(captionProperty.Name);
					}
					else {
						result = args.LocalizedValue;
					}
				}
				// For a view that is neither a list view nor a detail view, the caption part stays
				// empty.
				return new Utils.SplitString() { FirstPart = result };
			}
			return base.GetWindowCaption(formText);
		}
		protected virtual void OnCustomizeLocalizedValue(LocalizeValueEventArgs args) {
			if(CustomizeLocalizedValue != null) {
				CustomizeLocalizedValue(this, args);
			}
		}
	}
}
