/*
 * Collects the OData expand paths the mobile client needs for reference properties. After view
 * controls are created, each property editor that has a control is turned into a path, as is a
 * list view's group column. CalculateExpand builds each path as a slash-separated chain of
 * persistent reference members. AddToExpand appends it once, to the listViewDataSource expand list
 * for list views or to the CurrentObjectEdit parameter's expand list for detail views.
 */
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.Mobile.Editors;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Mobile.Templates;
using System;
using System.Collections;
using System.Collections.Generic;
namespace DevExpress.ExpressApp.Mobile.SystemModule {
	public class MobileDataExpandController : ViewController {
		private void AssignExpand(IEnumerable<ViewItem> items) {
			PropertyEditor editor;
			foreach(ViewItem item in items) {
				editor = item as PropertyEditor;
				if(editor != null && editor.Control != null) {
					AddToExpand(editor.MemberInfo);
				}
			}
		}
		protected override void OnViewControlsCreated() {
			base.OnViewControlsCreated();
			if(View is ListView) {
				MobileListEditor mobileListEditor = ((ListView)View).Editor as MobileListEditor;
				if(mobileListEditor != null) {
					if(mobileListEditor.GroupItem.GroupColumn != null) {
						AddToExpand(mobileListEditor.GroupItem.GroupColumn.ModelMember.MemberInfo);
					}
					AssignExpand(mobileListEditor.RowItem.Items);
				}
			}
			if(View is DetailView) {
				AssignExpand(((DetailView)View).Items);
			}
		}
		public void AddToExpand(IMemberInfo memberInfo) {
			string expandPath = CalculateExpand(memberInfo);
			if(!String.IsNullOrEmpty(expandPath)) {
				ViewModelManager viewModelManager = ((MobileWindow)Frame).ViewModelManager;
				if(View is ListView) {
					MobileModel.DataSource listViewDataSource = viewModelManager.DataSources["listViewDataSource"];
					List<string> listViewExpand = listViewDataSource.Expand;
					// Find returns null when no entry matches, so each path is stored only once.
					if(listViewExpand.Find(delegate(string x) { return x == expandPath; }) == null) {
						listViewExpand.Add(expandPath);
					}
				}
				else if(View is DetailView) {
					// Expects a CurrentObjectEdit parameter to be registered already, such as the
					// one MobileCurrentObjectParameterController registers for detail views.
					MobileModel.Parameter currentObjectEdit = (MobileModel.Parameter)viewModelManager.Properties["CurrentObjectEdit"];
					List<string> expand = currentObjectEdit.Expand;
					if(expand.Find(delegate(string x) { return x == expandPath; }) == null) {
						expand.Add(expandPath);
					}
				}
				else {
					throw new NotSupportedException();
				}
			}
		}
		/// <summary>
		/// Keeps only path members that are persistent and whose own type is persistent. For
		/// Customer.Address.City, where Customer and Address are persistent references and City is
		/// a string, the result is Customer/Address. A plain string member yields an empty string,
		/// which AddToExpand ignores.
		/// </summary>
		protected internal static string CalculateExpand(IMemberInfo memberInfo) {
			string result = "";
			IList<IMemberInfo> path = memberInfo.GetPath();
			foreach(IMemberInfo pathMemberInfo in path) {
				if(pathMemberInfo.IsPersistent && pathMemberInfo.MemberTypeInfo.IsPersistent) {
					result += '/' + pathMemberInfo.Name;
				}
			}
			return result.TrimStart('/');
		}
	}
}
