/*
 * Base for smart-tag action lists whose items come from the subclass's CreateMenuItems. Each
 * InitializeItems call rebuilds the items and clears the selection.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Core.Design;
namespace DevExpress.Xpf.Scheduling.Design {
	public abstract class ViewActionListPropertyLineContextBase : ActionListPropertyLineContext {
		protected ViewActionListPropertyLineContextBase(FrameworkElementSmartTagPropertiesViewModel context) : base(context) { }
		protected abstract IEnumerable<MenuItemInfo> CreateMenuItems();
		protected override void InitializeItems() {
			Items = CreateMenuItems();
			SelectedItem = null;
		}
		/// <summary>
		/// A non-empty xName wins: ("SchedulerControl", "scheduler1") gives "scheduler1", while
		/// ("SchedulerControl", "") or a null xName gives "SchedulerControl".
		/// </summary>
		protected string CreateViewName(string typeName, string xName) {
			if(string.IsNullOrEmpty(xName)) {
				return typeName;
			}
			return xName;
		}
	}
}
